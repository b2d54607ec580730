/*
 * Popup for buying or renewing a fashion item. It reads RenewData from IFashionData to set the
 * title and confirm label by state. It then fills a grid with one part per pay option and selects
 * the first part after the grid is rebuilt. Selecting a part marks only that part and sends its
 * pay config on BuyRenewBtnClick. Binding finds child widgets by fixed paths, and the button click
 * streams are created and closed with the view's reactive-event lifecycle.
 */
using CONFIG_chineseString;
using CONFIG_fashion;
using FRP;
using GameFramework;
using UnityEngine;


public sealed class UIFashionRenew : BaseView<UIFashionRenew, IUIFashionRenew, IFashionData>, ICloseableView, IUIFashionRenew
{
    /// <summary>
    /// Child path of the optional unlock tip label, which UpdateDataAndUI shows only when a Hair
    /// item is being bought.
    /// </summary>
    const string unlockTipLabelStr = "offset/UnlockTipGO";

    const string titleLabelStr = "offset/Title/Label",
        closeBtnStr = "offset/CloseBtn",
        gridStr = "offset/ScrollView/Grid",
        confirmBtnStr = "offset/Sure",
        ConfirmLabelStr = "offset/Sure/Label",
        cancelBtnStr = "offset/Cancel";

    /// <summary>
    /// Prefab name for grid parts, taken from PartFashionRenew in LateBindElements.
    /// </summary>
    string cell;
    /// <summary>
    /// Currently selected part. It stays null until the first selection and is reset when the view
    /// hides, which allows the automatic first selection.
    /// </summary>
    PartFashionRenew lastPart;

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void LateBindElements()
    {
        base.LateBindElements();
        cell = PartFashionRenew.Prefab;
    }

    protected override void LateInitReactiveEvents()
    {
        base.LateInitReactiveEvents();

        // The purchase-option stream is created here, after the base class sets up its own events,
        // and is exposed as BuyRenewBtnClick.
        buyRenewBtnClick = EventStream.Create<FashionService.PayCfg>();
    }

    /// <summary>
    /// 确保下次进来Unselected
    /// </summary>
    protected override void BeforeHideView()
    {
        base.BeforeHideView();
        // Clears the highlight on the part as well as the reference, because pooled parts may be
        // reused.
        if (lastPart != null)
            lastPart.SetSelect(false);
        lastPart = null;
    }

    protected override void UpdateDataAndUI(IFashionData fashData)
    {
        var res = fashData.RenewData;
        // Only Buy and Renew change the labels; any other state leaves the title and confirm text
        // as they were.
        switch (res.BuyRenewState)
        {
            case BuyRenewEmun.Buy:
                titleLabel.text = ChineseString.GetWithDefault("Fashion_Buy_Title", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("796").Text);
                // Items of type Other get one confirm text and all other types another. Each key
                // falls back to a CodeChinese entry when the string is missing.
                var otherStr = res.GetCurSelectFashion.FashType == FashionService.FashionType.Other ?
                    ChineseString.GetWithDefault("Fashion_BuyRelease_Confirm", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("798").Text) :
                    ChineseString.GetWithDefault("Fashion_BuyWear_Confirm", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("797").Text);
                ConfirmLabel.text = otherStr;
                ConfirmLabel.spacingX = 0;
                break;
            case BuyRenewEmun.Renew:
                titleLabel.text = ChineseString.GetWithDefault("Fashion_Renew_Title", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("799").Text);
                ConfirmLabel.text = ChineseString.GetWithDefault("Confirm_Btn_Normal", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("133").Text);
                // Renew uses letter spacing 15 on the confirm label, and Buy resets it to 0 so
                // switching states does not carry the spacing over.
                ConfirmLabel.spacingX = 15;
                break;
        }
        int resIndex = 0;
        // resIndex comes back from GetBuyRenewSet and is passed on to UpdateContainer together
        // with the option list.
        var cfgSet = res.GetBuyRenewSet(out resIndex);
        var item = res.GetCurSelectFashion;
        if (unlockTipLabel != null)
            unlockTipLabel.gameObject.FastVisible(res.BuyRenewState == BuyRenewEmun.Buy && item != null && item.FashType == FashionService.FashionType.Hair);
        
        var commomCfg = FashionCommonCfg.GetByKey(item.Id);//购买绑定信息
        FashionService.PayCfg autoSelectCfg = null;
        PartFashionRenew autoSelectPart = null;
        
        // Each part is filled with its pay config, the selected fashion and its common config, and
        // gets a click callback that selects it.
        grid.UpdateContainer<FashionService.PayCfg, PartFashionRenew>(
            cfgSet,
            resIndex,
            GameFramework.UIPoolManager.Instance.GetUIPrefab(cell, BaseView<UIFashionRenew, IUIFashionRenew, IFashionData>.ViewID),
            (cfg, part) =>
            {
                part.UpdateWithCfg(cfg, item, commomCfg);
                part.SetCallback(() => BuyRenewBtnClickHandler(cfg, part));
                // Only the first part filled is remembered, and only when nothing is selected yet,
                // so a refresh keeps a selection the user made.
                if (lastPart == null && autoSelectCfg == null)//刷新第一个
                {
                    autoSelectCfg = cfg;
                    autoSelectPart = part;
                }
            });
        //延迟自动选择指定的part
        if (autoSelectCfg != null)
        {
            // The automatic selection runs as a deferred task after the grid is built. The
            // captured locals are cleared afterwards.
            MultiTasks.AsynUITask.Run(()=>
                {
                    if (this != null)
                    {
                        BuyRenewBtnClickHandler(autoSelectCfg, autoSelectPart);
                    }
                    autoSelectCfg = null;
                    autoSelectPart = null;
                });
        }
    }

