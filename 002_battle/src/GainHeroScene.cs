/*
 * Enum with Show and Close values for the gain-hero scene.
 */
using UnityEngine;
using FP;
using InterLayer;

public enum GainHeroScene
{
    Show,
    Close
}
