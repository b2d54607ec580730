// Stand-in for UnityEngine.Events.UnityAction (the Unity engine is not on this machine): a listener without arguments.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
