/*
 * Shows the arena history-rank reward screen: the player's best rank, a scrollable list of rewards
 * already totalled, and one row per history-reward stage. OnBindViewElements builds the stage rows
 * once from ArenaHistoryRewardCfg and keys them by StageId. UpdateView later pushes a server
 * response into the rank label, the totals list and those rows. The gained-total icons are pooled
 * in gainedCache and reused by position across updates. Whenever the view is shown, or UpdateView
 * is asked to reset, the stage scroll moves so a chosen ungained stage sits near the right edge of
 * the view.
 */
using System;
using GameFramework;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class ArenaRankRewardView : UIBaseView
{
    private UIButton m_BtnBack;
    private GameObject stageRewardScrollGO;
    private UILabel m_LabelRank;
    private UIScrollView m_ScrollGained;
    private UIGrid m_GainedGrid;
    private UIGrid m_GridRewardStage;
    /// <summary>
    /// Prefab instantiated once per stage config row, fetched through UIPoolManager under this
    /// view's ID.
    /// </summary>
    private string m_ItemGOPath = "Assets/UIPrefab/MainCity/Arena/Part_ArenaReward.prefab";
    private List<PartItemIcon> gainedCache = new List<PartItemIcon>();
    /// <summary>
    /// Stage rows keyed by StageId; filled once in InitStageRewardPanel and read later by
    /// UpdateStageReward and GetScrollTargetPos.
    /// </summary>
    private Dictionary<int,ArenaRankRewardItem> stageItemDict = new Dictionary<int, ArenaRankRewardItem>();

    /// <summary>
    /// Calls initViewFunc from the ShowView callback when a view comes back, then again on the view
    /// that GetView finds, so the initializer can run more than once and must tolerate that; the
    /// returned view comes from GetView and can be null.
    /// </summary>
    public static ArenaRankRewardView Show(Action<ArenaRankRewardView> initViewFunc)
    {
        UIManager.Instance.ShowView<ArenaRankRewardView>(ViewID.ArenaHistoryRankReward, activeView =>
        {
            if (activeView)
            {
                initViewFunc((activeView as ArenaRankRewardView));
            }
        });
        var view = uiManager.GetView(ViewID.ArenaHistoryRankReward) as ArenaRankRewardView;
        if (view)
        {
            initViewFunc(view);
        }
        return view;
    }

    private void InitStageRewardPanel()
    {
        var list = ICfgHelper<ArenaHistoryRewardCfgHelper, ArenaHistoryRewardCfg>.instance.GetAllCfg();
        foreach (var each in list)
        {
            var go = UIUtility.AddChildToTarget(m_GridRewardStage.gameObject, UIPoolManager.Instance.GetUIPrefab(m_ItemGOPath, ViewID.ArenaHistoryRankReward));
            var item = go.AddComponent<ArenaRankRewardItem>();
            item.InitData(each);
            // Dictionary.Add throws if two config rows produce the same StageId.
            stageItemDict.Add(item.StageId, item);
        }
        m_GridRewardStage.Reposition();
    }

    /// <summary>
    /// Custom grid order: gained stages come before ungained ones, and within each group the
    /// SortUtil.CompareAscending result on StageId is negated, reversing its order.
    /// </summary>
    private int StageItemGridSord(Transform a, Transform b)
    {
        ArenaRankRewardItem itemA = a.GetComponent<ArenaRankRewardItem>();
        ArenaRankRewardItem itemB = b.GetComponent<ArenaRankRewardItem>();
        if (itemA.Gained && !itemB.Gained)
        {
            return -1;
        }

        if (!itemA.Gained && itemB.Gained)
        {
            return 1;
        }

        return -SortUtil.CompareAscending(itemA.StageId, itemB.StageId);
    }

    public void UpdateView(int arenaMaxPlace, ArenaService.ArenaHistoryResponse historyReward, bool resetScroll = false)
    {
        UpdateRank(arenaMaxPlace);
        UpdateRewardSumList(historyReward.rewardSum);
        UpdateStageReward(historyReward.rewardView);

        if (resetScroll)
        {
            ResetScrollViewPosition();
        }
    }

    private void UpdateRank(int arenaMaxPlace)
    {
        m_LabelRank.text = arenaMaxPlace.ToString();
    }

    private void UpdateRewardSumList(List<ArenaService.ArenaHistoryRewardSum> rewardSumList)
    {
        // The entry at position i fills cached icon i, and GetPartItemFromCache creates that icon
        // the first time the position is needed.
        var dataSouce = rewardSumList;
        if (dataSouce.Count > 0)
        {
            foreach (var each in dataSouce)
            {
                var item = GetPartItemFromCache(dataSouce.IndexOf(each));
                item.bPressShowTip = true;
                item.SetData(each.itemId, each.num);
            }
        }
        
        // Repositions after the icons change, then snaps the gained-reward scroll back to its
        // start.
        m_GainedGrid.Reposition();
        m_ScrollGained.ResetPosition();
    }

    private void UpdateStageReward(List<ArenaService.ArenaHisRewardView> hisRewardView)
    {
        foreach (var each in hisRewardView)
        {
            // Response entries whose rewardId has no configured stage row are ignored.
            if (stageItemDict.ContainsKey(each.rewardId))
            {
                stageItemDict[each.rewardId].UpdateItem(each.gainReward);
            }
        }
        m_GridRewardStage.Reposition();
    }

    /// <summary>
    /// Moves the stage scroll by the difference between the target position and its current local
    /// position, then RestrictWithinBounds clamps it so the content is not left past its edges.
    /// </summary>
    private void ResetScrollViewPosition()
    {
        var targetPos = GetScrollTargetPos();
        var realViewScroll = stageRewardScrollGO.GetComponent<UIScrollView>();
        realViewScroll.MoveRelative(targetPos - stageRewardScrollGO.transform.localPosition);
        realViewScroll.RestrictWithinBounds(true);
    }

    /// <summary>
    /// Starts with the first enumerated row and switches to any ungained row with a higher StageId.
    /// Example: rows enumerated as stages 1, 2, 3 with 3 gained go 1 to 2, skip 3, leaving 2. The
    /// result negates that row's local position and adds ScrollToTailOffset; with no rows it stays
    /// Vector3.zero.
    /// </summary>
    private Vector3 GetScrollTargetPos()
    {
        Vector3 result = Vector3.zero;
        ArenaRankRewardItem target = null;
        foreach (var each in stageItemDict)
        {
            if (target == null)
            {
                target = each.Value;
            }
            else
            {
                if (!each.Value.Gained && each.Value.StageId > target.StageId)
                {
                    target = each.Value;
                }
            }
        }

        if (target != null)
        {
            result = -target.transform.localPosition + ScrollToTailOffset();
        }

        return result;
    }

    /// <summary>
    /// View width minus one cell width pushes the target cell toward the right edge: an 800-wide
    /// view with 200-wide cells gives x = 600, so a row at x = 400 yields a target x of 200.
    /// </summary>
    private Vector3 ScrollToTailOffset()
    {
        var offsetX = stageRewardScrollGO.GetComponent<UIPanel>().GetViewSize().x - m_GridRewardStage.cellWidth;
        return new Vector3(offsetX, 0, 0);
    }

    /// <summary>
    /// Closing behaviour comes entirely from the caller's callback bound to the back button.
    /// </summary>
    public void EvtBtnClose(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(m_BtnBack, callback, true);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetNormalViewProperty();
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        // Re-applies the scroll target each time the view is shown, not only when UpdateView asks
        // for it.
        ResetScrollViewPosition();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        this.stageRewardScrollGO = this.gameObject.FindCom("offset/RewardStage");
        m_BtnBack = this.gameObject.FindCom("offset/ButtonBack").GetComponent<UIButton>();
        m_LabelRank = this.gameObject.FindCom("offset/BG/RankInfo/Rank").GetComponent<UILabel>();
        m_ScrollGained = this.gameObject.FindCom("offset/GainedReward").GetComponent<UIScrollView>();
        m_GainedGrid = this.gameObject.FindCom("offset/GainedReward/grid").GetComponent<UIGrid>();
        m_GridRewardStage = this.gameObject.FindCom("offset/RewardStage/grid").GetComponent<UIGrid>();
        // The sort hook is assigned before InitStageRewardPanel so that its first Reposition can
        // use it.
        m_GridRewardStage.onCustomSort = StageItemGridSord;
        InitStageRewardPanel();
    }

    protected override void OnHideView(Action callbackAction = null)
    {
        base.OnHideView(callbackAction);
    }

    /// <summary>
    /// Passes each cached icon and stage row to Object.Destroy, then empties both collections so no
    /// stale entry is reused.
    /// </summary>
    protected override void ViewWillDestroy()
    {
        base.ViewWillDestroy();
        foreach (var each in gainedCache)
        {
            UnityEngine.Object.Destroy(each);
        }
        gainedCache.Clear();

        foreach (var each in stageItemDict)
        {
            UnityEngine.Object.Destroy(each.Value);
        }
        stageItemDict.Clear();
    }

    private PartItemIcon GetPartItemFromCache(int index)
    {
        if (index >= gainedCache.Count)
        {
            var item = PartItemIcon.GetItemIcon(m_GainedGrid.transform, true, true);
            item.bPressShowTip = false;
            gainedCache.Add(item);
            return item;
        }
        return gainedCache[index];
    }
}
