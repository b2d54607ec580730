// Stand-in for UnityEngine.UI.Text (the Unity engine is not on this machine): a label's text.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        string m_Text = string.Empty;
        public virtual string text { get { return m_Text; } set { m_Text = value ?? string.Empty; } }
    }
}
