// Stand-in for UnityEngine.Rigidbody (the Unity engine is not on this machine): a body's settings, kept; no
// physics is simulated.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public Vector3 velocity { get; set; }
    }
}
