// Stand-in for UnityEngine.WaitForEndOfFrame (the Unity engine is not on this machine): resumes a
// coroutine at the end of the current frame.
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
