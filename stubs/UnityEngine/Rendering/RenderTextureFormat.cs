// Stand-in for UnityEngine.RenderTextureFormat (the Unity engine is not on this machine).
namespace UnityEngine
{
    public enum RenderTextureFormat { ARGB32 = 0 }
}
