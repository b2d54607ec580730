// Stand-in for UnityEngine.SleepTimeout (the Unity engine is not on this machine).
namespace UnityEngine
{
    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }
}
