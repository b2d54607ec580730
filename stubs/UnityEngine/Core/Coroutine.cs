// Stand-in for UnityEngine.Coroutine (the Unity engine is not on this machine): a running coroutine,
// which another coroutine may wait on.
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour Owner;
        internal IEnumerator Routine;
        internal string MethodName;
        internal bool Stopped;
        internal bool Done;
        /// <summary>What the routine waits on now: a child coroutine, a time, or the end of the frame.</summary>
        internal Coroutine WaitingOn;
        internal float ResumeAt;
        internal bool RealTime;
        internal bool AtEndOfFrame;
        internal AsyncOperation WaitingOnOperation;
        internal bool IsChild;
        /// <summary>The frame it last yielded in: apart from WaitForEndOfFrame, a wait ends at the earliest in the next frame.</summary>
        internal int YieldFrame;

        internal Coroutine() { }
    }
}
