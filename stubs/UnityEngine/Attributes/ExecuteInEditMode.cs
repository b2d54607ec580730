// Stand-in for UnityEngine.ExecuteInEditMode (the Unity engine is not on this machine): runs a script in the
// editor too; the stand-in has no editor.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
