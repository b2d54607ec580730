/*
 * Builds and refreshes the panel of a count-type activity. InitGameObjects loads the title and
 * container prefabs once and binds their labels, so InitView has to run before UpdateView.
 * UpdateView stores the head item, fills the title texts, background and countdown, rebuilds the
 * reward rows from the sub configs of the head and its group members, then resets the scroll. Rows
 * live in subItemGOCacheList and go back to the pool through ActivityUtil before each rebuild and
 * on hide.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// 计数类活动view
/// </summary>
public class ActivityCountTypeItemView : IActivityItemView
{
    /// <summary>
    /// The group head last shown; the row sort and every row callback read from it.
    /// </summary>
    ActivityCountTypeItem baseItem;
    /// <summary>
    /// Set once the prefabs are in place, so later InitView calls only show the existing objects.
    /// </summary>
    bool hasLoadedPrefabs;
    /// <summary>
    /// 容器,节点标题
    /// </summary>
    private GameObject containerGO, containerGrid;
    UIScrollView scrollView;
    GameObject titleGO;
    UILabel activityTitle, activityDesc, activityTimeCD;

    UITexture titleBg;
    GameObject headDescGO;

    /// <summary>
    /// Rows by display index, reused across refreshes rather than rebuilt.
    /// </summary>
    List<GameObject> subItemGOCacheList = new List<GameObject>();

    /// <summary>
    /// 初始化view
    /// </summary>
    public void InitGameObjects(GameObject toggleTitleNode, GameObject contentNode)
    {
        // On a second call the nodes passed in are ignored, because the objects already sit under
        // the first ones.
        if (hasLoadedPrefabs)
        {
            return;
        }
        // 加载通用图标子项
        GameObject containerPrefab = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Activity/Part_SubItemContainer.prefab", typeof(GameObject)) as GameObject;
        // 加载标题
        GameObject titlePrefab = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Activity/Part_ActivityCountTypeTitle.prefab", typeof(GameObject)) as GameObject;

        // add to root
        containerGO = ActivityUtil.AddPrefabToTarget(contentNode, containerPrefab);
        containerGrid = containerGO.FindCom("offset/ScrollView/Grid");

        scrollView = containerGO.FindCom("offset/ScrollView").GetComponent<UIScrollView>();

        // add to toggle
        titleGO = ActivityUtil.AddPrefabToTarget(toggleTitleNode, titlePrefab);
        // Added here so UpdateTitle can fetch it with GetComponent and hand it to
        // ActivityUtil.UpdateTitleCD.
        titleGO.AddComponent<ActivityTimeCD>();

        BindElements();
        hasLoadedPrefabs = true;
    }


    /// <summary>
    /// The child paths must match the title prefab, and titleGO must exist before this runs.
    /// </summary>
    void BindElements()
    {
        activityTitle = titleGO.FindCom("bg_Title/Title").GetComponent<UILabel>();
        activityDesc = titleGO.FindCom("Label_explain2").GetComponent<UILabel>();
        activityTimeCD = titleGO.FindCom("bg_time/time").GetComponent<UILabel>();
        titleBg = titleGO.FindCom("BG").GetComponent<UITexture>();
        headDescGO = titleGO.FindCom("Label_explain1");

    }

    public void UpdateView(IActivityItem countTypeItem)
    {
        // The item has to be an ActivityCountTypeItem, since the title and rows read its Cfg and
        // group.
        baseItem = countTypeItem as ActivityCountTypeItem;
        UpdateTitle();
        UpdateSubItems();
        // Runs after the rows are rebuilt and the grid repositioned, so the scroll fits the new
        // content.
        scrollView.ResetPosition();
    }


    public void UpdateWhenDataChange(IActivityItem item)
    {
        UpdateView(item);
    }

    public void UpdateTitle()
    {
        activityDesc.text = baseItem.Cfg.TitleBG;

        // The extra description node shows only when TitleBG has text.
        headDescGO.SetActive(!string.IsNullOrEmpty(baseItem.Cfg.TitleBG));
        activityTitle.text = baseItem.Cfg.BgTitle;
        titleBg.mainTexture = GameUtil.LoadTextureFromUI(baseItem.Cfg.Bg, ViewID.ActivityMain);
        
        long startTimeStamp = 0;
        long endTimeStamp = 0;
        // version
        // 优先使用从服务器取得的开始结束时间
        // 否则使用活动设置的开始结束时间
        if (ActivityModifyDataHolder.Instance.GetActivityTime(baseItem.CfgId, baseItem.Cfg.Version, out startTimeStamp, out endTimeStamp))
        {
            ActivityUtil.UpdateTitleCD(activityTimeCD, titleGO.GetComponent<ActivityTimeCD>(), startTimeStamp, endTimeStamp);
        }
        else
        {
            ActivityUtil.UpdateTitleCD(activityTimeCD, titleGO.GetComponent<ActivityTimeCD>(), baseItem.Cfg.StartTime, baseItem.Cfg.EndTime);
        }
    }

    /// <summary>
    /// 初始化视图
    /// </summary>
    public void InitView(GameObject toggleTitleNode, GameObject contentNode)
    {
        this.InitGameObjects(toggleTitleNode, contentNode);
        containerGO.SetActive(true);
        titleGO.SetActive(true);
    }

    public void ShowAllSubItem()
    {
        titleGO.gameObject.SetActive(true);
        containerGO.gameObject.SetActive(true);
    }

    /// <summary>
    /// 显示子项
    /// </summary>
    private void UpdateSubItems()
    {
        ActivityUtil.PartItemInCacheListToPool(subItemGOCacheList);
        // Order: untaken rewards before taken ones; then, with the same taken state, rewards the
        // owning item's count already reaches come first; then by owning config Id as strings,
        // then by sub id ascending. With count 5 and untaken awards at 3 and 10 plus a taken one
        // at 1, the order is 3, 10, 1.
        Comparison<ActivityCountTypeSubCfg> sortByTakenAndCount = (arg1, arg2) =>
        {
            // 未完成
            ActivityCountTypeItem parentItem1 = baseItem.GetItemById(arg1.ParentCfg.ToString());
            // ParentCfg is numeric, so its string form is used to find the owning item among the
            // head and members.
            ActivityCountTypeItem parentItem2 = baseItem.GetItemById(arg2.ParentCfg.ToString());
            bool canTake1 = parentItem1.count >= arg1.AwardCount;
            bool canTake2 = parentItem2.count >= arg2.AwardCount;
            if (parentItem1.IsSubItemTaken(arg1.Id) && !parentItem2.IsSubItemTaken(arg2.Id))
            {
                return 1;
            }
            if (!parentItem1.IsSubItemTaken(arg1.Id) && parentItem2.IsSubItemTaken(arg2.Id))
            {
                return -1;
            }
            if (canTake1 && (!canTake2))
            {
                return -1;
            }
            if (!canTake1)
            {
                if (canTake2)
                {
                    return 1;
                }
            }
            int returnValue = (String.Compare(parentItem1.Cfg.Id, parentItem2.Cfg.Id));
            if (returnValue == 0)
            {
                return (SortUtil.CompareAscending(arg1.Id, arg2.Id));
            }
            
            return returnValue;
        };

        // Includes the sub rewards of every group member, so one panel lists the whole group.
        List<ActivityCountTypeSubCfg> cfgListCache = baseItem.GetAllSubCfgs();
        cfgListCache.Sort(sortByTakenAndCount);
        for (int i = 0; i < cfgListCache.Count; i++)
        {
            // Index i picks cached row i, so rows are filled in sorted order.
            UpdateSubItem(baseItem.GetItemById(cfgListCache[i].ParentCfg.ToString()), cfgListCache[i], i);
        }
        // Laid out once, after every row is set.
        containerGrid.GetComponent<UIGrid>().Reposition();
    }

    void UpdateSubItem(ActivityCountTypeItem anItem, ActivityCountTypeSubCfg subCfg, int index)
    {
        // Gets the row for this index through ActivityUtil, using the cache list, the grid as
        // parent and the row prefab path.
        GameObject subItemGO = ActivityUtil.GetSubItemGOFromCache(index, subItemGOCacheList, containerGrid, "Assets/UIPrefab/MainCity/Activity/Part_CommondItem.prefab");
        SetSubItemTitle(subCfg, subItemGO);
        SetSubItemBtnDelegate(anItem, subCfg, subItemGO);
        // 奖励读取服务器过来的
        string reward = ActivityModifyDataHolder.Instance.GetActivityReward(anItem.CfgId, subCfg.Id, anItem.Cfg.Version);
        // A null or empty server reward falls back to the gift string in the sub config.
        if (string.IsNullOrEmpty(reward))
        {
            ActivityUtil.SetSubItemReward(subCfg.AwardGift, subItemGO);
        }
        else
        {
            ActivityUtil.SetSubItemReward(reward, subItemGO);
        }
    }

    void SetSubItemTitle(ActivityCountTypeSubCfg subCfg, GameObject subItemGO)
    {
        UILabel detailLabel = subItemGO.FindCom("Label_Details").GetComponent<UILabel>();
        // SubTitle is a format string whose {0} becomes AwardCount, so "Reach {0}" with 10 shows
        // "Reach 10".
        detailLabel.text = string.Format(subCfg.SubTitle, subCfg.AwardCount);
    }

    void SetSubItemBtnDelegate(ActivityCountTypeItem anItem, ActivityCountTypeSubCfg subCfg, GameObject subItemGO)
    {
        UIButton btn              = subItemGO.FindCom("btn_duihuan").GetComponent<UIButton>();
        GameObject bgFinishGO     = subItemGO.FindCom("btn_duihuan/bg_finish");
        GameObject bgUnfinishedGO = subItemGO.FindCom("btn_duihuan/bg_unfinished");
        UILabel btnLabel          = subItemGO.FindCom("btn_duihuan/Label").GetComponent<UILabel>();
        GameObject hasReceiveGO   = subItemGO.FindCom("HasReceive");
        UILabel counterLabel      = subItemGO.FindCom("finish_counts").GetComponent<UILabel>();
        // Claimable once the owning item's count reaches the threshold, so equal counts.
        bool canTake              = anItem.count >= subCfg.AwardCount;
        EventDelegate.Callback getRewardCallBack = () =>
        {
            ActivityMainLogic.Instance.SendGainReq(anItem.CfgId, subCfg.Id.ToString(), subCfg.AwardGift);
        };
        EventDelegate.Callback gotoCallBack = () =>
        {
            GotoUtil.GoToView(anItem.Cfg.GoToType);
        };

        // A claimable reward sends a gain request with its ids and gift; otherwise the button
        // jumps to the config's GoToType view.
        EventDelegate.Callback callBack = canTake ? getRewardCallBack : gotoCallBack;

        string gotoStr  = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("255").Text;
        string getStr   = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("256").Text;
        // Grayed when there is no jump target and the reward cannot be claimed yet; the collider
        // is then off and the label shows the claim text.
        bool grayJudge = (anItem.Cfg.GoToType == GoToType.NONE && (!canTake));
        // 隐藏变灰
        GameUtil.GrayTexOrSprite(bgFinishGO, grayJudge);
        btn.GetComponent<BoxCollider>().enabled = !grayJudge;

        GameUtil.GrayTexOrSprite(bgUnfinishedGO, grayJudge);
        bgFinishGO.SetActive(canTake);
        bgUnfinishedGO.SetActive(!canTake);
        if (grayJudge)
        {
           btnLabel.text = getStr;
        }
        else
        {
           btnLabel.text = canTake ? getStr : gotoStr;
        }
        
        
        // The shown count is capped at the threshold: count 12 with AwardCount 10 shows "10/10".
        counterLabel.text = string.Format("{0}/{1}", anItem.count > subCfg.AwardCount ? subCfg.AwardCount : anItem.count, subCfg.AwardCount);
        // A taken reward hides its counter and button and shows the received mark in their place.
        counterLabel.gameObject.SetActive(!anItem.IsSubItemTaken(subCfg.Id));
        btn.gameObject.SetActive(!anItem.IsSubItemTaken(subCfg.Id));
        hasReceiveGO.SetActive(anItem.IsSubItemTaken(subCfg.Id));
        // activeInHierarchy also depends on the parents, so while the container is hidden the
        // button keeps the delegate it had.
        if (btn.gameObject.activeInHierarchy)
        {
            GameFramework.UIUtility.SetButtonEventDelegate(btn, callBack, true);
        }
    }

    public void ShowContainerGO(bool isShow)
    {
        containerGO.SetActive(isShow);
    }

    /// <summary>
    /// Safe to call before InitView, since the title and container are checked for null.
    /// </summary>
    public void HideAllSubItem()
    {
        ActivityUtil.PartItemInCacheListToPool(subItemGOCacheList);
        
        if (null != containerGO)
            containerGO.SetActive(false);

        if (null != titleGO)
            titleGO.SetActive(false);
    }

    /// <summary>
    /// Destroys only the cached rows; the title and container objects stay.
    /// </summary>
    public void DestroyGameObject()
    {
        foreach (GameObject go in subItemGOCacheList)
        {
            UnityEngine.Object.Destroy(go);
        }
        subItemGOCacheList.Clear();
    }

   
}
