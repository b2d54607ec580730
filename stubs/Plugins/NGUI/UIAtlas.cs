// Stand-in for NGUI's UIAtlas (the NGUI plug-in is not on this machine): a texture of many sprites with
// its material and the sprites' names and rectangles. An atlas the project does not hold loads blank.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    [SerializeField] Material material;
    [SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

    public Material spriteMaterial
    {
        get { return material; }
        set { material = value; }
    }

    public Texture texture { get { return material != null ? material.mainTexture : null; } }

    internal UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (UISpriteData s in mSprites) if (s != null && s.name == name) return s;
        return null;
    }
}
