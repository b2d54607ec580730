// Stand-in for NGUI's TweenOrthoSize (the NGUI plug-in is not on this machine): changes the object's camera
// orthographic size from `from` to `to` as the tween runs.
using UnityEngine;

public class TweenOrthoSize : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        Camera cam = GetComponent<Camera>();
        if (cam != null) cam.orthographicSize = from * (1f - factor) + to * factor;
    }
}
