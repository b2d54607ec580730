/*
 * Main friend window made of a page component, the friend list scroll view, an operation area and
 * four tab toggles, with an optional UITweener for entry and exit animation. Handlers are public
 * fields that AddDelegate binds to the NGUI controls. On show it refreshes the current list
 * through UIFriendLogic and fires the page change handlers so the content is drawn. On hide it
 * plays the tween backwards and only then runs the base hide and the cleanup. The current list
 * type lives in FriendDataMgr, not in this view.
 */
using GameFramework;
using System;
using System.Collections.Generic;
using UIEventSystem;
using UnityEngine;

public class UIFriendView : UIBaseView, IViewAnimation
{
    public EventDelegate OnPageChange;
    public EventDelegate OnFriendToggleChange;
    public EventDelegate OnRequestToggleChange;
    public EventDelegate OnBlackToggleChange;
    public EventDelegate OnRecommendToggleChange;
    public Action<GameObject> OnCloseClick;
    public GameObject pageGo;
    public UIFriendList uiFriendList;
    public UIFriendOperation uiFriendOperation;
    public UIToggle friendToggle;
    public UIToggle addToggle;
    public UIToggle blackToggle;
    public UIToggle recommendToggle;
    public UIPage uiPage;
    public eFriendListType lastListType = eFriendListType.Friend;
    public List<FriendService.FriendInfo> currentList;
    private UITweener m_TweenAni;
    private UIWidget m_AnchorWidget;

    public static UIFriendView Show(UIActiveEvent recoryView)
    {
        UIManager.Instance.ShowView<UIFriendView>(ViewID.Friend, recoryView);
        return UIBaseView.uiManager.GetView(ViewID.Friend) as UIFriendView;
    }

    /// <summary>
    /// EventDelegate.Set replaces any callbacks already on each onChange list. The add tab is wired
    /// to OnRequestToggleChange.
    /// </summary>
    public void AddDelegate()
    {
        EventDelegate.Set(this.uiPage.onChange, this.OnPageChange);
        EventDelegate.Set(this.friendToggle.onChange, this.OnFriendToggleChange);
        EventDelegate.Set(this.addToggle.onChange, this.OnRequestToggleChange);
        EventDelegate.Set(this.blackToggle.onChange, this.OnBlackToggleChange);
        EventDelegate.Set(this.recommendToggle.onChange, this.OnRecommendToggleChange);
        UIEventListener.Get(base.transform.Find("backButton").gameObject).onClick = this.OnCloseClick;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.MutexViewList = UIMainView.MainViewDataMgr.Instance.MainSlideMutexViewIds;
    }

    protected override void OnBindViewElements()
    {
        this.pageGo = base.transform.Find("pageComponent").gameObject;
        this.uiPage = new UIPage(this.pageGo, 1, 1);
        this.uiPage.bIsUnrolling = true;

        this.uiFriendList = new UIFriendList();
        this.uiFriendList.InitFriendList(base.transform.Find("Scroll View").gameObject);

        this.uiFriendOperation = new UIFriendOperation();
        this.uiFriendOperation.InitFriendList(base.transform.Find("operationArea").gameObject);

        this.friendToggle = base.transform.Find("tabList/friend").GetComponent<UIToggle>();
        this.addToggle = base.transform.Find("tabList/add").GetComponent<UIToggle>();
        this.blackToggle = base.transform.Find("tabList/black").GetComponent<UIToggle>();
        this.recommendToggle = base.transform.Find("tabList/recommend").GetComponent<UIToggle>();

        m_AnchorWidget = base.transform.Find("backButton").GetComponent<UIWidget>();
        m_TweenAni = transform.GetComponent<UITweener>();
    }

    protected override void OnShowView() 
    {
        base.OnShowView();
        initView(); 
        // While the entry tween runs, the back button's anchors are recomputed every frame; once
        // it finishes, they go back to updating only on enable.
        m_AnchorWidget.updateAnchors = UIRect.AnchorUpdate.OnUpdate;

        this.EnterAnimation(() => 
        { 
            m_AnchorWidget.updateAnchors = UIRect.AnchorUpdate.OnEnable; 
        });
    }

    // 初始化页面
    private void initView()
    {
        UIFriendLogic.instance.UpdateCurrentList();
        // Fires the page's onChange callbacks by hand so that the handler bound in AddDelegate
        // draws the refreshed list.
        EventDelegate.Execute(this.uiPage.onChange);
    }

    // 刷新红点信息
    public void UpdateRedPoint(CONFIG_RedPoint.RedPointMap.RedPointType type, bool value)
    {
        // Only the receive power and add friend red point types map to a toggle. Other types are
        // ignored, and so is a toggle without a HotPoint child.
        UIToggle tog = null;
        switch (type)
        {
            case CONFIG_RedPoint.RedPointMap.RedPointType.FRIEND_WINDOW_RECEIVE_POWER:
                tog = this.friendToggle;
                break;
            case CONFIG_RedPoint.RedPointMap.RedPointType.FRIEND_WINDOW_ADD_FRIEND:
                tog = this.addToggle;
                break;
        }

        if (tog != null)
        {
            Transform redPointTf = tog.transform.Find("HotPoint");
            if (redPointTf != null)
            {
                redPointTf.gameObject.SetActive(value);
            }
        }
    }

    public void OnTabPageChange()
    {
    }

    public eFriendListType currentListType
    {
        get
        {
            return FriendDataMgr.instance.currentListType;
        }
        set
        {
            FriendDataMgr.instance.currentListType = value;
        }
    }

    /// <summary>
    /// The base hide, the search list clear and the operation area hide all wait for the reverse
    /// tween; with no tween they run at once.
    /// </summary>
    protected override void OnHideView(Action callbackAction = null)
    {  
        QuitAnimation(delegate
        {
            base.OnHideView(callbackAction);
            FriendDataMgr.instance.ClearSearchList();
            this.uiFriendOperation.OnHideView();
        });
    }


    /// <summary>
    /// EventDelegate.Set makes onComplete the only onFinished callback, replacing the one left from
    /// the previous play, while a null callback clears the list instead. Without a tween the
    /// callback runs at once.
    /// </summary>
    public void EnterAnimation(EventDelegate.Callback onComplete)
    {
        if (m_TweenAni)
        {
            m_TweenAni.PlayForward();
            if (onComplete != null)
            {
                EventDelegate.Set(m_TweenAni.onFinished, onComplete);
            }
            else
            {
                m_TweenAni.onFinished.Clear();
            }
        }
        else
        {
            onComplete();
        }
    }
    /// <summary>
    /// Works like EnterAnimation, but plays the tween backwards.
    /// </summary>
    public void QuitAnimation(EventDelegate.Callback onComplete)
    {
        if (m_TweenAni)
        {
            m_TweenAni.PlayReverse();
            if (onComplete != null)
            {
                EventDelegate.Set(m_TweenAni.onFinished, onComplete);
            }
            else
            {
                m_TweenAni.onFinished.Clear();
            }
        }
        else
        {
            onComplete();
        }
    }
    public void ResetAnimation()
    {
        if (m_TweenAni)
        {
            m_TweenAni.ResetToBeginning();
        }
        
    }
}
