// Stand-in for UnityEngine.Camera (the Unity engine is not on this machine). Nothing is drawn: the settings
// keep their values, and the conversions between world, viewport and screen points are computed from the
// camera's transform, projection and Screen's size, as the engine computes them.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Points go to the camera's local frame by the inverse rotation, are divided by twice the half
    /// view height at their depth (times aspect for x) and offset by 0.5; screen points then scale
    /// by the pixel rect, which takes the target texture's size when one is set, else Screen's.
    /// </summary>
    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in Live()) if (c.isActiveAndEnabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }
        /// <summary>The camera rendering now; outside rendering, as in the engine, null.</summary>
        public static Camera current { get { return null; } }
        public static Camera[] allCameras
        {
            get
            {
                List<Camera> r = new List<Camera>();
                foreach (Camera c in Live()) if (c.isActiveAndEnabled) r.Add(c);
                return r.ToArray();
            }
        }

        static Camera[] Live() { return FindObjectsOfType<Camera>(); }

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public RenderTexture targetTexture { get; set; }
        Rect rect = new Rect(0f, 0f, 1f, 1f);

        int pixelWidth { get { return (int)(ScreenWidth * rect.width); } }
        int pixelHeight { get { return (int)(ScreenHeight * rect.height); } }
        Rect pixelRect { get { return new Rect(rect.x * ScreenWidth, rect.y * ScreenHeight, pixelWidth, pixelHeight); } }
        float aspect { get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; } }

        float ScreenWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        float ScreenHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

        /// <summary>Half the view's height at distance z in front of the camera.</summary>
        float HalfHeight(float z) { return orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z; }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = HalfHeight(local.z);
            if (h == 0) return new Vector3(0.5f, 0.5f, local.z);
            return new Vector3(local.x / (2f * h * aspect) + 0.5f, local.y / (2f * h) + 0.5f, local.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float h = HalfHeight(position.z);
            Vector3 local = new Vector3((position.x - 0.5f) * 2f * h * aspect, (position.y - 0.5f) * 2f * h, position.z);
            return transform.position + transform.rotation * local;
        }
        Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
        }
        Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3(r.width == 0 ? 0 : (position.x - r.x) / r.width, r.height == 0 ? 0 : (position.y - r.y) / r.height, position.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }

        Ray ViewportPointToRay(Vector3 position)
        {
            if (orthographic)
            {
                Vector3 origin = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
                return new Ray(origin, transform.forward);
            }
            Vector3 far = ViewportToWorldPoint(new Vector3(position.x, position.y, 1f));
            // The perspective ray starts at the camera's position here, while Unity's starts on
            // the near clip plane.
            return new Ray(transform.position, far - transform.position);
        }
        public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
    }
}
