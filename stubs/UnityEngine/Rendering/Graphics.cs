// Stand-in for UnityEngine.Graphics (the Unity engine is not on this machine): nothing is drawn, so a blit
// leaves nothing behind.
namespace UnityEngine
{
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }
}
