// Stand-in for UnityEngine.RuntimeAnimatorController (the Unity engine is not on this machine): an animator's
// controller and the clips it holds.
namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }
}
