// Stand-in for UnityEngine.AnimationClip (the Unity engine is not on this machine): a clip's name and length.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; }
    }
}
