// Stand-in for UnityEngine.AudioSource (the Unity engine is not on this machine). No sound comes out: the
// settings keep their values, and a source counts as playing from Play until Stop, or until its clip's
// length has passed for a clip that does not loop.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        bool m_Playing;
        float m_Start;
        bool m_Paused;
        float m_PausedAt;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }

        public bool isPlaying
        {
            get
            {
                if (!m_Playing) return false;
                if (!loop && clip != null && clip.length > 0 && Time.unscaledTime - m_Start >= clip.length) m_Playing = false;
                return m_Playing;
            }
        }

        public void Play() { m_Playing = clip != null; m_Paused = false; m_Start = Time.unscaledTime; }
        public void Stop() { m_Playing = false; m_Paused = false; }
        public void Pause() { if (isPlaying) { m_Playing = false; m_PausedAt = Time.unscaledTime; m_Paused = true; } }
        /// <summary>Plays on from where Pause stopped.</summary>
        public void UnPause() { if (m_Paused) { m_Paused = false; m_Playing = true; m_Start += Time.unscaledTime - m_PausedAt; } }
    }
}
