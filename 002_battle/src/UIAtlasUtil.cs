/*
 * Loads and caches one UIAtlas for each of two fixed prefab paths. The first request for a path
 * loads the prefab, takes its UIAtlas component and deactivates the object. Later requests return
 * the cached component, and any other path returns null.
 */
using UnityEngine;

public class UIAtlasUtil  {

    public static UIAtlas Create(string path)
    {
        if (path.Equals("Assets/Common/Core.prefab"))
        {
            if(atlasCore == null)
            {
                GameObject obj = AssetManager.Instance.LoadRes(path, typeof(GameObject), false) as GameObject;
                atlasCore = obj.GetComponent<UIAtlas>();
                obj.SetActive(false);
            }
            return atlasCore;
        }
        else if(path.Equals("Assets/UIPrefab/Textures/Lead.prefab"))
        {
            if(atlasLead == null)
            {
                GameObject obj = AssetManager.Instance.LoadRes(path, typeof(GameObject), false) as GameObject;
                atlasLead = obj.GetComponent<UIAtlas>();
                obj.SetActive(false);
            }
            return atlasLead;
        }
        return null;
    }

    /// <summary>
    /// Static caches shared by every caller, filled on first use by Create and never cleared here.
    /// </summary>
    static UIAtlas atlasCore = null;
    static UIAtlas atlasLead = null;
}
