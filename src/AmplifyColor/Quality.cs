/*
 * Defines Quality, an enum with two levels: Mobile (0) and Standard (1).
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace AmplifyColor
{
	public enum Quality
	{
		Mobile,
		Standard,
	}
}
