// Stand-in for UnityEngine.TouchPhase (the Unity engine is not on this machine).
namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1 }
}
