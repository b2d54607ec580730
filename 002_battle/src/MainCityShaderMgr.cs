/*
 * Highlights a pressed building by setting _RimPower to 0.5 on each material of its mesh and
 * skinned mesh renderers that has that property. Each changed material and its old value are
 * recorded in parallel lists. Restoring writes the old values back and empties the lists.
 * HighLight restores any earlier building first and returns an action that undoes the highlight.
 * DeHighLight restores only while a building is stored. The class creates its one shared instance
 * when it is first used.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using MultiTasks;
using FRP;

public class MainCityShaderMgr
{
    public const string SPECIAL = "special";
    GameObject m_pressBuilding;

    /// <summary>
    /// Parallel lists: rimpowerOrigin[i] holds the value that materialList[i] had before it was
    /// highlighted.
    /// </summary>
    List<Material> materialList = new List<Material>();
    List<float> rimpowerOrigin = new List<float>();

    private static MainCityShaderMgr m_Instance = new MainCityShaderMgr();
    public static MainCityShaderMgr instance
    {
        get
        {
            return m_Instance;
        }
    }

    public void DeHighLight()
    {
        if (m_pressBuilding != null)
        {
            resetMaterialState();
            m_pressBuilding = null;
        }
    }

    public Action HighLight(GameObject building)
    {
        m_pressBuilding = building;
        // Restoring before recording puts the previously highlighted building back to its old
        // values.
        resetMaterialState();
        materialList.Clear();
        rimpowerOrigin.Clear();
        SetBuildHighLight(m_pressBuilding);
            
        // The returned action clears whichever building is stored when it runs, which need not be
        // the building passed here.
        return delegate()
        {
            DeHighLight();
        };
    }

    void resetMaterialState()
    {
        GameDebug.Log("resetMaterialState materialList : " + materialList.Count);
        for (int i = 0; i < materialList.Count; ++i)
        {
            materialList[i].SetFloat("_RimPower", rimpowerOrigin[i]);
        }
        materialList.Clear();
        rimpowerOrigin.Clear();
    }

    void SetBuildHighLight(GameObject go)
    {
        //直接跳过特殊显示建筑，如：美容院
        if (go.name.Contains(SPECIAL))
        {
            return;
        }

        GameDebug.Log("SetBuildRender : " + go.name);
        MeshRenderer[] renders = go.GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < renders.Length; ++i)
        {
            for (int j = 0; j < renders[i].materials.Length; ++j)
            {
                if (renders[i].materials[j].HasProperty("_RimPower"))
                {
                    rimpowerOrigin.Add(renders[i].materials[j].GetFloat("_RimPower"));
                    materialList.Add(renders[i].materials[j]);
                    renders[i].materials[j].SetFloat("_RimPower", 0.5f);
                }
            }
        }

        SkinnedMeshRenderer[] skinRenders = go.GetComponentsInChildren<SkinnedMeshRenderer>();
        for (int i = 0; i < skinRenders.Length; ++i)
        {
            for (int j = 0; j < skinRenders[i].materials.Length; ++j)
            {
                if (skinRenders[i].materials[j].HasProperty("_RimPower"))
                {
                    rimpowerOrigin.Add(skinRenders[i].materials[j].GetFloat("_RimPower"));
                    materialList.Add(skinRenders[i].materials[j]);
                    skinRenders[i].materials[j].SetFloat("_RimPower", 0.5f);
                }
            }
        }
    }

    private bool IsCareerGo(GameObject go)
    {
        if (go.name == MainStatueMgr.CAREER_GO_NAME)
            return true;
        else if (go == m_pressBuilding)
            return false;
        else
            return IsCareerGo(go.transform.parent.gameObject);
    }
}
