/*
 * Shows the final-reward popup for the newcomer activity and fills it with a tips label holding
 * the reward description and a grid of reward items ordered around the current progress
 * percentage. ShowView opens the view through the UI manager and returns the instance. Opening
 * runs InitData, which hands the filling to FrshActFinalRewardLogic. BindAllRewardList reuses
 * existing grid children before pulling new items from the UI pool. Any leftover children are
 * hidden, so repeated binds do not keep adding items.
 */
using UnityEngine;
using GameFramework;
using System;
using System.Collections.Generic;

public class FrshActFinalRewardView : UIBaseView
{
    /// <summary>
    /// Prefab name for reward items, taken from PartFrshFinalRewardItem and passed to the UI pool
    /// whenever the grid needs more children.
    /// </summary>
    string rewardItem;
    GameObject closeBtn;
    UIScrollView tipsScrollView;
    UIScrollView rewardScrollView;
    UIGrid rewardGrid;
    UILabel lblTips;
    public FrshActFinalRewardView()
    {
	}
	public static FrshActFinalRewardView ShowView()
	{
        uiManager.ShowView<FrshActFinalRewardView>(ViewID.FrshActFinalReward, null, null);
        // The view is fetched by its ID after showing. The as cast yields null if the view
        // registered under this ID is of another type.
        return uiManager.GetView(ViewID.FrshActFinalReward) as FrshActFinalRewardView;
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        tipsScrollView = transform.Find("offset/Scroll ViewTop").GetComponent<UIScrollView>();
        lblTips = transform.Find("offset/Scroll ViewTop/FinalLabel").GetComponent<UILabel>();
        rewardScrollView = transform.Find("offset/Scroll ViewBottem").GetComponent<UIScrollView>();
        rewardGrid = transform.Find("offset/Scroll ViewBottem/Grid").GetComponent<UIGrid>();
        rewardItem= PartFrshFinalRewardItem.GetIconPrefab();
        closeBtn = transform.Find("offset/Btn_Close").gameObject;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    /// <summary>
    /// 绑定所有最终奖励
    /// </summary>
    public void BindAllRewardList(FrshActDataMgr.FrshActFinalReward currentReward)
    {
        List<FrshActFinalRewardCfg> cfgList = ICfgHelper<FrshActFinalRewardCfgHelper, FrshActFinalRewardCfg>.instance.GetAllCfg();
        var progress = currentReward.fCurProgressPercent;
        // Tiers above the current progress come first and tiers already below it go last, each
        // group in ascending id. A tier exactly at the progress value compares by id alone.
        // Example: with progress 50 and ids 1, 2, 3 at 30, 60, 80, the order is 2, 3, 1.
        cfgList.Sort((x, y) =>
        {
            if(x.progress<progress && y.progress< progress)
            {
                return x.id.CompareTo(y.id);
            }
            if (x.progress > progress && y.progress > progress)
            {
                return x.id.CompareTo(y.id);
            }
            if (x.progress < progress && y.progress > progress)
            {
                return 1;
            }
            if (x.progress > progress && y.progress < progress)
            {
                return -1;
            }
            return x.id.CompareTo(y.id);
        });
        List<Transform> currentItems=rewardGrid.GetChildList();
        int index = 0;
        foreach(var cfg in cfgList)
        {
            PartFrshFinalRewardItem item;
            // Existing grid children are reused by position. If a slot is null or destroyed, or
            // the configs outnumber the current children, a new item is taken from the pool and
            // parented under the grid.
            if (currentItems.Count > index)
            {
                var temp = currentItems[index];
                if (temp != null)
                {
                    item = temp.GetComponent<PartFrshFinalRewardItem>();
                    item.gameObject.SetActive(true);
                }
                else
                {
                    item = UIPoolManager.Instance.GetUIPrefab(rewardItem, ViewID.FrshActFinalReward).AddComponent<PartFrshFinalRewardItem>();
                    UIUtility.AddChildToTarget(rewardGrid.gameObject, item.gameObject, false);
                }
            }
            else
            {
                item = UIPoolManager.Instance.GetUIPrefab(rewardItem, ViewID.FrshActFinalReward).AddComponent<PartFrshFinalRewardItem>();
                UIUtility.AddChildToTarget(rewardGrid.gameObject, item.gameObject, false);
            }
            item.SetData(cfg, currentReward);
            index++;
        }
        // Children beyond the number of configs stay in the grid but are hidden, so a later bind
        // with more configs can reuse them.
        if (index <= currentItems.Count)
        {
            for (int i = index; i < currentItems.Count; i++)
            {
                var temp = currentItems[i].gameObject;
                temp.SetActive(false);
            }
        }
        // The grid layout is redone after the activation changes, and the scroll view is snapped
        // back to its start.
        rewardGrid.Reposition();
        rewardScrollView.ResetPosition();
    }

    /// <summary>
    /// 绑定文字记述
    /// </summary>
    public void BindTips(FrshActDataMgr.FrshActFinalReward currentReward)
    {
        lblTips.text = currentReward.desc;
    }
    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);
        // Filling the view is left to the logic singleton, which runs each time the view is
        // initialised with data.
        FrshActFinalRewardLogic.GetInstance().InitView();
    }

    public void CloseBtnClick(Action action)
    {
        // Replaces the close button's click handler with the given action.
        closeBtn.GetComponent<UIButton>().SetClickEvent(action);
    }
}
