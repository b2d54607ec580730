// Stand-in for UnityEngine.ParticleAnimator (the Unity engine is not on this machine): the legacy particle
// animator's forces, kept; no particles move.
namespace UnityEngine
{
    public class ParticleAnimator : Component
    {
        public Vector3 force { get; set; }
        public Vector3 rndForce { get; set; }
    }
}
