/*
 * Popup showing the tower's friend ranking. It fills a table from the latest ranking response and
 * asks for more pages when a drag ends beyond the list's limits. The drag hook is added in
 * LateBindElements and removed in OnDestroy. After each drag, OnScrollViewDragFinished checks the
 * scroll bounds and fires the next page index on RequestFriend. Each update rebuilds the rows from
 * the whole message list through BattleTowerFriendItem.
 */
using BattleTower;
using FRP;
using UnityEngine;

public sealed class UIBattleTowerFriendView: BaseView<UIBattleTowerFriendView, IUIBattleTowerFriendView, IBattleTowerData>, ICloseableView, IUIBattleTowerFriendView
{
    
    private const string backBtnStr = "BackBtn";
    
    private const string labelCountStr = "Label1";
    
    private const string scrollViewStr = "ScrollView";
    
    private const string _ScrollView_PART_BT_FriendStr = "ScrollView/PART_BT_Friend";
    
    private const string FriendTableStr = "ScrollView/Tabel";

    /// <summary>
    /// Carries the page index to request next. It is created and closed with the view's late
    /// reactive events.
    /// </summary>
    private EventStreamPower<int> reqNextPageFriend;
    
    private UIButton backBtn;
    
    private UILabel labelCount;
    
    private UIScrollView scrollView;
    
    private GameObject _ScrollView_PART_BT_Friend;
    
    private UITable FriendTable;
    private EventStreamPower<UIButton> backBtnEvt;

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void LateBindElements()
    {
        base.LateBindElements();
        scrollView.onDragFinished += OnScrollViewDragFinished;
    }

    protected override void AfterShowView()
    {
        base.AfterShowView();
        // keepWithinPanel is switched off only while the table repositions and the scroll resets,
        // then restored to its earlier value.
        var keepWithinPanel = FriendTable.keepWithinPanel;
        FriendTable.keepWithinPanel = false;
        FriendTable.Reposition();
        scrollView.ResetPosition();
        FriendTable.keepWithinPanel = keepWithinPanel;
    }

    protected override void OnDestroy()
    {
        // Unsubscribing before the base teardown stops the scroll view from calling back into a
        // destroyed view.
        scrollView.onDragFinished -= OnScrollViewDragFinished;
        base.OnDestroy();
    }

    protected override void UpdateDataAndUI(IBattleTowerData data)
    {
        var infoMsg = data.GetFriendBattleTowerRankInfoRspMsg_;
        // Until a friend ranking response exists, the table and count label stay as they were.
        if (infoMsg == null)
        {
            return;
        }
        var msgList = infoMsg.RankingRoleInfoMsgList;
        var count = infoMsg.RankingRoleInfoMsgCount;
        
        
        
        // _ScrollView_PART_BT_Friend is the row template. Each message gets a row, updated with
        // this view's ViewID for icon loading.
        FriendTable.UpdateContainer<BattleTowerServer.IRankingRoleInfoMsg, BattleTowerFriendItem>(msgList, count, _ScrollView_PART_BT_Friend, (msg, item) =>
        {
            item.UpdateItem(msg, ViewID);
        });

        // Shows RankingRoleInfoMsgCount, the same count given to the table.
        labelCount.text = (infoMsg.RankingRoleInfoMsgCount).ToString();
    }
    public IEventStream<int> RequestFriend
    {
        get { return reqNextPageFriend; }
    }
    protected override void LateInitReactiveEvents()
    {
        reqNextPageFriend = EventStream<int>.Create();
    }

    protected override void LateClearReactiveEvents()
    {
        reqNextPageFriend = reqNextPageFriend.CloseOnceNull();
    }

    void OnScrollViewDragFinished()
    {
        var f = scrollView.panel.CalculateConstrainOffset(scrollView.bounds.min, scrollView.bounds.max);

        // A negative y offset from the panel's constraint check requests the page after
        // LastFriendRankPageIndex; for example, after page 2 it fires 3.
        if (f.y < 0)
        {
            var data = DataSample;
            var index = data.LastFriendRankPageIndex;
            reqNextPageFriend.Fire(index + 1);
        }
    }

    public static void InitViewID()
    {
        ViewID = ViewID.BattleTowerFriendView;
    }
    protected override void BindElements()
    {
        var gameObject = this.gameObject;
        
        backBtn = gameObject.FindThenScript<UIButton>(backBtnStr);
        
        labelCount = gameObject.FindThenScript<UILabel>(labelCountStr);
        
        scrollView = gameObject.FindThenScript<UIScrollView>(scrollViewStr);
        
        _ScrollView_PART_BT_Friend = gameObject.FindCom(_ScrollView_PART_BT_FriendStr);
        
        FriendTable = gameObject.FindThenScript<UITable>(FriendTableStr);
    }

    protected override void ClearReactiveEvents()
    {
        backBtnEvt = backBtnEvt.CloseOnceNull();
        dip = null;
    }
    
    protected override void InitReactiveEvents()
    {
        backBtnEvt = backBtn.GetClickEvt();
        
        dip = backBtnEvt.AdhereStream();
    }
    public IEventStream<UIButton> OnbackBtnClick
    {
        get { return backBtnEvt; }
    }
    IEventStream<object> ICloseableView.OnClose
    {
        get { return OnClose; }
    }
}
