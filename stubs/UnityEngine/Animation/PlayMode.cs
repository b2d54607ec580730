// Stand-in for UnityEngine.PlayMode (the Unity engine is not on this machine).
namespace UnityEngine
{
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
}
