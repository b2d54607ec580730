using UnityEngine;

/// <summary>
/// Plays its sound effect through SoundManager when Play is called (a legacy click), and also each
/// time the component is enabled when playOnEnable is set.
/// </summary>
public class MyUIPlaySound : MonoBehaviour
{
    public AudioClip audioClip;
    public bool playOnEnable;

    void OnEnable()
    {
        if (playOnEnable)
        {
            Play();
        }
    }

    public void Play()
    {
        if (audioClip != null)
        {
            GameFramework.SoundManager.Instance.PlayEffectSound(audioClip);
        }
    }
}
