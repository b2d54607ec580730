/*
 * Lazily creates one shared instance that owns the eight table accessors, the cost, level, quality
 * and star data for the norm and exp modes, and initializes them in its constructor so
 * FixEquipItemData can reach them through Instance. It also holds shared state for the equipment
 * screens: the role list taken by Reload, the consume items picked for exp, and the last action.
 * Register must be called before NotifyChange, because the monitor that NotifyChange fires is
 * created only there; firing stores the action first, then calls the registered callback with this
 * instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DataSyn;

public class FixEquipMainData
{
    private static FixEquipMainData m_Instance;
    // update event
    private ViewDataMonitor m_Monitor;
    /// <summary>
    /// Stored by NotifyChange before the update fires, so the callback can read Action to learn
    /// what changed.
    /// </summary>
    private FixEquipActionType m_CurrentAction;


    private FixNormEquipCostData m_NormCostData;
    private FixNormEquipLevelData m_NormLevelData;
    private FixNormEquipQualityData m_NormQualityData;
    private FixNormEquipStarData m_NormStarData;

    private FixExpEquipCostData m_ExpCostData;
    private FixExpEquipLevelData m_ExpLevelData;
    private FixExpEquipQualityData m_ExpQualityData;
    private FixExpEquipStarData m_ExpStarData;

    private List<tagRoleData> m_AllRoleDataList = new List<tagRoleData>();
    /// <summary>
    /// Filled by AddConsumeItemData and emptied by CleanCurConsumeItemList; CurExpConsumeList
    /// returns this same list object.
    /// </summary>
    private List<ConsumeItemData> m_CurExpConsumeList = new List<ConsumeItemData>();

    public FixEquipMainData()
    {
        this.m_NormCostData = new FixNormEquipCostData();
        this.m_NormLevelData = new FixNormEquipLevelData();
        this.m_NormQualityData = new FixNormEquipQualityData();
        this.m_NormStarData = new FixNormEquipStarData();

        this.m_NormLevelData.Init();
        this.m_NormQualityData.Init();
        this.m_NormStarData.Init();

        this.m_ExpCostData = new FixExpEquipCostData();
        this.m_ExpLevelData = new FixExpEquipLevelData();
        this.m_ExpQualityData = new FixExpEquipQualityData();
        this.m_ExpStarData = new FixExpEquipStarData();

        this.m_ExpCostData.Init();
        this.m_ExpLevelData.Init();
        this.m_ExpQualityData.Init();
        this.m_ExpStarData.Init();
    }

    /// <summary>
    /// Created on first access, which also runs every Init in the constructor.
    /// </summary>
    public static FixEquipMainData Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new FixEquipMainData();
            }
            return m_Instance;
        }
    }

    public FixNormEquipCostData NormCostData
    {
        get
        {
            return this.m_NormCostData;
        }
    }
    public FixNormEquipLevelData NormLevelData
    {
        get
        {
            return this.m_NormLevelData;
        }
    }
    public FixNormEquipQualityData NormQualityData
    {
        get
        {
            return this.m_NormQualityData;
        }
    }
    public FixNormEquipStarData NormStarData
    {
        get
        {
            return this.m_NormStarData;
        }
    }

    public FixExpEquipCostData ExpCostData
    {
        get
        {
            return this.m_ExpCostData;
        }
    }
    public FixExpEquipLevelData ExpLevelData
    {
        get
        {
            return this.m_ExpLevelData;
        }
    }
    public FixExpEquipQualityData ExpQualityData
    {
        get
        {
            return this.m_ExpQualityData;
        }
    }
    public FixExpEquipStarData ExpStarData
    {
        get
        {
            return this.m_ExpStarData;
        }
    }

    public FixEquipActionType Action
    {
        get
        {
            return m_CurrentAction;
        }
    }

    public List<ConsumeItemData> CurExpConsumeList
    {
        get
        {
            return m_CurExpConsumeList;
        }
    }

    public List<tagRoleData> AllRoleList
    {
        get { return m_AllRoleDataList; }
    }

    /// <summary>
    /// AllRoleList is empty until this runs, then returns whatever list
    /// RoleMgr.AllActivateRoleDataList gave.
    /// </summary>
    public void Reload()
    {
        m_AllRoleDataList = RoleMgr.AllActivateRoleDataList;
    }

    public void AddConsumeItemData(ConsumeItemData item)
    {
        m_CurExpConsumeList.Add(item);
    }

    public void CleanCurConsumeItemList()
    {
        m_CurExpConsumeList.Clear();
    }

    /// <summary>
    /// Each call builds a new monitor in place of the old one, so only the latest callback is fired
    /// from this object.
    /// </summary>
    public void Register(Action<FixEquipMainData> updateFunc)
    {
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(() =>
        {
            updateFunc(this);
        });
    }

    /// <summary>
    /// Picks the star table by mode and returns the required-items text of the item's current star,
    /// or null when no row exists.
    /// </summary>
    public string GetConsumeItemDataForStar(FixEquipItemData data)
    {
        if (data.IsNormEquip)
        {
            return this.NormStarData.GetConsumeItemData(data.EquipCfg.StarPlanId, data.Star);
        }
        return this.ExpStarData.GetConsumeItemData(data.EquipCfg.StarPlanId, data.Star);
    }

    /// <summary>
    /// Throws a null reference if Register has never run, since m_Monitor is unset.
    /// </summary>
    public void NotifyChange(FixEquipActionType action)
    {
        m_CurrentAction = action;
        m_Monitor.fireUpdate();
    }
}
