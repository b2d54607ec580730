// Stand-in for UnityEngine.BoxCollider (the Unity engine is not on this machine): a box in its object's space
// that Physics.Raycast tests rays against.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        /// <summary>The slab test in the box's own space; distances are measured back in world space.</summary>
        internal override bool Intersect(Ray ray, float maxDistance, out float distance, out Vector3 normal)
        {
            distance = 0; normal = Vector3.zero;
            Vector3 o = transform.InverseTransformPoint(ray.origin) - center;
            Vector3 far = transform.InverseTransformPoint(ray.origin + ray.direction) - center;
            Vector3 d = far - o;
            float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, half = { size.x / 2, size.y / 2, size.z / 2 };
            float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
            int axis = -1; float sign = 0;
            for (int i = 0; i < 3; i++)
            {
                if (dd[i] == 0) { if (oo[i] < -half[i] || oo[i] > half[i]) return false; continue; }
                float t1 = (-half[i] - oo[i]) / dd[i], t2 = (half[i] - oo[i]) / dd[i];
                float s = -1;
                if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; s = 1; }
                if (t1 > tMin) { tMin = t1; axis = i; sign = s; }
                if (t2 < tMax) tMax = t2;
                if (tMin > tMax) return false;
            }
            if (tMax < 0) return false;
            float t = tMin >= 0 ? tMin : 0;
            if (t > maxDistance) return false;
            distance = t;
            Vector3 n = axis == 0 ? new Vector3(sign, 0, 0) : axis == 1 ? new Vector3(0, sign, 0) : new Vector3(0, 0, sign);
            normal = transform.TransformDirection(n).normalized;
            return true;
        }
    }
}
