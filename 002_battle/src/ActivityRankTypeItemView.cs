/*
 * Drives the ranking activity tab. The first InitView loads a content prefab and a title prefab
 * once. UpdateView then fills the title and countdown, rebuilds the reward rows sorted by sub
 * config Id, and asks UserRankInfoMgr for the player's rank. The rank area is filled only in that
 * request's success callback. Row objects are kept in subItemGOCacheList between updates. InitView
 * must run before UpdateView, because containerGO and the widgets bound in BindElements are null
 * until then.
 */
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

/// <summary>
/// 榜单活动，透明5将战力
/// </summary>
public class ActivityRankTypeItemView : IActivityItemView
{
    /// <summary>
    /// Row objects kept between updates. UpdateSubItems hides all of them before filling rows for
    /// the current configs.
    /// </summary>
    List<GameObject> subItemGOCacheList = new List<GameObject>();
    ActivityRankTypeItem baseItem;

    /// <summary>
    /// Guards InitGameObjects so the prefabs are instantiated only once per view.
    /// </summary>
    private bool hasLoadedPrefabs = false;
    private GameObject containerGO;
    private GameObject titleGO;
    private UILabel activityTitle;
    private UILabel activityDesc;
    private UILabel activityTimeCD;
    private UITexture titleBg;
    private GameObject headDescGO;
    private GameObject topBG;//标题背景

    public void InitView(GameObject toggleTitleNode, GameObject contentNode)
    {
        InitGameObjects(toggleTitleNode, contentNode);

        containerGO.SetActive(true);
        titleGO.SetActive(true);
    }

    public void ShowAllSubItem()
    {
        titleGO.gameObject.SetActive(true);
        containerGO.gameObject.SetActive(true);
    }

    public void HideAllSubItem()
    {
        for (int i = 0; i < subItemGOCacheList.Count; i++)
        {
            // Each row's reward icons go back to the common pool before the row is hidden.
            var view = subItemGOCacheList[i].GetComponent<ActivityRankReward>();
            view.HideReward();

            subItemGOCacheList[i].SetActive(false);
        }

        // The null checks let this run before InitView has created the prefabs.
        if (containerGO != null)
            containerGO.SetActive(false);
        if (titleGO != null)
            titleGO.SetActive(false);
    }

    public void UpdateView(IActivityItem item)
    {
        baseItem = item as ActivityRankTypeItem;

        UpdateTitle();
        UpdateSubItems();

        //请求当前玩家排名
        System.Action reqSucCallback = delegate
        {
            UpdateRankInfo();
        };

        UserRankInfoMgr.Instance.RequestUserRankInfo(reqSucCallback);
    }

    public void UpdateWhenDataChange(IActivityItem item)
    {
        UpdateView(item);
    }

