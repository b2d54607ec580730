// Stand-in for UnityEngine.EventSystems.IBeginDragHandler (the Unity engine is not on this machine): receives OnBeginDrag.
namespace UnityEngine.EventSystems
{
    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }
}
