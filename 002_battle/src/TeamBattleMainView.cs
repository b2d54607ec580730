/*
 * Renders the team-battle main screen: one boss item per entry of the current page, page tabs,
 * left and right arrows, the total score, and red points on the boss items. Outside logic supplies
 * every button handler and the show and active callbacks, which UI lifecycle overrides call.
 * UpdateView applies a TeamBattleMainViewData in three passes: boss items, then arrows, then tabs.
 * Boss items and tabs are reused by index-based names and hidden when surplus.
 */
using GameFramework;
using InterLayer;
using System;
using System.Collections.Generic;
using UnityEngine;

public class TeamBattleMainView : UIBaseView
{
    #region 预设路径
    const string path = "Assets/UIPrefab/MainCity/Team/Part_OragnizeTeamItem.prefab";
    #endregion

    #region 按钮控件
    private Action<TeamBattleMainView> onShowViewEvent;
    private Action<TeamBattleMainView> onActiveViewEvent;
    private GameObject hideViewBtn;

    //领取奖励界面按钮
    private GameObject exchangeBtn;
    //组队积分兑换规则说明按钮
    private GameObject ruleBtn;
    //总积分统计
    private UILabel totalIntergral;

    //组队boss信息
    private GameObject gridObject;
    private UIGrid gridComponent;

    //左右翻页箭头
    private GameObject leftArrow;
    private GameObject rightArrow;

    //翻页标签
    private GameObject pageItem;
    private GameObject pageGridObject;
    private UIGrid pageGridComponent;
    #endregion

		
		public TeamBattleMainView()
		{
}

		
    public static void show(Action<TeamBattleMainView> viewEvent, Action<TeamBattleMainView> recoverEvent)
    {
      // The directly returned view goes to viewEvent, and the view given to ShowView's callback
      // goes to recoverEvent.
      TeamBattleMainView view =
            UIManager.Instance.ShowView<TeamBattleMainView>(ViewID.UI_TeamBattleMainView, (baseView) =>
            {
              recoverEvent(baseView as TeamBattleMainView);
            });
        viewEvent(view);
    }
    
      // 视图加载类型
    protected override void InitViewProperty()
    {
      base.InitViewProperty();
        SetNormalViewProperty();
    }

    public void SetActiveViewEvent(Action<TeamBattleMainView> action)
    {
      this.onActiveViewEvent = action;
    }

    public void SetShowViewEvent(Action<TeamBattleMainView> action)
    {
      this.onShowViewEvent = action;
    }

    /// <summary>
    /// 注册隐藏窗口按钮事件
    /// </summary>
    /// <param name="action"> 事件功能函数 </param>
    public void SetViewHideEvent(Action<TeamBattleMainView> action)
    {
      UIEventListener.Get(hideViewBtn).onClick = (a) => { action(this); };
    }

    /// <summary>
    /// 注册点击积分兑换界面回调
    /// </summary>
    public void SetClickExchangeEvent(Action action)
    {
      UIEventListener.Get(exchangeBtn).onClick = (a) => { action(); };
    }

    /// <summary>
    /// 注册点击积分兑换规则说明界面回调
    /// </summary>
    public void SetClickRuleEvent(Action action)
    {
      UIEventListener.Get(ruleBtn).onClick = (a) => { action(); };
    }

    /// <summary>
    /// 注册点击左按钮事件
    /// </summary>
    public void SetLeftArrowEvent(Action action)
    {
      UIEventListener.Get(leftArrow).onClick = (a) => { action(); };
    }

    /// <summary>
    /// 注册点击右按钮事件
    /// </summary>
    public void SetRightArrowEvent(Action action)
    {
      UIEventListener.Get(rightArrow).onClick = (a) => { action(); };
    }

    protected override void OnBindViewElements()
    {
      base.OnBindViewElements();
        GameObject offset = gameObject.FindCom("offset");
        hideViewBtn = offset.FindCom("BtnClose");
        exchangeBtn = offset.FindCom("Bottem/BtnExchange");
        ruleBtn = offset.FindCom("Bottem/BtnRule");
        totalIntergral = offset.FindThenScript<UILabel>("Bottem/TotalPoints/num");

        gridObject = offset.FindCom("Grid");
        gridComponent = gridObject.GetComponent<UIGrid>();

        leftArrow = offset.FindCom("PreBtn");
        rightArrow = offset.FindCom("NextBtn");

        pageGridObject = offset.FindCom("Tab");
        pageGridComponent = pageGridObject.GetComponent<UIGrid>();

        pageItem = offset.FindCom("Tab/Tab");
        // "Tab/Tab" is the template that tabs are cloned from, so it is hidden at once and is
        // never a visible tab itself.
        pageItem.SetActive(false);
    }

    //视图打开时调用的函数
    protected override void OnShowView()
    {
      base.OnShowView();
        if (onShowViewEvent != null)
        {
            onShowViewEvent(this);
        }
    }

    //视图激活时调用的函数
    protected override void OnActive()
    {
      base.OnActive();
        if (null != onActiveViewEvent)
        {
          onActiveViewEvent(this);
        }
    }

