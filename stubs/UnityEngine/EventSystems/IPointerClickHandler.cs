// Stand-in for UnityEngine.EventSystems.IPointerClickHandler (the Unity engine is not on this machine): receives OnPointerClick.
namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