    /// <summary>
    /// Single selection: the previous part is unmarked before the new one is marked. The chosen pay
    /// config is then sent to the stream's listeners.
    /// </summary>
    void BuyRenewBtnClickHandler(FashionService.PayCfg cfg, PartFashionRenew part)
    {
        if (lastPart != null)
            lastPart.SetSelect(false);
        part.SetSelect(true);
        lastPart = part;
        buyRenewBtnClick.FireNonNull(cfg);
    }

    #region Superviewable
    public IEventStream<object> HideEvent { get { return _HideEvt; } }
    #endregion

    #region CustomEvents



    public IEventStream<FashionService.PayCfg> BuyRenewBtnClick { get { return buyRenewBtnClick; } }

    EventStreamPower<FashionService.PayCfg> buyRenewBtnClick;

    #endregion
    #region ViewID

    /// <summary>
    /// Sets the static ViewID that UpdateDataAndUI also uses to fetch the part prefab from the UI
    /// pool.
    /// </summary>
    public static void InitViewID()
    {
        ViewID = ViewID.FashionRenew;
    }

    #endregion
    #region Bind

    UILabel unlockTipLabel;
    UILabel titleLabel;
    UIButton closeBtn;
    UIGrid grid;
    UIButton confirmBtn;
    UILabel ConfirmLabel;
    UIButton cancelBtn;
    EventStreamPower<UIButton> closeBtnEvt;
    EventStreamPower<UIButton> confirmBtnEvt;
    EventStreamPower<UIButton> cancelBtnEvt;

    protected override void BindElements()
    {
        // Each widget is looked up by its fixed child path under the view's root object.
        var _view_obj = gameObject;
        unlockTipLabel = _view_obj.FindThenScript<UILabel>(unlockTipLabelStr);
        titleLabel = _view_obj.FindThenScript<UILabel>(titleLabelStr);
        closeBtn = _view_obj.FindThenScript<UIButton>(closeBtnStr);
        grid = _view_obj.FindThenScript<UIGrid>(gridStr);
        confirmBtn = _view_obj.FindThenScript<UIButton>(confirmBtnStr);
        ConfirmLabel = _view_obj.FindThenScript<UILabel>(ConfirmLabelStr);
        cancelBtn = _view_obj.FindThenScript<UIButton>(cancelBtnStr);
    }

    protected override void ClearReactiveEvents()
    {
        // Closes the button streams created in InitReactiveEvents and drops dip, so a later
        // InitReactiveEvents starts from fresh streams.
        closeBtnEvt = closeBtnEvt.CloseOnceNull();
        confirmBtnEvt = confirmBtnEvt.CloseOnceNull();
        cancelBtnEvt = cancelBtnEvt.CloseOnceNull();
        dip = null;
    }

    protected override void InitReactiveEvents()
    {

        closeBtnEvt = closeBtn.GetClickEvt();
        confirmBtnEvt = confirmBtn.GetClickEvt();
        cancelBtnEvt = cancelBtn.GetClickEvt();
        // dip is derived from the close-button stream and is dropped again in ClearReactiveEvents.
        dip = closeBtnEvt.AdhereStream();
    }

    public IEventStream<UIButton> OncloseBtnClick { get { return closeBtnEvt; } }
    public IEventStream<UIButton> OnconfirmBtnClick { get { return confirmBtnEvt; } }
    public IEventStream<UIButton> OncancelBtnClick { get { return cancelBtnEvt; } }

    #endregion
    #region ICloseableView

    /// <summary>
    /// Explicit ICloseableView member that returns the view's OnClose stream.
    /// </summary>
    IEventStream<object> ICloseableView.OnClose
    {
        get { return OnClose; }
    }

    #endregion
}
