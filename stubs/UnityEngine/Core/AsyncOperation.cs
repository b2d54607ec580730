// Stand-in for UnityEngine.AsyncOperation (the Unity engine is not on this machine): work that finishes
// over frames; a coroutine that yields it resumes when it is done.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;
        public event System.Action<AsyncOperation> completed;
        /// <summary>What the operation does when it completes (a scene load switches the scene).</summary>
        internal System.Action Activate;

        internal void Finish()
        {
            isDone = true;
            progress = 1f;
            if (completed != null) completed(this);
        }
    }
}
