// Stand-in for UnityEngine.AndroidJavaException (the Unity engine is not on this machine): a Java-side failure.
namespace UnityEngine
{
    public sealed class AndroidJavaException : System.Exception
    {
        internal AndroidJavaException(string message) : base(message) { }

        /// <summary>This machine runs no Java VM and holds no Java class: each look-up fails as a missing class does.</summary>
        internal static AndroidJavaException NoClass(string className)
        {
            return new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
        }
    }
}
