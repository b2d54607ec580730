/*
 * Popup with one row per chest config entry, each showing its key count. Chest taps become
 * UseLuckReq events for whoever listens on OnUseLuck. LateBindElements builds the rows from pooled
 * prefabs and wires their callbacks, and UpdateDataAndUI refreshes the counts and the tip text
 * once the try-luck response exists. The UseLuck stream is created in LateInitReactiveEvents and
 * closed in LateClearReactiveEvents, and the row callbacks fire into it.
 */
using BattleTower;
using FRP;
using UnityEngine;
using System.Collections.Generic;

public sealed class UIBattleTowerChestView: BaseView<UIBattleTowerChestView, IUIBattleTowerChestView, IBattleTowerData>, ICloseableView, IUIBattleTowerChestView
{
    /// <summary>
    /// A key-use request: which key type to spend and how many keys.
    /// </summary>
    public struct UseLuckReq
    {
        public BattleTowerServer.EKeyType ty;
        public int number;
    }

    
    private const string Path = "Assets/UIPrefab/MainCity/BattleTower/PART_BT_Chest.prefab";

    
    private const string tipBtnStr = "TipBtn";
    
    private const string _ScrollView_TabelStr = "ScrollView/Tabel";
    
    private const string backBtnStr = "FanHui";
    
    private const string BoxTipStr = "BoxTip";

    public IEventStream<UseLuckReq> OnUseLuck
    {
        get { return UseLuckEvt; }
    }

    private EventStreamPower<UseLuckReq> UseLuckEvt = null;

    
    private UIButton tipBtn;
    
    private GameObject _ScrollView_Tabel;
    
    private UIButton backBtn;
    
    private UILabel BoxTip;
    private EventStreamPower<UIButton> tipBtnEvt;
    private EventStreamPower<UIButton> backBtnEvt;
    /// <summary>
    /// Rows are added in LateBindElements and walked on every data refresh to update counts.
    /// </summary>
    private List<BattleTowerChestItem> chestItems = new List<BattleTowerChestItem>();
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void LateInitReactiveEvents()
    {

        UseLuckEvt = EventStream<UseLuckReq>.Create();
    }
    protected override void LateClearReactiveEvents()
    {
        UseLuckEvt = UseLuckEvt.CloseOnceNull();
    }

    protected override void LateBindElements()
    {
        var ls = CONFIG_battleTower.BattleTowerChestCfg.Values().ToList();

        for (int i = 0, imax = ls.Count; i < imax; i++)
        {
            var go = GameFramework.UIPoolManager.Instance.GetUIPrefab(Path, ViewID);

            GameFramework.UIUtility.AddChildToTarget(_ScrollView_Tabel.gameObject, go, false, ViewID.Invaild);
            // A null prefab skips the row, but the parenting call above has already run with it.
            if (go == null) { continue; }
            var item = go.ReuseOrAdd<BattleTowerChestItem>();
            if (item == null) { continue; }
            item.UpdateItem(ls[i]);
            chestItems.Add(item);
            // Always asks for exactly one key.
            item.clickChestItem = (type) =>
            {
                UseLuckReq arg;
                arg.number = 1;
                arg.ty = type;

                UseLuckEvt.FireNonNull(arg);
            };
            item.clickBoxOnTop = (type) =>
            {
                // The closure can outlive the view; Unity's overloaded == makes a destroyed view
                // compare equal to null.
                if (this == null) { return; }
                var data = DataSample;
                if (data == null) { return; }

                var count = data.LuckKeyNumber(type);

                UseLuckReq arg;
                // Spends every held key up to MaxUseKey. With 7 keys and a cap of 5, 5 are
                // requested; with 3 keys, 3; with 0 keys, 0.
                arg.number = count <= data.MaxUseKey ? count : data.MaxUseKey;
                arg.ty = type;
                UseLuckEvt.FireNonNull(arg);
            };
        }
    }

    protected override void UpdateDataAndUI(IBattleTowerData data)
    {
        // A hidden view skips the refresh, so counts only update while it is visible.
        if (!this.IsVisible()) { return; }

        // Counts stay as they are until the try-luck view response has arrived.
        if (data == null || data.OpenTryLuckViewRspMsg_ == null) { return; }
        for (int i = 0, imax = chestItems.Count; i < imax; i++)
        {
            var item = chestItems[i];
            if (item == null) { continue; }
            item.SetCount(data);
        }
        var tipStr = data.BoxTipCfg;
        // A null tip leaves the previous label text.
        if (tipStr != null)
        {
            BoxTip.text = tipStr;
        }
    }

    public static void InitViewID()
    {
        ViewID = ViewID.BattleTowerChestView;
    }
    public IEventStream<object> OnHide
    {
        get { return this._HideEvt; }
    }
    protected override void BindElements()
    {
        var gameObject = this.gameObject;
        
        tipBtn = gameObject.FindThenScript<UIButton>(tipBtnStr);
        
        _ScrollView_Tabel = gameObject.FindCom(_ScrollView_TabelStr);
        
        backBtn = gameObject.FindThenScript<UIButton>(backBtnStr);
        
        BoxTip = gameObject.FindThenScript<UILabel>(BoxTipStr);
    }

    protected override void ClearReactiveEvents()
    {
        tipBtnEvt = tipBtnEvt.CloseOnceNull();
        
        backBtnEvt = backBtnEvt.CloseOnceNull();
        dip = null;
    }
    
    protected override void InitReactiveEvents()
    {
        var gameObject = this.gameObject;
        
        tipBtnEvt = tipBtn.GetClickEvt();
        
        backBtnEvt = backBtn.GetClickEvt();
        
        // Only the back button stream is attached to dip; the tip stream is exposed only through
        // OntipBtnClick.
        dip = backBtnEvt.AdhereStream();
    }
    public IEventStream<UIButton> OntipBtnClick
    {
        get { return tipBtnEvt; }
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
