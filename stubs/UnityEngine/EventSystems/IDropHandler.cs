// Stand-in for UnityEngine.EventSystems.IDropHandler (the Unity engine is not on this machine): receives OnDrop.
namespace UnityEngine.EventSystems
{
    public interface IDropHandler
    {
        void OnDrop(PointerEventData eventData);
    }
}
