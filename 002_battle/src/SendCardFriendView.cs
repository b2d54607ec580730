/*
 * Shows a popup that lists friends for a month-card gift. show passes the friend list as view
 * data, and InitData casts it back and builds one row per friend. Each row reuses the grid child
 * named item_<index>, or loads the row prefab when that child is missing. Rows past the end of the
 * list are hidden, not destroyed, so a later, longer list reuses them. The grid is then laid out
 * again and the scroll view reset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;
using FriendService;

/// <summary>
/// 一键赠送月卡页面(活动期间可用)
/// </summary>
public class SendCardFriendView : UIBaseView
{
    UIGrid                      m_Grid;
    UIScrollView                m_ScrollView;
    GameObject                  m_CloseBtn;
    /// <summary>
    /// viewEvent can run twice, once from the show callback and once at once if the manager already
    /// holds the view.
    /// </summary>
    public static void show(Action<SendCardFriendView> viewEvent, List<FriendInfo> friends)
    {
        ViewData viewData = new ViewData();
        viewData.data = friends;
        UIManager.Instance.ShowView<SendCardFriendView>(ViewID.UI_GiveMonthCard,viewData, baseView =>
        {
            viewEvent(baseView as SendCardFriendView);
        });

        SendCardFriendView view = uiManager.GetView(ViewID.UI_GiveMonthCard) as SendCardFriendView;
        if (view != null)
        {
            viewEvent(view);
        }
    }
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        GameObject offset = gameObject.FindCom("offset");

        m_Grid = offset.FindThenScript<UIGrid>("Scroll View/Grid");
        m_ScrollView = offset.FindThenScript<UIScrollView>("Scroll View");
        m_CloseBtn = offset.FindCom("Btn_Close");

        UIEventListener.Get(m_CloseBtn).onClick = delegate {
            uiManager.CloseView(ID);  
        };
    }

    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);

        // The cast requires the data to be a List<FriendInfo>; any other type throws
        // InvalidCastException.
        List<FriendInfo> friends = (List<FriendInfo>)viewData.data;
        UpdateFriendList(friends);
    }

    void UpdateFriendList(List<FriendInfo> friends)
    {
        // Rows are found by name, so index i always maps to the same child across refreshes.
        string itemPrefabPath = "Assets/UIPrefab/MainCity/Activity/Part_GiveMonthCardItem.prefab";
        for (int index = 0; index < friends.Count; ++index)
        {
            string itemName = "item_" + index;
            GameObject itemGo = m_Grid.gameObject.FindCom(itemName);
            if (null == itemGo)
            {
                itemGo = AssetManager.Instance.LoadRes(itemPrefabPath, typeof(GameObject)) as GameObject;
                itemGo.name = itemName;
                UIUtility.AddChildToTarget(m_Grid.gameObject, itemGo);
            }

            itemGo.SetActive(true);
            SendCardFriendPartItem item = itemGo.ReuseOrAdd<SendCardFriendPartItem>();
            // BindElement runs on every refresh, before ShowItem fills the row with
            // friends[index].
            item.BindElement();
            item.ShowItem(friends[index]);
        }

        //隐藏多余的格子
        int childCnt = m_Grid.transform.childCount;
        // With 3 friends and 5 children named item_0 to item_4, this hides item_3 and item_4; an
        // index with no matching child is skipped by the null check.
        for (int index = friends.Count; index <= childCnt; ++index)
        {
            string itemName = "item_" + index;
            GameObject itemGo =  m_Grid.gameObject.FindCom(itemName);
            if (null != itemGo)
            {
                itemGo.SetActive(false);
            }
        }

        // The grid is repositioned after every row has been shown or hidden, and then the scroll
        // view position is reset.
        m_Grid.repositionNow = true;
        m_ScrollView.ResetPosition();
    }
}
