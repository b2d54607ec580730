// Stand-in for UnityEngine.AndroidJNI (the Unity engine is not on this machine): raw JNI calls. This machine
// runs no Java VM, so each fails.
using System;

namespace UnityEngine
{
    public static class AndroidJNI
    {
        public static IntPtr CallObjectMethod(IntPtr obj, IntPtr methodID, jvalue[] args) { throw new AndroidJavaException("No Java VM"); }
    }
}
