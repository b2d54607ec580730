// Stand-in for NGUI's TweenTransform (the NGUI plug-in is not on this machine): moves, turns and scales the
// object from the `from` transform's place to the `to` transform's as the tween runs.
using UnityEngine;

public class TweenTransform : UITweener
{
    public Transform from;
    public Transform to;

    bool mCaptured = false;
    Vector3 mStartPos;
    Quaternion mStartRot;
    Vector3 mStartScale;

    protected override void OnDisable()
    {
        base.OnDisable();
        mCaptured = false;
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (to == null) return;
        Transform t = transform;
        if (from == null && !mCaptured)
        {
            mCaptured = true;
            mStartPos = t.position;
            mStartRot = t.rotation;
            mStartScale = t.localScale;
        }
        Vector3 pos = from != null ? from.position : mStartPos;
        Quaternion rot = from != null ? from.rotation : mStartRot;
        Vector3 scale = from != null ? from.localScale : mStartScale;
        t.position = pos * (1f - factor) + to.position * factor;
        t.localScale = scale * (1f - factor) + to.localScale * factor;
        t.rotation = Quaternion.Slerp(rot, to.rotation, factor);
    }
}
