// Stand-in for UnityEngine.AnimationState (the Unity engine is not on this machine): a legacy clip's
// playback settings, kept; nothing is animated.
namespace UnityEngine
{
    public class AnimationState
    {
        internal AnimationState(string name, AnimationClip clip) { this.name = name; this.clip = clip; }
        public string name { get; set; }
        public AnimationClip clip { get; private set; }
        public float length { get { return clip != null ? clip.length : 0f; } }
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public float normalizedTime { get { return length > 0 ? time / length : 0f; } set { time = value * length; } }
        public float weight { get; set; } = 1f;
        public bool enabled { get; set; }
        public WrapMode wrapMode { get; set; }
    }
}
