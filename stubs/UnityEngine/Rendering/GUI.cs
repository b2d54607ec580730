// Stand-in for UnityEngine.GUI (the Unity engine is not on this machine): the immediate-mode debug UI. Nothing
// is drawn and no pointer clicks it, so a button is never pressed.
namespace UnityEngine
{
    public static class GUI
    {
        public static bool Button(Rect position, string text) { return false; }
        public static void Label(Rect position, string text) { }
    }
}
