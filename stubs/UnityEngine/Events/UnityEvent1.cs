// Stand-in for UnityEngine.Events.UnityEvent<T0> (the Unity engine is not on this machine): listeners with one
// argument, called in the order added.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public abstract class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> m_Listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { m_Listeners.Add(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in m_Listeners.ToArray()) a(arg0); }
    }
}
