// Stand-in for UnityEngine.AnimatorCullingMode (the Unity engine is not on this machine).
namespace UnityEngine
{
    public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2 }
}
