// Stand-in for UnityEngine.Animation (the Unity engine is not on this machine): the legacy animation
// component, which the game looks up and whose clip it unloads; nothing is animated.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        public AnimationClip clip { get; set; }
    }
}
