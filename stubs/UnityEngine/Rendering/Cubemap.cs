// Stand-in for UnityEngine.Cubemap (the Unity engine is not on this machine): a six-sided texture, not drawn.
namespace UnityEngine
{
    public class Cubemap : Texture
    {
    }
}
