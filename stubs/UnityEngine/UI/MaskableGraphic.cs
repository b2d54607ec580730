// Stand-in for UnityEngine.UI.MaskableGraphic (the Unity engine is not on this machine): a graphic a mask may clip.
namespace UnityEngine.UI
{
    public class MaskableGraphic : Graphic
    {
    }
}
