// Stand-in for UnityEngine.TrailRenderer (the Unity engine is not on this machine): a trail behind a moving
// object, not drawn.
namespace UnityEngine
{
    public class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public void Clear() { }
    }
}
