// Stand-in for UnityEngine.Animation (the Unity engine is not on this machine): the legacy animation
// component, which the game only looks up; nothing is animated.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
    }
}
