/*
 * Draws one daily-recharge activity in the activity window: a title block with a countdown under
 * the toggle node, and a scrolling grid of sub-item rows under the content node. InitView or
 * InitGameObjects must run before UpdateView, because UpdateView uses the objects they create.
 * Each UpdateView refreshes the title, sorts the sub-items and draws them through
 * ActivityDailyChargeTypeSubItemComponent, then resets the scroll position. Row GameObjects are
 * cached and reused by index across updates.
 */
using GameFramework;
using System.Collections.Generic;
using UnityEngine;
public class ActivityDailyChargeTypeItemView : IActivityItemView
{
    /// <summary>
    /// Rows created so far, by position in the sorted sub-item list. When fewer are needed they are
    /// hidden, never destroyed.
    /// </summary>
    private List<GameObject> subItemGOCacheList = new List<GameObject>();

    ActivityDailyChargeTypeItem baseItem;
    bool hasLoadedPrefabs = false;

    GameObject containerGO;
    GameObject containerGrid;
    GameObject titleGO;

    UILabel activityTitle;
    UILabel activityDesc;
    UILabel activityTimeCD;
    UITexture titleBg;
    GameObject headDescGO;
    GameObject topBG;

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
        // Prefabs are instantiated once per view. Later calls keep the existing objects, so the
        // nodes passed on the first call stay in use.
        if (hasLoadedPrefabs)
        {
            return;
        }

        GameObject contentPrefab = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Activity/Part_SubItemContainer.prefab", typeof(GameObject), false) as GameObject;
        GameObject titlePrefab = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Activity/Part_ActivityCountTypeTitle.prefab", typeof(GameObject), false) as GameObject;

        containerGO = ActivityUtil.AddPrefabToTarget(contentNode, contentPrefab);
        containerGrid = containerGO.FindCom("offset/ScrollView/Grid");

        titleGO = ActivityUtil.AddPrefabToTarget(toggleTitleNode, titlePrefab);
        // Added here so that UpdateTitle can fetch it with GetComponent on titleGO.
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
            subItemGOCacheList[i].SetActive(false);
        }
        // The null checks let this run before InitGameObjects has created the containers; the
        // cache is also empty at that point.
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
        this.baseItem = countTypeItem as ActivityDailyChargeTypeItem;

        UpdateTitle();
        UpdateSubItems();

        // Runs after UpdateSubItems so that the scroll view resets against the rebuilt,
        // repositioned grid.
        containerGO.FindCom("offset/ScrollView").GetComponent<UIScrollView>().ResetPosition();
    }

    public void UpdateWhenDataChange(IActivityItem item)
    {
        UpdateView(item);
    }

    private void UpdateTitle()
    {
        // The descriptive header is shown only when TitleBG text exists, and the top banner only
        // when BgTitle does.
        headDescGO.SetActive(!string.IsNullOrEmpty(baseItem.Cfg.TitleBG));
        activityDesc.text = baseItem.Cfg.TitleBG;
        activityTitle.text = baseItem.Cfg.BgTitle;
        titleBg.mainTexture = GameUtil.LoadTextureFromUI(baseItem.Cfg.Bg, ViewID.ActivityMain);
        topBG.SetActive(!string.IsNullOrEmpty(baseItem.Cfg.BgTitle));
		long startTime = 0;
		long endTime = 0;
        if (ActivityModifyDataHolder.Instance.GetActivityTime(baseItem.CfgId, baseItem.Cfg.Version, out startTime, out endTime))
        {
            ActivityUtil.UpdateTitleCD(activityTimeCD, titleGO.GetComponent<ActivityTimeCD>(), startTime, endTime);
        }
        else
        {
        	ActivityUtil.UpdateTitleCD(activityTimeCD, titleGO.GetComponent<ActivityTimeCD>(), baseItem.Cfg.StartTimeStr, baseItem.Cfg.EndTimeStr);
        }
    }

    private void UpdateSubItems()
    {
        if (baseItem.SubItemList == null)
        {
            GameDebug.LogError("子活动列表为空");
            return;
        }
        //每次调用先全部假藏
        for (int i = 0; i < subItemGOCacheList.Count; i++)
        {
            subItemGOCacheList[i].SetActive(false);
        }

        // Sorts the item's own list in place by ascending Cfg.Sort, so the item's SubItemList
        // keeps this order afterwards.
        baseItem.SubItemList.Sort(
            (ActivityDailyChargeTypeSubItem obj1, ActivityDailyChargeTypeSubItem obj2) =>
            {
                return SortUtil.CompareAscending(obj1.Cfg.Sort, obj2.Cfg.Sort);
            }
        );

        //逐个进行添加
        for (int i = 0; i < baseItem.SubItemList.Count; i++)
        {
            // Index i ties each sub-item to cached row i. With five cached rows and three
            // sub-items, rows 0 to 2 are reused and shown, and rows 3 and 4 stay hidden.
            UpdateAnItem(i, baseItem.SubItemList[i]);
        }

        // Lays the grid out again once the set of visible rows is final.
        containerGrid.GetComponent<UIGrid>().Reposition();
    }

    private void UpdateAnItem(int index, ActivityDailyChargeTypeSubItem subItem)
    {
        GameObject go = null;
        ActivityDailyChargeTypeSubItemComponent script = null;

        // A new row is created only when the list outgrows the cache. It is appended, so its cache
        // position equals index.
        if (index >= subItemGOCacheList.Count)
        {
            GameObject prefab = UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/Activity/Part_DailyChargeItem.prefab", ViewID.ActivityMain);
            go = GameUtil.AddChild(containerGrid, prefab);
            //存起来
            subItemGOCacheList.Add(go);
        }
        else
        {
            go = subItemGOCacheList[index];
        }
        //显示并赋值UI元素
        go.SetActive(true);

        script = go.ReuseOrAdd<ActivityDailyChargeTypeSubItemComponent>();

        // Passes the activity's CfgId so the row can read the charge count and any reward override
        // for this activity.
        script.UpdateView(baseItem.CfgId, subItem);
    }

}
