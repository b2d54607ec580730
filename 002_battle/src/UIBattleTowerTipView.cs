/*
 * A popup that shows the battle tower tip text in a scroll view with a back button. BindElements
 * caches the widgets, InitReactiveEvents turns the button's clicks into an event stream, and
 * ClearReactiveEvents closes that stream. UpdateDataAndUI writes the tip text from the data.
 */
using GameFramework;
using UnityEngine;
using FRP;
using BattleTower;

public sealed class UIBattleTowerTipView : BaseView<UIBattleTowerTipView, IUIBattleTowerTipView, IBattleTowerData>, ICloseableView, IUIBattleTowerTipView
{
    private const string backBtnStr = "offset/Button";
    private const string labelScrollViewStr = "offset/ScrollView";
    private const string labelDescStr = "offset/ScrollView/showLabel";

    private UIButton backBtn;
    private UIScrollView labelScrollView;
    private UILabel labelDesc;

    protected override void UpdateDataAndUI(IBattleTowerData data)
    {
        if (data != null)
        {
            labelDesc.text = data.BattleTowerTip;
            // Returns the scroll view to its start so a long tip is shown from the top.
            labelScrollView.ResetPosition();
        }
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    public static void InitViewID()
    {
        ViewID = ViewID.BattleTowerTipView;
    }

    protected override void BindElements()
    {
        var go = gameObject;
        backBtn = go.FindThenScript<UIButton>(backBtnStr);
        labelScrollView = go.FindThenScript<UIScrollView>(labelScrollViewStr);
        labelDesc = go.FindThenScript<UILabel>(labelDescStr);
    }

    EventStreamPower<UIButton> backBtnEvt;

    protected override void ClearReactiveEvents()
    {
        // Both event fields are reset here and built again in InitReactiveEvents.
        backBtnEvt = backBtnEvt.CloseOnceNull();
        dip = null;
    }

    protected override void InitReactiveEvents()
    {
        var go = gameObject;
        backBtnEvt = backBtn.GetClickEvt();
        dip = backBtnEvt.AdhereStream();
    }

    public IEventStream<UIButton> OnbackBtnClick
    {
        get { return backBtnEvt; }
    }

    /// <summary>
    /// The explicit interface member returns the base OnClose stream.
    /// </summary>
    IEventStream<object> ICloseableView.OnClose
    {
        get { return OnClose; }
    }
}
