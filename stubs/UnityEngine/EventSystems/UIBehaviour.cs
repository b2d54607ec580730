// Stand-in for UnityEngine.EventSystems.UIBehaviour (the Unity engine is not on this machine): the base of the
// engine's UI components.
namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }
}
