// Stand-in for UnityEngine.AndroidJavaObject (the Unity engine is not on this machine): a Java object of the
// device's side (the platform, sign-in and analytics SDK classes the game calls). No device or Java VM is here, so
// this is a plain stand-in: each call does nothing; a call for a Java object gives a blank one of the same class,
// any other result is its type's default.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly string m_ClassName;

        public AndroidJavaObject(string className, params object[] args) : this(className) { }

        internal AndroidJavaObject(string className)
        {
            m_ClassName = className;
        }

        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) { return Result<T>(); }
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) { return Result<T>(); }
        public T GetStatic<T>(string fieldName) { return Result<T>(); }
        public IntPtr GetRawClass() { return IntPtr.Zero; }
        public IntPtr GetRawObject() { return IntPtr.Zero; }
        public void Dispose() { }

        T Result<T>()
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(m_ClassName);
            return default(T);
        }
    }
}
