// Stand-in for UnityEngine.UI.Selectable (the Unity engine is not on this machine): a UI control that can be
// made non-interactable.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public virtual bool IsInteractable() { return interactable; }
    }
}
