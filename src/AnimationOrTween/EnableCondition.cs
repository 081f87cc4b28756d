/*
 * Declares EnableCondition with implicit values DoNothing 0, EnableThenPlay 1 and
 * IgnoreDisabledState 2.
 */
namespace AnimationOrTween
{
	[DoNotObfuscateNGUI]
	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
		IgnoreDisabledState
	}
}
