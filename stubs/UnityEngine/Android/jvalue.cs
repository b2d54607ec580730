// Stand-in for UnityEngine.jvalue (the Unity engine is not on this machine): one argument of a JNI call.
using System;

namespace UnityEngine
{
    public struct jvalue
    {
        public IntPtr l;
    }
}
