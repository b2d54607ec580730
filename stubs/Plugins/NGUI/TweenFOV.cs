// Stand-in for NGUI's TweenFOV (the NGUI plug-in is not on this machine): changes the object's camera field
// of view from `from` to `to` as the tween runs.
using UnityEngine;

public class TweenFOV : UITweener
{
    public float from = 45f;
    public float to = 45f;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        Camera cam = GetComponent<Camera>();
        if (cam != null) cam.fieldOfView = from * (1f - factor) + to * factor;
    }
}
