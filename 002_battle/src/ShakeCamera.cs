/*
 * A PrefabEvent subclass that adds nothing beyond an empty constructor.
 */
using UnityEngine;

public class ShakeCamera : battle.PrefabEvent
{
    public ShakeCamera()
    { }
}
