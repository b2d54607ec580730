using System.Collections.Generic;
using UnityEngine;

namespace GameFramework
{
    /// <summary>
    /// Hands out UI prefab copies and textures for a view, keeping each loaded texture until the
    /// last view that asked for it is cleaned.
    /// </summary>
    public class UIPoolManager : Manager
    {
        private static UIPoolManager m_Instance;

        private readonly Dictionary<string, Texture2D> m_Textures = new Dictionary<string, Texture2D>();
        private readonly Dictionary<string, HashSet<ViewID>> m_TextureOwners = new Dictionary<string, HashSet<ViewID>>();

        public static UIPoolManager Instance
        {
            get
            {
                if (!m_Instance)
                {
                    m_Instance = AppFacade.Instance.GetManager<UIPoolManager>("UIPoolManager");
                }
                return m_Instance;
            }
        }

        /// <summary>A new copy of the prefab at the path, for the view.</summary>
        public GameObject GetUIPrefab(string assetPath, ViewID viewId = ViewID.Invaild)
        {
            return AssetManager.Instance.LoadRes(assetPath, typeof(GameObject), false) as GameObject;
        }

        /// <summary>GetUIPrefab with the view id given as the text of its number (from Lua).</summary>
        public GameObject GetUIPrefabByInt(string assetPath, string viewId)
        {
            return GetUIPrefab(assetPath, (ViewID)int.Parse(viewId));
        }

        public Texture2D GetTexture2D(string assetPath, ViewID viewId)
        {
            Texture2D texture;
            if (!m_Textures.TryGetValue(assetPath, out texture) || !texture)
            {
                texture = AssetManager.Instance.LoadRes(assetPath, typeof(Texture2D), true) as Texture2D;
                if (texture == null)
                {
                    return null;
                }
                m_Textures[assetPath] = texture;
            }
            HashSet<ViewID> owners;
            if (!m_TextureOwners.TryGetValue(assetPath, out owners))
            {
                owners = new HashSet<ViewID>();
                m_TextureOwners[assetPath] = owners;
            }
            owners.Add(viewId);
            return texture;
        }

        /// <summary>Drops the view's hold on its textures; a texture no view holds is released.</summary>
        public void Clean(ViewID viewId)
        {
            List<string> released = new List<string>();
            foreach (KeyValuePair<string, HashSet<ViewID>> pair in m_TextureOwners)
            {
                if (pair.Value.Remove(viewId) && pair.Value.Count == 0)
                {
                    released.Add(pair.Key);
                }
            }
            foreach (string path in released)
            {
                m_TextureOwners.Remove(path);
                m_Textures.Remove(path);
            }
        }
    }
}
