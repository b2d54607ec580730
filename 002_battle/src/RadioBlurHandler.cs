using UnityEngine;

/// <summary>
/// Radial blur on a camera that plays once per PlayFxBlur: the blur intensity follows blurCurve
/// from its first key to its last, then the effect switches off.
/// </summary>
public class RadioBlurHandler : RadioBlur
{
    public AnimationCurve blurCurve;

    private float m_PlayTime;

    public void PlayFxBlur()
    {
        if (blurCurve == null || blurCurve.length == 0)
        {
            return;
        }
        m_PlayTime = 0f;
        Intensity = blurCurve.Evaluate(0f);
        isPlayingFx = true;
    }

    void Update()
    {
        if (!isPlayingFx)
        {
            return;
        }
        m_PlayTime += Time.deltaTime;
        Keyframe[] keys = blurCurve.keys;
        if (m_PlayTime >= keys[keys.Length - 1].time)
        {
            Intensity = 0f;
            isPlayingFx = false;
            return;
        }
        Intensity = blurCurve.Evaluate(m_PlayTime);
    }
}
