// Stand-in for UnityEngine.Behaviour (the Unity engine is not on this machine): a component that can be
// enabled and disabled, raising OnEnable/OnDisable on behaviours.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                MonoBehaviour mb = this as MonoBehaviour;
                if (mb != null && gameObject != null && gameObject.activeInHierarchy && mb.m_Awoken)
                    FrameLoop.CallMessage(mb, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled { get { return m_Enabled && gameObject != null && gameObject.activeInHierarchy; } }
    }
}
