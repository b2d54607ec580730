// Stand-in for UnityEngine.AndroidJavaObject (the Unity engine is not on this machine): a Java object. This
// machine runs no Java VM, so making one fails as a missing Java class fails on the device.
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
            throw AndroidJavaException.NoClass(className);
        }

        public void Call(string methodName, params object[] args) { throw AndroidJavaException.NoClass(m_ClassName); }
        public T Call<T>(string methodName, params object[] args) { throw AndroidJavaException.NoClass(m_ClassName); }
        public void CallStatic(string methodName, params object[] args) { throw AndroidJavaException.NoClass(m_ClassName); }
        public T CallStatic<T>(string methodName, params object[] args) { throw AndroidJavaException.NoClass(m_ClassName); }
        public T GetStatic<T>(string fieldName) { throw AndroidJavaException.NoClass(m_ClassName); }
        public IntPtr GetRawClass() { throw AndroidJavaException.NoClass(m_ClassName); }
        public IntPtr GetRawObject() { throw AndroidJavaException.NoClass(m_ClassName); }
        public void Dispose() { }
    }
}
