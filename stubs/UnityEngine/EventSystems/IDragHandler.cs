// Stand-in for UnityEngine.EventSystems.IDragHandler (the Unity engine is not on this machine): receives OnDrag.
namespace UnityEngine.EventSystems
{
    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}
