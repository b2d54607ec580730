// Stand-in for UnityEngine.EventSystems.BaseEventData (the Unity engine is not on this machine): an event
// the event system sends, which a handler may use up.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public bool used { get; private set; }
        public void Use() { used = true; }
        public void Reset() { used = false; }
    }
}
