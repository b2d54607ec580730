// Stand-in for UnityEngine.EventSystems.PointerEventData (the Unity engine is not on this machine): a pointer
// event's screen position.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position { get; set; }
    }
}
