// Stand-in for UnityEngine.ParticleEmitter (the Unity engine is not on this machine): the legacy particle
// emitter's settings, kept; no particles are made.
namespace UnityEngine
{
    public class ParticleEmitter : Component
    {
        public float minSize { get; set; } = 0.1f;
        public float maxSize { get; set; } = 0.1f;
        public Vector3 worldVelocity { get; set; }
        public Vector3 localVelocity { get; set; }
        public Vector3 rndVelocity { get; set; }
    }
}
