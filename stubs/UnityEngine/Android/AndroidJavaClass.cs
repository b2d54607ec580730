// Stand-in for UnityEngine.AndroidJavaClass (the Unity engine is not on this machine): a Java class of the
// device's side; a plain stand-in like AndroidJavaObject.
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
