/*
 * Shows the battle-tower strategy list as a popup. It binds a back button, a scroll table and a
 * hidden item template. On each data update it fills the table with one BattleTowerStrategyItem
 * per ranking entry in the strategy list message, and the back button's click stream is exposed
 * and attached to dip.
 */
using FRP;
using GameFramework;
using UnityEngine;

public sealed class UIBattleTowerStrategyView : BaseView<UIBattleTowerStrategyView, IUIBattleTowerStrategyView, BattleTower.IBattleTowerData>, ICloseableView, IUIBattleTowerStrategyView
{
    #region Auto Bind Element

    /// <summary>
    /// Not found in BindElements; it is fetched in LateBindElements from the Tabel object.
    /// </summary>
    private UITable table;
    private UIButton backBtn;
    private GameObject _ScrollView_Tabel;
    private GameObject _ScrollView_Item;
        
    private const string backBtnStr = "Back";
    private const string _ScrollView_TabelStr = "ScrollView/Tabel";
    private const string _ScrollView_ItemStr = "ScrollView/Item";


    private EventStreamPower<UIButton> backBtnEvt;

    #endregion
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.SetPopupViewProperty();
    }

    /// <summary>
    /// The template item is hidden so that only the table's copies show. An empty path reads the
    /// UITable from the Tabel object itself.
    /// </summary>
    protected override void LateBindElements()
    {
        this._ScrollView_Item.SetVisible(false);
        this.table = this._ScrollView_Tabel.FindThenScript<UITable>(string.Empty);
    }

    /// <summary>
    /// Without data or a strategy list message nothing is redrawn, so the table keeps its previous
    /// contents.
    /// </summary>
    protected override void UpdateDataAndUI(BattleTower.IBattleTowerData data)
    {
        if (data == null || data.GetStrategyListRspMsg_ == null)
            return;
        // The item count comes from RankingRoleInfoMsgCount, and each entry is drawn by the item's
        // UpdateItem with this view's ViewID.
        table.UpdateContainer<BattleTowerServer.IRankingRoleInfoMsg, BattleTowerStrategyItem>(data.GetStrategyListRspMsg_.RankingRoleInfoMsgList, data.GetStrategyListRspMsg_.RankingRoleInfoMsgCount,
            this._ScrollView_Item, (info, item) =>
                {
                    item.UpdateItem(info, ViewID);
                }, false);
    }

    #region Auto Generate
    #region BindElements
    public static void InitViewID()
    {
        BaseView<UIBattleTowerStrategyView, IUIBattleTowerStrategyView, BattleTower.IBattleTowerData>.ViewID =
            global::ViewID.BattleTowerStrategyView;
    }
    protected override void BindElements()
    {
        var trans = this.gameObject;

        backBtn = trans.FindThenScript<UIButton>(backBtnStr);
        _ScrollView_Tabel = trans.FindCom(_ScrollView_TabelStr);
        _ScrollView_Item = trans.FindCom(_ScrollView_ItemStr);
    }
    #endregion

    #region Btn Events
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

    #endregion
    #endregion
}
