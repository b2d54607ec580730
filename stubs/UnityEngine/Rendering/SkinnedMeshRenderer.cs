// Stand-in for UnityEngine.SkinnedMeshRenderer (the Unity engine is not on this machine): a renderer for a
// skinned mesh, not drawn or skinned.
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
    }
}
