/*
 * Popup that shows the fight-up channel entries in a grid, with each row built from a pooled
 * FightUpChannelPart prefab. BindElements finds the widgets by path. InitReactiveEvents turns the
 * close button into a stream and creates the item stream, and ClearReactiveEvents closes both.
 * UpdateDataAndUI fills the grid from the logic's LastWayUpArg, not from its own argument, and
 * each row's callback reports its data and index through OnFightUpChannelPartChannelItem.
 */
using GameFramework;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FP;
using FRP;

public sealed class UIFightUpMethodView : BaseView<UIFightUpMethodView, IUIFightUpMethodView, IFightUpData>, ICloseableView, IUIFightUpMethodView
{
    #region IUIFightUpMethodView

    public IEventStream<object> OnHide
    {
        get { return _HideEvt; }
    }

    #endregion

    #region IUIFightUpMethodView

    public IEventStream<UIButton> OnCloseBtnClick
    {
        get { return CloseBtnEvt; }
    }

    /// <summary>
    /// Fires a pair of the clicked row's data and its index in the grid.
    /// </summary>
    public IEventStream<FP.Tuple<IFightUpChannelPartData, int>> OnFightUpChannelPartChannelItem
    {
        get { return FightUpChannelPartChannelItemEvt; }
    }



    #endregion

    #region const string

    //标题
    const string winTitleStr = "offset/Background/Title/Label";

    //关闭按钮
    const string CloseBtnStr = "offset/CloseBtn";

    /// <summary>
    /// Paths under the view root; they must match the prefab hierarchy for BindElements to find the
    /// scroll view and grid.
    /// </summary>
    const string ChannelScrollViewStr = "offset/Scroll View";
    const string ChannelGridStr = "offset/Scroll View/Channel";

    #endregion

    #region UI Elements

    UILabel winTitle;

    UIButton CloseBtn;

    UIScrollView ChannelScrollView;
    UIGrid ChannelGrid;

    #endregion

    #region Reative Events

    EventStreamPower<UIButton> CloseBtnEvt;

    EventStreamPower<FP.Tuple<IFightUpChannelPartData, int>> FightUpChannelPartChannelItemEvt;

    #endregion


    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetTipsProperty();
    }

    protected override void UpdateDataAndUI(IFightUpData data)
    {
        // A null set leaves the grid as it was and skips the scroll setting.
        var dataset = FightUpDataMgr.UIFightUpMethodViewLogic.LastWayUpArg;
        if (dataset == null)
        {
            return;
        }
        var dataCnt = dataset.Count;
        BindChannelGrid(dataset, dataCnt);

        // Scrolling is on only for more than three entries: 3 leaves it off, 4 turns it on.
        ChannelScrollView.enabled = dataCnt > 3;
    }

    public static void InitViewID()
    {
        ViewID = ViewID.FightUpMethod;
    }

    protected override void BindElements()
    {
        var go = gameObject;
        winTitle = go.FindThenScript<UILabel>(winTitleStr);
        CloseBtn = go.FindThenScript<UIButton>(CloseBtnStr);
        ChannelScrollView = go.FindThenScript<UIScrollView>(ChannelScrollViewStr);
        ChannelGrid = go.FindThenScript<UIGrid>(ChannelGridStr);
    }

    protected override void ClearReactiveEvents()
    {
        // Each stream is replaced by the value CloseOnceNull returns, and InitReactiveEvents
        // creates new ones when the events are set up again.
        CloseBtnEvt = CloseBtnEvt.CloseOnceNull();
        FightUpChannelPartChannelItemEvt = FightUpChannelPartChannelItemEvt.CloseOnceNull();
        dip = null;
    }

    protected override void InitReactiveEvents()
    {
        // Uses CloseBtn, so BindElements must have run first.
        CloseBtnEvt = CloseBtn.GetClickEvt();
        FightUpChannelPartChannelItemEvt = EventStream.Create<FP.Tuple<IFightUpChannelPartData, int>>();
        dip = CloseBtnEvt.AdhereStream();
    }

    void FightUpChannelPartChannelItemClick(IFightUpChannelPartData partData, int index)
    {
        // Carries both values in one tuple so a subscriber gets the row data and its position
        // together.
        FightUpChannelPartChannelItemEvt.FireNonNull(FP.Tuple.Create(partData, index));
    }

    private void BindChannelGrid(IEnumerable<IFightUpChannelPartData> dataset, int dataCnt)
    {
        ChannelGrid.UpdateContainer<IFightUpChannelPartData, FightUpChannelPart>(dataset, dataCnt, UIPoolManager.Instance.GetUIPrefab(FightUpChannelPart.GetPrefab(), ViewID), (partData, part, index) =>
        {
            part.UpdateDataAndUI(partData, index);
            // The callback is set on every bind, so a reused part reports the data and index of
            // its current row.
            part.ChannelItemCallback = () =>
            {
                FightUpChannelPartChannelItemClick(partData, index);
            };
        }, true);
    }



    /// <summary>
    /// Explicit interface member that forwards to the inherited OnClose.
    /// </summary>
    IEventStream<object> ICloseableView.OnClose
    {
        get { return OnClose; }
    }
}
