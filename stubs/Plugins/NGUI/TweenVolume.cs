// Stand-in for NGUI's TweenVolume (the NGUI plug-in is not on this machine): changes the object's audio
// source volume from `from` to `to` as the tween runs.
using UnityEngine;

public class TweenVolume : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        AudioSource source = GetComponent<AudioSource>();
        if (source != null)
        {
            source.volume = from * (1f - factor) + to * factor;
            source.enabled = source.volume > 0.01f;
        }
    }
}
