// Stand-in for UnityEngine.AndroidJavaClass (the Unity engine is not on this machine): a Java class. This
// machine runs no Java VM, so looking one up fails as a missing Java class fails on the device.
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
