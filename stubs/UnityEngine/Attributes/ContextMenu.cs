// Stand-in for UnityEngine.ContextMenu (the Unity engine is not on this machine): a method offered in the
// editor's context menu; the stand-in has no editor.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public readonly string menuItem;
        public ContextMenu(string itemName) { menuItem = itemName; }
    }
}
