/*
 * Declares an empty marker attribute that can be applied only to fields and enums.
 */
namespace AnimationOrTween
{
	using System;

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Enum)]
	public class DoNotObfuscateNGUI : Attribute
	{
	}
}
