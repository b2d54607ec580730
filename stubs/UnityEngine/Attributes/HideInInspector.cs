// Stand-in for UnityEngine.HideInInspector (the Unity engine is not on this machine): hides a field in the editor.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}
