// Stand-in for UnityEngine.RenderTexture (the Unity engine is not on this machine): a render target's size;
// nothing is drawn into it.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { m_Width = width; m_Height = height; }
    }
}
