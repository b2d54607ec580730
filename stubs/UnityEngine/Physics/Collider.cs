// Stand-in for UnityEngine.Collider (the Unity engine is not on this machine): a shape that rays hit (a plain one,
// of a blank object, the point where its object is); no physics is simulated.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        /// <summary>
        /// Where the ray first enters the shape within maxDistance, if it does. The engine's Collider is abstract: a
        /// plain one is a blank object's (missing art), whose shape is not known; it stands for the point where its
        /// object is, a ray passing within half a unit of it hitting it there.
        /// </summary>
        internal virtual bool Intersect(Ray ray, float maxDistance, out float distance, out Vector3 normal)
        {
            distance = 0; normal = Vector3.zero;
            Vector3 toPoint = transform.position - ray.origin;
            float along = Vector3.Dot(toPoint, ray.direction);
            if (along < 0 || along > maxDistance || (toPoint - ray.direction * along).magnitude > 0.5f) return false;
            distance = along; normal = -ray.direction;
            return true;
        }
    }
}
