// Stand-in for UnityEngine.UI.Image (the Unity engine is not on this machine): a picture in the UI, not drawn.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
    }
}
