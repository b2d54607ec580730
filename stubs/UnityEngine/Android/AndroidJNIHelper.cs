// Stand-in for UnityEngine.AndroidJNIHelper (the Unity engine is not on this machine): JNI look-ups. This
// machine runs no Java VM, so each fails.
using System;

namespace UnityEngine
{
    public static class AndroidJNIHelper
    {
        public static IntPtr GetMethodID(IntPtr javaClass, string methodName, string signature) { throw new AndroidJavaException("No Java VM: " + methodName); }
        public static jvalue[] CreateJNIArgArray(object[] args) { throw new AndroidJavaException("No Java VM"); }
    }
}
