//FileName:		UIFriendLogic.cs
//CreateDate:	2014/7/3
//Purpose:		好友系统View的控制器

using System.Collections.Generic;
using UnityEngine;
using System;
using GameFramework;

public class UIFriendLogic
{
    /// <summary>
    /// Created lazily on first access to instance.
    /// </summary>
    private static UIFriendLogic m_Instance;

    private UIFriendView view = null;

    public static UIFriendLogic instance
    {
        get
        {
            if (m_Instance == null)
                m_Instance = new UIFriendLogic();
            return m_Instance;
        }
    }

    #region Show Hide

    public static void Show()
    {
        // When a Lua implementation is registered under this class and method name, it runs
        // instead and the C# body is skipped; the other public methods here follow the same
        // pattern.
        if (CSharpFunctionToLua.Check("UIFriendLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIFriendLogic", "Show");
            return;
        }

        // Stops, showing a tip, if the friend feature is not open for the player yet.
        if (!OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.FRIEND, true))
        {
            return;
        }

        if (!instance.IsShow)
        {
            // Only asks the server for all friend lists; this method does not open the view,
            // InitShow does.
            NetMsg_Friend.sendFriendMsg(FriendService.EFriendRequestType.ALL_LIST);
        }
    }

    public void InitShow()
    {
        if (CSharpFunctionToLua.Check("UIFriendLogic", "InitShow"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIFriendLogic", "InitShow");
            return;
        }
        if (!IsShow)
        {
            // Recovery is passed to Show as a callback and is also called right away with the
            // returned view, so setup and red-point registration run now.
            view = UIFriendView.Show(Recovery);
            Recovery(view);
        }
    }

    private void Recovery(View view)
    {
        // The as cast gives null if the view is not a UIFriendView.
        this.view = view as UIFriendView;
        InitView();
        //初始化红点注册信息
        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.FRIEND_WINDOW_ADD_FRIEND, view, SetRedPointState);
        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.FRIEND_WINDOW_RECEIVE_POWER, view, SetRedPointState);
    }
    #endregion

    private void InitView()
    {
        // Wires the view's events. Each tab toggle records the previous list type before
        // switching, and switches only when the toggle turns on, not when it turns off.
        view.OnCloseClick = (GameObject go) =>
        {
            Hide();
        };
        view.OnPageChange = new EventDelegate(() =>
        {
            // A page change rebuilds curPageList from the current list and page before the tab and
            // list are redrawn, because UIFriendList reads curPageList.
            FriendDataMgr.instance.curPageList = FriendDataMgr.instance.GetPageList(view.currentList, view.uiPage.curPage);
            view.OnTabPageChange();
            view.uiFriendList.UpdateList(FriendDataMgr.instance.curPageList);
        });
        view.OnFriendToggleChange = new EventDelegate(() =>
        {
            view.lastListType = view.currentListType;
            if (view.friendToggle.value)
            {
                view.currentListType = eFriendListType.Friend;
            }
        });
        view.OnRequestToggleChange = new EventDelegate(() =>
        {
            view.lastListType = view.currentListType;
            if (view.addToggle.value)
            {
                view.currentListType = eFriendListType.Request;
            }
        });
        view.OnBlackToggleChange = new EventDelegate(() =>
        {
            view.lastListType = view.currentListType;
            if (view.blackToggle.value)
            {
                view.currentListType = eFriendListType.Black;
            }
        });
        view.OnRecommendToggleChange = new EventDelegate(() =>
        {
            view.lastListType = view.currentListType;
            if (view.recommendToggle.value)
            {
                view.currentListType = eFriendListType.Recommend;
            }
        });

        view.AddDelegate();

        // Matching the last type to the current one makes the first UpdatePage keep its page. The
        // friend toggle is then forced on so the window starts on the friend tab.
        view.lastListType = view.currentListType;
        if (!view.friendToggle.value)
        {
            view.friendToggle.value = true;
        }
    }

    /// <summary>
    /// 刷新列表
    /// </summary>
    public void UpdateCurrentList()
    {
        if (CSharpFunctionToLua.Check("UIFriendLogic", "UpdateCurrentList"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIFriendLogic", "UpdateCurrentList");
            return;
        }
        // Does nothing while the window is closed.
        if (!IsShow)
        {
            return;
        }
        switch (view.currentListType)
        {
            case eFriendListType.Friend:
                SetCurrentListData(FriendDataMgr.instance.friendList);
                break;
            case eFriendListType.Request:
                SetCurrentListData(FriendDataMgr.instance.requestList);
                break;
            // Search and Recommend both show FriendDataMgr.instance.searchList.
            case eFriendListType.Search:
                SetCurrentListData(FriendDataMgr.instance.searchList);
                break;
            case eFriendListType.Black:
                SetCurrentListData(FriendDataMgr.instance.blackList);
                break;
            case eFriendListType.Recommend:
                SetCurrentListData(FriendDataMgr.instance.searchList);
                break;
        }
        // The operation panel is refreshed after the list data, since ListChange reads the counts.
        view.uiFriendOperation.ListChange();
    }

    private void SetCurrentListData(List<FriendService.FriendInfo> list)
    {
        view.currentList = list;
        UpdatePage();
    }

    private void UpdatePage()
    {
        // Pages hold 10 entries. With 10 or fewer the pager is hidden and locked to page 1; with
        // 25 the range is 1 to Ceil(2.5) = 3.
        if (view.currentList.Count <= 10)
        {
            view.pageGo.SetActive(false);
            view.uiPage.SetPageRange(1, 1);
            view.uiPage.curPage = view.uiPage.minPage;
        }
        else
        {
            view.pageGo.SetActive(true);
            view.uiPage.SetPageRange(1, (int)Mathf.Ceil(view.currentList.Count / 10f));
            // When the tab hasn't changed, the page stays where it is; switching tabs returns to
            // the first page.
            if (view.lastListType == view.currentListType)
            {
                view.uiPage.curPage = view.uiPage.curPage;
            }
            else
            {
                view.uiPage.curPage = view.uiPage.minPage;
            }
        }
    }

    /// <summary>
    /// 是否显示
    /// </summary>
    public bool IsShow
    {
        get
        {
            if (CSharpFunctionToLua.Check("UIFriendLogic", "GetIsShow"))
            {
                object ret = CSharpFunctionToLua.CallLuaFunction("UIFriendLogic", "GetIsShow");
                bool value = (bool)CSharpFunctionToLua.ConvertReturnValue(ret, "bool");
                return value;
            }
            else
            {
                // Without Lua, the window counts as shown only when a view exists and reports
                // IsOnShowing.
                return view != null && view.IsOnShowing;
            }
        }
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide(Action action = null)
    {
        if (CSharpFunctionToLua.Check("UIFriendLogic", "Hide"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIFriendLogic", "Hide", action);
            return;
        }
        // The optional action is passed to CloseView together with the view.
        UIManager.Instance.CloseView(view,action);
    }

    private void SetRedPointState(InterLayer.RedPointNode node)
    {
        // Forwards the node's type and its "default" visibility to the view's red-point display.
        view.UpdateRedPoint(node.GetNodeType(), node.IsShow("default"));
    }

    /// <summary>
    /// 判断玩家ID是否是玩家的好友
    /// </summary>
    /// <param name="userId"></param>
    /// <returns></returns>
    public static bool IsMyFriend(string userId)
    {
        if (CSharpFunctionToLua.Check("UIFriendLogic", "IsMyFriend"))
        {
            object ret = CSharpFunctionToLua.CallLuaFunction("UIFriendLogic", "IsMyFriend", userId);
            return (bool)CSharpFunctionToLua.ConvertReturnValue(ret, "bool");
        }
        // Linear scan of the friend list comparing userId with Equals; it returns false when the
        // list is empty.
        var friends = FriendDataMgr.instance.friendList;
        for (var i = 0; i < friends.Count; i++)
        {
            FriendService.FriendInfo info = friends[i];
            if (info.userId.Equals(userId))
            {
                return true;
            }
        }
        return false;
    }

}
