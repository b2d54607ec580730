// Stand-in for UnityEngine.AnimatorUpdateMode (the Unity engine is not on this machine).
namespace UnityEngine
{
    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }
}
