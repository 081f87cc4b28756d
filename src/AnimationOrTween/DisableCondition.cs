/*
 * DisableAfterReverse is -1, DoNotDisable 0 and DisableAfterForward 1, so the signs match
 * Direction.
 */
namespace AnimationOrTween
{
	[DoNotObfuscateNGUI]
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable,
		DisableAfterForward
	}
}
