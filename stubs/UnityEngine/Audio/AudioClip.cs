// Stand-in for UnityEngine.AudioClip (the Unity engine is not on this machine): a sound's name and length; no sound is played.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }
}
