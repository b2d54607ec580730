// Stand-in for UnityEngine.AddComponentMenu (the Unity engine is not on this machine): a script's place in the
// editor's menu; the stand-in has no editor.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { componentMenu = menuName; }
        public string componentMenu { get; private set; }
    }
}
