// Stand-in for UnityEngine.Touch (the Unity engine is not on this machine): a finger on the screen.
namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }
}
