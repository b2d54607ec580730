using UnityEngine;

/// <summary>
/// Holds a screen's alternative textures on its object, set in the prefab; a config's index picks
/// one of them (for example a trial copy's background).
/// </summary>
public class MyTextureContainer : MonoBehaviour
{
    public Texture[] frames;
}
