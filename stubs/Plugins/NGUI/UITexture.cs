// Stand-in for NGUI's UITexture (the NGUI plug-in is not on this machine): a widget showing a whole texture;
// keeps the texture, its alpha texture and material, and takes its native size from the texture.
using UnityEngine;

public class UITexture : UIBasicSprite
{
    [SerializeField] Texture mTexture;
    [SerializeField] Texture mAlphaTexture;
    [SerializeField] Material mMat;
    [SerializeField] Shader mShader;

    public override Texture mainTexture
    {
        get
        {
            if (mTexture != null) return mTexture;
            return mMat != null ? mMat.mainTexture : null;
        }
        set { mTexture = value; }
    }

    /// <summary>The texture that holds the main texture's alpha channel.</summary>
    public Texture alphaTexture
    {
        get { return mAlphaTexture; }
        set { mAlphaTexture = value; }
    }

    public override Material material
    {
        get { return mMat; }
        set { mMat = value; }
    }

    public Shader shader
    {
        get { return mMat != null ? mMat.shader : mShader; }
        set { mShader = value; }
    }

    /// <summary>Sizes the widget to its texture's size.</summary>
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        if (mType == Type.Tiled) return;
        Texture tex = mainTexture;
        if (tex == null) return;
        if (mType == Type.Simple || mType == Type.Filled)
        {
            int w = tex.width;
            int h = tex.height;
            if ((w & 1) == 1) ++w;
            if ((h & 1) == 1) ++h;
            width = w;
            height = h;
        }
    }
}
