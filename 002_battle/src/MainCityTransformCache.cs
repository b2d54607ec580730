/*
 * Holds one static Transform reference shared across the program.
 */
using UnityEngine;

public class MainCityTransformCache
{
	public static Transform maincityCache;
}
