/*
 * Plot animation event ids; the only one is PlotAnimationEnd, valued 0.
 */
using UnityEngine;

public enum PlotAnimationEnum
{
    PlotAnimationEnd = 0
}
