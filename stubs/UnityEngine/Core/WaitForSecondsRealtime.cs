// Stand-in for UnityEngine.WaitForSecondsRealtime (the Unity engine is not on this machine): resumes a
// coroutine once that much unscaled time has passed.
namespace UnityEngine
{
    public class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float Seconds;
        public WaitForSecondsRealtime(float time) { Seconds = time; }
    }
}
