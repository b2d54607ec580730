// Stand-in for UnityEngine.YieldInstruction (the Unity engine is not on this machine): what a coroutine may wait on.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
