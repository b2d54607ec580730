// Stand-in for NGUI's UI2DSprite (the NGUI plug-in is not on this machine): a widget showing a Unity 2D sprite.
using UnityEngine;

public class UI2DSprite : UIBasicSprite
{
    [SerializeField] Sprite mSprite;

    public Sprite sprite2D
    {
        get { return mSprite; }
        set { mSprite = value; }
    }
}
