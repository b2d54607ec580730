// Stand-in for UnityEngine.RequireComponent (the Unity engine is not on this machine): the components that
// GameObject.AddComponent adds first when the object lacks them.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
