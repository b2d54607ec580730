// Stand-in for UnityEngine.DeviceType (the Unity engine is not on this machine).
namespace UnityEngine
{
    public enum DeviceType { Unknown = 0, Handheld = 1, Console = 2, Desktop = 3 }
}
