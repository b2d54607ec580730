// Stand-in for UnityEngine.RenderSettings (the Unity engine is not on this machine): the scene's render
// settings, kept; nothing is drawn.
namespace UnityEngine
{
    public static class RenderSettings
    {
        public static bool fog { get; set; }
    }
}
