// Stand-in for UnityEngine.AnimationClip (the Unity engine is not on this machine): a clip's name and length.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; }
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; }
    }
}
