// Stand-in for UnityEngine.CustomYieldInstruction (the Unity engine is not on this machine): a wait
// that lasts while keepWaiting holds; the frame loop runs it as a nested enumerator.
using System.Collections;

namespace UnityEngine
{
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }
}
