// Stand-in for UnityEngine.UI.Graphic (the Unity engine is not on this machine): a drawable UI element's
// color; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }
}
