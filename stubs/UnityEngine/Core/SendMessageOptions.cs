// Stand-in for UnityEngine.SendMessageOptions (the Unity engine is not on this machine).
namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
}
