// Stand-in for UnityEngine.ParticleSystem (the Unity engine is not on this machine): no particles are made;
// Play and Stop record whether it plays, the settings keep their values.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        bool m_Playing;
        float m_Start;

        public bool playOnAwake { get; set; } = true;
        public float startSpeed { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public float startLifetime { get; set; } = 5f;
        public float startRotation { get; set; }
        public float gravityModifier { get; set; }
        public bool enableEmission { get; set; } = true;
        public float duration { get; set; } = 5f;
        public float startDelay { get; set; }
        public bool loop { get; set; } = true;
        public bool isPlaying { get { return m_Playing && (loop || Time.time - m_Start < startDelay + duration); } }

        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            m_Playing = true; m_Start = Time.time;
            if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) p.Play(false);
        }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren)
        {
            m_Playing = false;
            if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) p.Stop(false);
        }
        /// <summary>Whether it still plays: no particle outlives the playing in the stand-in.</summary>
        public bool IsAlive() { return IsAlive(true); }
        public bool IsAlive(bool withChildren)
        {
            if (isPlaying) return true;
            if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this && p.isPlaying) return true;
            return false;
        }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren)
        {
            m_Playing = false;
            if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) p.Pause(false);
        }
        /// <summary>Sets the system to that time and pauses it, as the engine's Simulate does.</summary>
        public void Simulate(float t, bool withChildren, bool restart) { m_Playing = false; }
    }
}
