// Stand-in for UnityEngine.UI.InputField (the Unity engine is not on this machine): an edit box's text; a
// change calls the onValueChanged listeners (onValueChange is the older name of the same event).
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }

        string m_Text = string.Empty;
        OnChangeEvent m_OnValueChanged = new OnChangeEvent();

        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public OnChangeEvent onValueChange { get { return onValueChanged; } set { onValueChanged = value; } }

        public string text
        {
            get { return m_Text; }
            set
            {
                string v = value ?? string.Empty;
                if (m_Text == v) return;
                m_Text = v;
                m_OnValueChanged.Invoke(v);
            }
        }
    }
}