    public void UpdateRedPoint(string hardId, bool show)
    {
      // Every child is looked up by the index-based item name. Each found item with a
      // TeamBattlePartBossItem receives the same hardId and flag and handles them itself.
      int childCount = gridObject.transform.childCount;
        for (int i =0; i < childCount; i++)
        {
          string itemName = "Part_OragnizeTeamItem_" + i;

            GameObject item = gridObject.FindCom(itemName);
            if (null != item)
            {
              TeamBattlePartBossItem comp = item.GetComponent<TeamBattlePartBossItem>();
                if (null != comp)
                {
                  comp.UpdateRedPoint(hardId, show);
                }
            }
        }
    }

    public void UpdateView(TeamBattleMainViewData data)
    {
      UpdateBossItem(data);
        ShowOtherView(data);
        UpdatePageItem(data);
    }

    private void UpdatePageItem(TeamBattleMainViewData data)
    {
      int childCount = pageGridObject.transform.childCount;

        // Tabs appear only when there is more than one page. With a single page or none, every
        // existing tab is hidden.
        if (data.ShowInfo.Count > 1)
        {
          for (int i = 0; i < data.ShowInfo.Count; i++)
            {
              string itemName = "page_" + i;

                GameObject item = pageGridObject.FindCom(itemName);
                if (null == item)
                {
                  item = GameUtil.AddChild(pageGridObject, pageItem);
                    item.name = itemName;
                }
              item.SetActive(true);

                // Tabs are numbered from 0 but pages from 1, so tab i lights up for page i + 1. On
                // page 2, "page_1" is lit.
                if (i + 1 == data.CurrentPage)
                {
                  item.FindCom("Light").SetActive(true);
                }
                else
                {
                  item.FindCom("Light").SetActive(false);
                }
            }

            // childCount was read before any tabs were added, so tabs created in this call are not
            // part of this hiding pass.
            for (int i = data.ShowInfo.Count; i < childCount; i++)
            {
              string itemName = "page_" + i;
                GameObject item = pageGridObject.FindCom(itemName);
                if (null != item)
                {
                  item.SetActive(false);
                }
            }
        }
        else
        {
          for (int i = 0; i < childCount; i++)
            {
              string itemName = "page_" + i;
                GameObject item = pageGridObject.FindCom(itemName);
                if (null != item)
                {
                  item.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Items are reused by index name. Items past the current page's count are hidden, so a
    /// shorter last page shows only its own items.
    /// </summary>
    private void UpdateBossItem(TeamBattleMainViewData data)
    {
      Dictionary<string, TeamHardInfo> finishedHard = UserTeamBattleDataHolder.Instance.get().FinishedHardMap;
        int index = 0;
        // The index counts entries in the current page's HardAndMonster map, so item names match
        // entry positions in that enumeration.
        foreach (var hardAndMonster in data.HardAndMonster)
        {
          string itemName = "Part_OragnizeTeamItem_" + index;
            GameObject item = gridObject.FindCom(itemName);

            if (null == item)
            {
              item = UIPoolManager.Instance.GetUIPrefab(path, ViewID.UI_TeamBattleMainView);
                UIUtility.AddChildToTarget(gridObject, item, false, ViewID.Invaild);
                item.name = itemName;
            }
            item.SetActive(true);

            TeamBattlePartBossItem comp = item.GetComponent<TeamBattlePartBossItem>();
            if (null == comp)
            {
              comp = item.AddComponent<TeamBattlePartBossItem>();
            }

            TeamHardInfo hardInfo = null;
            // hardInfo stays null for a hard ID that has no finished record, and ShowItem receives
            // that null.
            finishedHard.TryGetValue(hardAndMonster.Key, out hardInfo);
            comp.ShowItem(data, hardAndMonster, hardInfo);
            index++;
        }

        // The index now equals the number of entries shown. For example, with 2 entries and 6
        // children, items _2 to _5 are hidden.
        int childNum = gridObject.transform.childCount;
        for (int i = index; i < childNum; i++)
        {
          GameObject extra = gridObject.FindCom("Part_OragnizeTeamItem_" + i);
            if (null != extra)
            {
              extra.SetActive(false);
            }
        }

      gridComponent.repositionNow = true;

      // The score comes straight from the synced user data, not from the view data passed in.
      totalIntergral.text = UserTeamBattleDataHolder.Instance.get().Score.ToString();
    }

    private void ShowOtherView(TeamBattleMainViewData data)
    {
      rightArrow.SetActive(false);
        leftArrow.SetActive(false);

        // Both arrows are hidden first, then each is shown only when a page exists on its side.
        // With 3 pages on page 2, both show; on page 3, only the left one shows.
        if (data.ShowInfo.Count > 1 && data.CurrentPage > 1)
        {
            leftArrow.SetActive(true);
        }

        if (data.ShowInfo.Count > 1 && data.CurrentPage < data.ShowInfo.Count)
        {
          rightArrow.SetActive(true);
        }
    }
}
