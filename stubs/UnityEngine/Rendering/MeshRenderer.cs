// Stand-in for UnityEngine.MeshRenderer (the Unity engine is not on this machine): a renderer for a mesh, not drawn.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
