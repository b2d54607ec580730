/*
 * Fronts the asset loader: LoadRes fetches an object by path and hands back a fresh clone when the
 * requested type is GameObject or MonoBehaviour, while RecycleMemory and Reset pass cleanup on to
 * the loader. The single instance is fetched from AppFacade by the name "AssetManager" on first
 * use.
 */
using UnityEngine;
using GameFramework;

public class AssetManager : Manager
{
    private static AssetManager m_Instance;
    private string m_PathUrl;

    public static AssetManager Instance
    {
        get
        {
            // Unity objects that are missing or destroyed also test false here, so the registry is
            // asked again in that case.
            if (!m_Instance)
            {
                m_Instance = AppFacade.Instance.GetManager<AssetManager>("AssetManager");
            }
            return m_Instance;
        }
    }

    public string PathUrl
    {
        get { return m_PathUrl; }
    }

    void Awake()
    {
        m_PathUrl = PlatformInfo.GetStreamingAssetPath();
    }

    public void RecycleMemory()
    {
        MemoryControl.ReleaseAllMemory();
        AssetLoader.Instance().Recycle();
    }

    public void Reset()
    {
        AssetLoader.Instance().Recycle();
        AssetLoader.Instance().Reset();
    }

    public Object LoadRes(string assetPath,System.Type type,bool getAsset = false)
    {
        Object asset = AssetLoader.Instance().GetAssetObjectAtPath(assetPath,type);
        if (asset == null)
        {
            return null;
        }

        if (getAsset)
        {
            return asset;
        }
        else
        {
            // Only an exact GameObject or MonoBehaviour type is cloned; subtypes and every other
            // type return the loaded asset as it is.
            if (type.Equals(typeof(GameObject)) || (type.Equals(typeof(MonoBehaviour)) && !type.Equals(typeof(UIAtlas))))
            {
                Object tempObj = Instantiate(asset);
                asset = null;
                return tempObj;
            }
            else
            {
                return asset;
            }
        }
    }
}
