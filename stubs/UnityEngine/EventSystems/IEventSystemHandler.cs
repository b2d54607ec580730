// Stand-in for UnityEngine.EventSystems.IEventSystemHandler (the Unity engine is not on this machine): the
// base of the pointer and drag handlers.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }
}
