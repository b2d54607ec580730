// Stand-in for UnityEngine.EventSystems.IEndDragHandler (the Unity engine is not on this machine): receives OnEndDrag.
namespace UnityEngine.EventSystems
{
    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}
