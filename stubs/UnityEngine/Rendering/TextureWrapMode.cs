// Stand-in for UnityEngine.TextureWrapMode (the Unity engine is not on this machine).
namespace UnityEngine
{
    public enum TextureWrapMode { Repeat = 0, Clamp = 1, Mirror = 2, MirrorOnce = 3 }
}
