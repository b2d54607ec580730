// Stand-in for UnityEngine.WaitForSeconds (the Unity engine is not on this machine): resumes a coroutine
// once that much scaled time has passed.
namespace UnityEngine
{
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;
        public WaitForSeconds(float seconds) { Seconds = seconds; }
    }
}
