// Stand-in for UnityEngine.AndroidJavaException (the Unity engine is not on this machine): a Java-side failure.
namespace UnityEngine
{
    public sealed class AndroidJavaException : System.Exception
    {
        internal AndroidJavaException(string message) : base(message) { }
    }
}
