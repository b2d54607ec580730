/*
 * Builds and refreshes the panel for one exchange activity: a title block with a countdown and a
 * scrolling grid of entry rows. InitView or InitGameObjects must run first, because UpdateView
 * reads the objects they create. Each update sorts the activity's entries and fills pooled row
 * objects by index, each driven by ActivityExchangeSubItemComponent. HideAllSubItem clears and
 * hides the rows.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class ActivityExchangeTypeItemView : IActivityItemView
{
    private ActivityExchangeTypeItem baseItem;
    private bool hasLoadedPrefabs;
    private GameObject containerGO;
    private GameObject containerGrid;
    private GameObject titleGO;
    private UILabel activityTitle;
    private UILabel activityDesc;
    private UILabel activityTimeCD;
    private UITexture titleBg;
    private GameObject headDescGO;
    private GameObject topBG;
    /// <summary>
    /// Row objects by grid index, reused across updates. Rows beyond the current entry count stay
    /// hidden.
    /// </summary>
    private List<GameObject> subItemGOCacheList = new List<GameObject>();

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

    public void InitGameObjects(GameObject toggleTitleNode, GameObject contentNode)
    {
        // Prefabs are instantiated only once per view. Later calls keep the first nodes, even if
        // different parent nodes are passed.
        if (hasLoadedPrefabs)
        {
            return;
        }

        GameObject activityContainerPrefab = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Activity/Part_SubItemContainer.prefab", typeof(GameObject), false) as GameObject;
        GameObject titlePrefab = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Activity/Part_ActivityCountTypeTitle.prefab", typeof(GameObject), false) as GameObject;

        containerGO = ActivityUtil.AddPrefabToTarget(contentNode, activityContainerPrefab);
        containerGrid = containerGO.FindCom("offset/ScrollView/Grid");

        titleGO = ActivityUtil.AddPrefabToTarget(toggleTitleNode, titlePrefab);
        // The countdown component is added once here, and UpdateTitle fetches it from titleGO on
        // every refresh.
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

    public void HideAllSubItem()
    {
        for (int i = 0; i < subItemGOCacheList.Count; i++)
        {
            subItemGOCacheList[i].GetComponent<ActivityExchangeSubItemComponent>().HideItem();
            subItemGOCacheList[i].SetActive(false);
        }

        // The null checks let this run before InitGameObjects has created the nodes.
        if (containerGO != null)
        {
            containerGO.SetActive(false);
        }

        if (titleGO != null)
        {
            titleGO.SetActive(false);
        }
    }

    public void UpdateView(IActivityItem countTypeItem)
    {
        baseItem = countTypeItem as ActivityExchangeTypeItem;
        UpdateTitle();
        UpdateSubItems();
        // The scroll is reset after the rows are filled, so a refresh shows the list from its
        // start.
        containerGO.FindCom("offset/ScrollView").GetComponent<UIScrollView>().ResetPosition();
    }

    public void UpdateWhenDataChange(IActivityItem item)
    {
        UpdateView(item);
    }

    private void UpdateTitle()
    {
        headDescGO.SetActive(!string.IsNullOrEmpty(baseItem.Cfg.TitleBG));
        activityDesc.text = baseItem.Cfg.TitleBG;
        activityTitle.text = baseItem.Cfg.BgTitle;
        titleBg.mainTexture = GameUtil.LoadTextureFromUI(baseItem.Cfg.Bg, ViewID.ActivityMain);
        topBG.SetActive(!string.IsNullOrEmpty(baseItem.Cfg.BgTitle));

        long time1 = 0;
        long time2 = 0;
        // A server-side time override for this config id and version takes priority over the
        // configured exchange window.
        if (ActivityModifyDataHolder.Instance.GetActivityViceTime(baseItem.CfgId, baseItem.Cfg.Version, out time1, out time2))
        {
            ActivityUtil.UpdateTitleCD(activityTimeCD, titleGO.GetComponent<ActivityTimeCD>(), time1, time2);
        }
        else
        {
            ActivityUtil.UpdateTitleCD(activityTimeCD, titleGO.GetComponent<ActivityTimeCD>(), baseItem.Cfg.StartTime, baseItem.Cfg.EndTime);
        }
    }

    void UpdateSubItems()
    {
        // Every cached row is cleared first, so rows left over from a longer list stay hidden and
        // each reused row starts without icons or labels.
        for (int i = 0; i < subItemGOCacheList.Count; i++)
        {
            subItemGOCacheList[i].GetComponent<ActivityExchangeSubItemComponent>().HideItem();
            subItemGOCacheList[i].SetActive(false);
        }
        
        Comparison<ActivityExchangeTypeSubItem> comparison = (arg1, arg2) =>
        {
            // Entries are ordered by the status rank from SortActivityStatus, then by numeric
            // CfgId. Two entries of equal status with ids "12" and "3" put "3" first, which a
            // string compare would not. A non-numeric CfgId makes int.Parse throw.
            int result = ActivityUtil.SortActivityStatus(arg1.CalStatus(), arg2.CalStatus());
            if (result==0)
            {
                return SortUtil.CompareAscending(int.Parse(arg1.CfgId), int.Parse(arg2.CfgId));
            }

            return result;
        };

        if (baseItem.SubItemList == null)
        {
           GameDebug.LogError("子活动列表为空");
            return;
        } 
        // Sorting happens in place, so the activity's own list keeps this order afterwards.
        baseItem.SubItemList.Sort(comparison);

        for (int i = 0; i < baseItem.SubItemList.Count; i++)
        {
            UpdateAnItem(i, baseItem.SubItemList[i]);
        }
        // Grid layout runs once, after all rows are filled.
        containerGrid.GetComponent<UIGrid>().Reposition();
    }

    void UpdateAnItem(int index, ActivityExchangeTypeSubItem subItem)
    {
        // The row at this index comes from the cache or is created from the prefab under the grid.
        // Its sub-item component is reused if present.
        GameObject subItemGO = ActivityUtil.GetSubItemGOFromCache(index, subItemGOCacheList, containerGrid, "Assets/UIPrefab/MainCity/Activity/Part_ExchangeItem.prefab");
        ActivityExchangeSubItemComponent comp = subItemGO.ReuseOrAdd<ActivityExchangeSubItemComponent>();
        comp.UpdateView(baseItem.CfgId, subItem);
    }
    
}
