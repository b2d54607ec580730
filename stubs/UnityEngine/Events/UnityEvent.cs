// Stand-in for UnityEngine.Events.UnityEvent (the Unity engine is not on this machine): listeners called in
// the order added.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<UnityAction> m_Listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { m_Listeners.Add(call); }
        public void Invoke() { foreach (UnityAction a in m_Listeners.ToArray()) a(); }
    }
}
