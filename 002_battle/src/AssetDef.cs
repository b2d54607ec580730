/*
 * Keeps one lazily created table that maps resource category names, such as "Effect" or "Sounds",
 * to folder paths, filled once in the constructor. GetResName hands out that same live dictionary,
 * so any entry a caller adds or removes is seen by every later caller.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AssetDef 
{
    private static AssetDef m_Instance;
    private Dictionary<string, string> m_ResName = new Dictionary<string, string>();

    public AssetDef()
    {
        // Dictionary.Add throws on a repeated key, so each category name here must stay unique.
        m_ResName.Add("Charactor", "Model/Charactor/Prefab");
        m_ResName.Add("Item", "Model/Item/Prefab");
        m_ResName.Add("Scenes", "Model/Scenes/Prefab");
        m_ResName.Add("Worship", "Model/Worship/Prefab");
        m_ResName.Add("Fashion", "Model/Fashion/Prefab");
        m_ResName.Add("Buffer", "Buffer/Prefab");
        m_ResName.Add("Config", "Config");
        m_ResName.Add("Effect", "Effect/Prefab");
        m_ResName.Add("Sounds", "Sounds");
        m_ResName.Add("UIPrefab", "UIPrefab");
        m_ResName.Add("PackInTex", "Textures/PackIn");
    }

    public static AssetDef instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new AssetDef();
            }
            return m_Instance;
        }
    }

    public Dictionary<string, string> GetResName()
    {
        return m_ResName;
    }
}
