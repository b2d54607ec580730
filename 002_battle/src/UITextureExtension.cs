/*
 * Extension that loads a texture by name from the UI atlas folder, adding a .png suffix, and
 * assigns it to a UITexture. When path is empty it falls back to defaultPath, and it can
 * optionally resize the widget.
 */
using UnityEngine;
using GlobalDefine;

public static class UITextureExtension
{
    public static void LoadTexture(this UITexture tex, string path, string defaultPath = null, bool setSize = false)
    {
        if(tex == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(defaultPath))
        {
            path = defaultPath;
        }

        if(string.IsNullOrEmpty(path))
        {
            return;
        }

        Texture t = AssetManager.Instance.LoadRes(GlobalMarcos.UIAtlasPath + path + ".png", typeof(Texture), false) as Texture;
        // Resizing needs a loaded texture; a failed load still sets mainTexture to null.
        if(setSize && t != null)
        {
            tex.height = t.height;
            tex.width = t.width;
        }
        tex.mainTexture = t;
    }

}
