// Stand-in for NGUI's TweenWidth (the NGUI plug-in is not on this machine): sizes the object's widget from
// `from` to `to` pixels wide as the tween runs.
using UnityEngine;

public class TweenWidth : UITweener
{
    public int from = 100;
    public int to = 100;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w != null) w.width = Mathf.RoundToInt(from * (1f - factor) + to * factor);
    }
}
