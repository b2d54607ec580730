// Stand-in for UnityEngine.Collider (the Unity engine is not on this machine): a shape that rays hit; no
// physics is simulated.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        /// <summary>Where the ray first enters the shape within maxDistance, if it does.</summary>
        internal virtual bool Intersect(Ray ray, float maxDistance, out float distance, out Vector3 normal)
        {
            distance = 0; normal = Vector3.zero;
            return false;
        }
    }
}
