// Stand-in for UnityEngine.WrapMode (the Unity engine is not on this machine).
namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
}
