// Stand-in for UnityEngine.Events.UnityAction<T0> (the Unity engine is not on this machine): a listener with one argument.
namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);
}
