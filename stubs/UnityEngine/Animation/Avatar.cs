// Stand-in for UnityEngine.Avatar (the Unity engine is not on this machine): a rig an animator uses.
namespace UnityEngine
{
    public class Avatar : Object
    {
    }
}
