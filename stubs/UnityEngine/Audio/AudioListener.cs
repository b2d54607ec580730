// Stand-in for UnityEngine.AudioListener (the Unity engine is not on this machine): the ear of the scene; its
// volume and pause keep their values, nothing is heard.
namespace UnityEngine
{
    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
