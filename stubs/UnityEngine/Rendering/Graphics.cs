// Stand-in for UnityEngine.Graphics (the Unity engine is not on this machine): nothing is drawn; a blit only
// makes the destination the active render target, as it is after the engine's blit.
namespace UnityEngine
{
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { RenderTexture.active = dest; }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { RenderTexture.active = dest; }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { RenderTexture.active = dest; }
    }
}
