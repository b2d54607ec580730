// Stand-in for UnityEngine.LogType (the Unity engine is not on this machine).
namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }
}
