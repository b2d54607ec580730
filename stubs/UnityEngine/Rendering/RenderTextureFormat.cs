// Stand-in for UnityEngine.RenderTextureFormat (the Unity engine is not on this machine).
namespace UnityEngine
{
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, RGB565 = 4, ARGB4444 = 5, Default = 7 }
}
