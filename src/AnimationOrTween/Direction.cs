/*
 * Declares Direction, whose values -1, 0 and 1 are Reverse, Toggle and Forward.
 */
namespace AnimationOrTween
{
	[DoNotObfuscateNGUI]
	public enum Direction
	{
		Reverse = -1,
		Toggle,
		Forward
	}
}
