/*
 * Holds the main role's worship data: its own list, whose first entry is the current worship
 * target, and per-career lists of other players. Updating the own list raises the StatueUpdate UI
 * event. Updating the state flag forwards it to UIWorshipLogic. CanWorship combines the open-level
 * check, the presence of own data and that flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;
using NSGameData;
using WorshipService;

[Serializable]
public class UIWorshipDataMgr
{
    /// <summary>
    /// Not a singleton of its own: each access returns the instance held by the current main role.
    /// </summary>
    public static UIWorshipDataMgr instance { get { return GameData.MainRole.GetWorshipMgr(); } }

    private bool canWorship = true;

    public const string WORSHIPPERS_KEY = "worshippers";

    public const string WORSHIP_RULE = "WORSHIP_RULE";
    public const string WORSHIP_INTRO = "WORSHIP_INTRO";

    List<WorshipInfo> worshipList = new List<WorshipInfo>();

    /// <summary>
    /// 保存其他玩家的占卜信息
    /// </summary>
    Dictionary<eCareerType, List<WorshipInfo>> wroshipperdList = new Dictionary<eCareerType, List<WorshipInfo>>();

    //保存本玩家数据
    public void UpdateWorshipList(List<WorshipInfo> list)
    {
        worshipList = list;
        UIEventSystem.UIEventMgr.Raise(Worship.WorshipEvents.StatueUpdate.ToString(), null);
    }
    /// <summary>
    /// 保存其他玩家数据
    /// </summary>
    public void UpdateWroshipperdList(eCareerType careerType, List<WorshipInfo> list)
    {
        Debug.Log("update worship list, list size:" + list.Count);
        // Replaces any earlier list for that career rather than merging, so the latest update
        // wins.
        if (wroshipperdList.ContainsKey(careerType))
            wroshipperdList[careerType] = list;
        else
            wroshipperdList.Add(careerType, list);   
    }

    /// <summary>
    /// 占卜状态修改
    /// </summary>
    public void UpdateWorshipState(bool worshipState)
    { 
        canWorship = worshipState;
        UIWorshipLogic.instance.UpdateWorshipState(worshipState);
    }

    public bool CanWorship()
    {
        // Returns false unless the feature is open, own data exists and the last state update
        // allowed worship.
        if (!OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.WORSHIP))
            return false;
        if (GetWorshipInfo() == null)
            return false;
        return canWorship;
    }

    public WorshipInfo GetWorshipInfo()
    {
        return worshipList.IsNullOrEmpty() ? null : worshipList[0];
    }
    public List<WorshipInfo> GetWorshipList()
    {
        return worshipList;
    }
    /// <summary>
    /// An unknown career yields a fresh empty list, so callers can iterate without a null check,
    /// but changes to that list are not stored.
    /// </summary>
    public List<WorshipInfo> GetWroshipperdList(eCareerType careerType)
    {
        if (wroshipperdList.ContainsKey(careerType))
            return wroshipperdList[careerType];
        else
            return new List<WorshipInfo>();
    } 
}
