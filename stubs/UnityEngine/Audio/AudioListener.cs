// Stand-in for UnityEngine.AudioListener (the Unity engine is not on this machine): the scene's ear, which the
// game only looks up; nothing is heard.
namespace UnityEngine
{
    public class AudioListener : Behaviour
    {
    }
}
