// Stand-in for NGUI's TweenColor (the NGUI plug-in is not on this machine): tints the object's widget from
// `from` to `to` as the tween runs.
using UnityEngine;

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w != null) w.color = new Color(NGUIMath.Lerp(from.r, to.r, factor), NGUIMath.Lerp(from.g, to.g, factor),
            NGUIMath.Lerp(from.b, to.b, factor), NGUIMath.Lerp(from.a, to.a, factor));
    }
}