    void UpdateRankInfo()
    {
        // These widgets are looked up by path on every call instead of being bound once.
        GameObject fighting = containerGO.FindCom("offset/Fighting");
        GameObject careerInfo = containerGO.FindCom("offset/CareerInfo");

        // Only the widget matching SubRankType is shown. Any other type hides both widgets and
        // leaves the rank value at 0.
        fighting.SetActive(baseItem.Cfg.SubRankType == ActivityRankTypeSubType.POWER);
        careerInfo.SetActive(baseItem.Cfg.SubRankType == ActivityRankTypeSubType.ARENA);

        UILabel power = containerGO.FindCom("offset/Fighting/Label").GetComponent<UILabel>();
        UILabel career = containerGO.FindCom("offset/CareerInfo/Label").GetComponent<UILabel>();
        UILabel rank = containerGO.FindCom("offset/Rank/MyRank").GetComponent<UILabel>();
        UIButton btn = containerGO.FindCom("offset/Btn_Rank").GetComponent<UIButton>();

        power.text = FightPowerHelper.GetNormalCopyFiveRoleFightPower().ToString();
        career.text = HeroMgr.GetJobName(NSGameData.GameData.MainRole.Career);

        int rankValue = 0;
        if (baseItem.Cfg.SubRankType == ActivityRankTypeSubType.POWER)
        {
            rankValue = UserRankInfoMgr.Instance.RankInfo.team;
        }
        else if (baseItem.Cfg.SubRankType == ActivityRankTypeSubType.ARENA)
        {
            rankValue = UserRankInfoMgr.Instance.RankInfo.jobCurrent;
        }

        // A rank of 0 or below shows a configured text instead of a number.
        rank.text = rankValue > 0 ? rankValue.ToString() : ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("295").Text;

        btn.SetButtonEventDelegate(delegate
        {
            if (baseItem.Cfg.SubRankType == ActivityRankTypeSubType.POWER)
                GotoUtil.GoToView(GoToType.TO_POWER_RANK);
            else
            {
                // Arena ranking needs a career. With none, the player gets a tip and stays on this
                // view.
                if (NSGameData.GameData.MainRole.Career == eCareerType.None)
                {
                    UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("297").Text);
                    return;
                }

                GotoUtil.GoToView(GoToType.TO_ARENA_RANK);
            }
        }, true);
    }

    void UpdateTitle()
    {
        headDescGO.SetActive(!string.IsNullOrEmpty(baseItem.Cfg.TitleBG));

        activityDesc.text = baseItem.Cfg.TitleBG;
        activityTitle.text = baseItem.Cfg.BgTitle;

        titleBg.mainTexture = GameUtil.LoadTextureFromUI(baseItem.Cfg.Bg, ViewID.ActivityMain);


        topBG.SetActive(!string.IsNullOrEmpty(baseItem.Cfg.BgTitle));

        var actualStartTime = 0L;
        var actualEndTime = 0L;
        // The countdown uses the override times when they exist, and the config window otherwise.
        if (ActivityModifyDataHolder.Instance.GetActivityTime(baseItem.CfgId, baseItem.Cfg.Version, out actualStartTime, out actualEndTime))
            ActivityUtil.UpdateTitleCD(activityTimeCD, titleGO.GetComponent<ActivityTimeCD>(), actualStartTime, actualEndTime);
        else
            ActivityUtil.UpdateTitleCD(activityTimeCD, titleGO.GetComponent<ActivityTimeCD>(), baseItem.Cfg.StartTime, baseItem.Cfg.EndTime);
    }

    /// <summary>
    /// Sorts ascending by Id. For example, rows with Id 3, 1, 2 come out as 1, 2, 3, so rewards are
    /// listed in config Id order.
    /// </summary>
    private int SortCfg(ActivityRankTypeSubCfg left, ActivityRankTypeSubCfg right)
    {
        if (left.Id > right.Id)
            return 1;
        else if (left.Id < right.Id)
            return -1;

        return 0;
    }

    void UpdateSubItems()
    {
        int i = 0;
        for (i = 0; i < subItemGOCacheList.Count; i++)
        {
            var view = subItemGOCacheList[i].GetComponent<ActivityRankReward>();
            view.HideReward();

            subItemGOCacheList[i].SetActive(false);
        }

        var cfgs = baseItem.GetSubCfgs();
        // GetSubCfgs builds a new list on each call, so sorting here reorders only that list.
        cfgs.Sort(SortCfg);

        GameObject parent = containerGO.FindCom("offset/Scroll View/Grid");

        for (int index = 0; index < cfgs.Count; index++)
        {
            GameObject itemGO = ActivityUtil.GetSubItemGOFromCache(index, subItemGOCacheList, parent, "Assets/UIPrefab/MainCity/Activity/Part_FightCompareItem.prefab");
            ActivityRankReward view = itemGO.ReuseOrAdd<ActivityRankReward>();

            view.UpdateData(baseItem.CfgId, cfgs[index]);
        }

        // The grid lays out the new rows on its next update, and ResetPosition puts the scroll
        // view back at its start.
        parent.GetComponent<UIGrid>().repositionNow = true;
        containerGO.FindCom("offset/Scroll View").GetComponent<UIScrollView>().ResetPosition();
    }

    public void InitGameObjects(GameObject toggleTitleNode, GameObject contentNode)
    {
        if (hasLoadedPrefabs)
            return;

        GameObject prefab = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Activity/UI_FightCompare.prefab", typeof(GameObject)) as GameObject;
        GameObject prefab2 = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Activity/Part_ActivityCountTypeTitle.prefab", typeof(GameObject)) as GameObject;

        containerGO = ActivityUtil.AddPrefabToTarget(contentNode, prefab);
        titleGO = ActivityUtil.AddPrefabToTarget(toggleTitleNode, prefab2);

        // The countdown component lives on the title object and is read back in UpdateTitle.
        titleGO.AddComponent<ActivityTimeCD>();

        BindElements();
        hasLoadedPrefabs = true;
    }

    private void BindElements()
    {
        activityTitle = titleGO.FindCom("bg_Title/Title").GetComponent<UILabel>();
        activityDesc = titleGO.FindCom("Label_explain2").GetComponent<UILabel>();
        activityTimeCD = titleGO.FindCom("bg_time/time").GetComponent<UILabel>();
        titleBg = titleGO.FindCom("BG").GetComponent<UITexture>();
        headDescGO = titleGO.FindCom("Label_explain1");
        topBG = titleGO.FindCom("bg_Title/TitleBg");
    }
}
