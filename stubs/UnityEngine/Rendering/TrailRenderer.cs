// Stand-in for UnityEngine.TrailRenderer (the Unity engine is not on this machine): a trail behind a moving
// object, not drawn; its widths keep their values.
namespace UnityEngine
{
    public class TrailRenderer : Renderer
    {
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
    }
}
