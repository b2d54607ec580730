using FRP;
using UnityEngine;

public sealed class UIFashionDetail : BaseView<UIFashionDetail, IUIFashionDetail, IFashionData>
    , ICloseableView, IUIFashionDetail
{
    
    #region UI Controls

    #region UI定义
    const string closeBtnStr = "CloseBtn";
    const string tryBtnStr = "button_pulldown";
    const string tryLabelStr = tryBtnStr + "/" + "Label";
    const string buyWearBtnStr = "button_buy";
    const string buyWearLabelStr = buyWearBtnStr + "/" + "Label";
    const string nameLabelStr = "ShiZhuang_icon" + "/" + "Label";
    const string descLabelStr = "ShiZhuang_icon" + "/" + "descLabel";
    const string iconTexStr = "ShiZhuang_icon" + "/" + "icon" + "/" + "Sprite";
    const string infoTableStr = "Info";
    const string _attrGOStr = "attrGO";
    const string attributeLabelStr = _attrGOStr + "/" + "attribute";
    #endregion UI定义

    UISprite Kuang;

    UIButton closeBtn;
    UIButton tryBtn;
    UILabel tryLabel;
    UIButton buyWearBtn;
    UILabel buyWearLabel;
    UILabel nameLabel;
    UILabel descLabel;
    UITexture iconTex;
    UIGrid infoTable;
    GameObject _attrGO;
    UILabel attributeLabel;

    EventStreamPower<UIButton> closeBtnEvt;
    EventStreamPower<UIButton> tryBtnEvt;
    EventStreamPower<UIButton> buyWearBtnEvt;
    #endregion UI Controls
    public IEventStream<object> HideEvent { get { return _HideEvt; } }
    /// <summary>
    /// Marks the detail view as a popup before it is shown.
    /// </summary>
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.SetPopupViewProperty();
    }

    protected override void LateBindElements()
    {
        // Kuang is not covered by BindElements, so it is bound here. AfterShowView needs it for
        // the quality frame.
        this.Kuang= Kuang = gameObject.FindThenScript<UISprite>("ShiZhuang_icon/icon/Kuang");
    }

    /// <summary>
    /// Everything is filled once when the view is shown; UpdateDataAndUI is empty, so data changes
    /// while open don't refresh it. An unknown fashion ID hides the buy/renew button and leaves the
    /// remaining labels and the icon unchanged.
    /// </summary>
    protected override void AfterShowView()
    {
        base.AfterShowView();
        var dat = DataSample;
        var info = dat.FashionInfoData;
        var fashionID = info.FashionID;
        var fashionCfg = CONFIG_fashion.FashionCommonCfg.GetByKey(fashionID);
        buyWearBtn.gameObject.FastVisible(fashionCfg != null);
        if (fashionCfg == null)
        {
            return;
        }
        // The name is wrapped in the rank's quality colour, and [-] closes that colour so it
        // doesn't spread into later text.
        nameLabel.text = string.Format("{0}{1}[-]"
            , BaseQualityInfo.Instance(fashionCfg.rank, QualityInfoType.COMMON).GetColor()
            , fashionCfg.name);
        descLabel.text = fashionCfg.desc;
        GameUtil.LoadHeadIcon(this.iconTex, fashionCfg.GetMainRoleFashionIcon(), ViewID.Invaild);
        bool isHasFashion = FashionMgr.IsHasFashion(fashionID);
        var isSuit = (fashionCfg.fashionType == FashionService.FashionType.Suit);
        // Owned items: the try button becomes take-off or wear, and the second button becomes
        // renew, greyed out and disabled when renewal isn't allowed. Unowned items get try-on and
        // buy, with the same rule for notAllowBuy.
        if (isHasFashion)
        {
            var isWear = FashionMgr.FashionLogic.IsWear(fashionID);
            if (isWear)
            {
                // 脱下
                var takeOff = FashionMgr.TakeOffStr(isSuit);
                tryLabel.text = takeOff;
            }
            else
            {
                // 穿上
                var wear = FashionMgr.WearStr(isSuit);
                tryLabel.text = wear;
            }

            buyWearLabel.text = CONFIG_chineseString.ChineseString.GetWithDefault("Fashion_Renew_Str"
                , CodeChineseHelper.instance.GetCfg("317").Text);
            var canRenew = fashionCfg != null && !fashionCfg.notAllowRenew;
            // Both calls are needed: GrayBtn changes how the button looks, and setting enabled
            // controls whether it responds to clicks.
            GameUtil.GrayBtn(buyWearBtn, !canRenew);
            buyWearBtn.enabled = canRenew;
        }
        else
        {
            // 试穿
            var tryOn = FashionMgr.TryOnStr(isSuit);
            tryLabel.text = tryOn;
            buyWearLabel.text = CONFIG_chineseString.ChineseString.GetWithDefault(
                "Fashion_Buy_Str"
                , CodeChineseHelper.instance.GetCfg("316").Text);
            var canBuy = fashionCfg != null && !fashionCfg.notAllowBuy;
            GameUtil.GrayBtn(buyWearBtn, !canBuy);

            buyWearBtn.enabled = canBuy;
        }

        int count = 0;
        var attrCfg = CONFIG_fashion.FashionEffectCfg.GetMainRoleEffectByFashionID(fashionID);
        this.Kuang.spriteName = SpriteUtil.GetGoodsQuality(fashionCfg.rank);
        infoTable.gameObject.FastVisible(attrCfg != null);
        // Without an effect config, the attribute list is hidden and the method returns.
        if (attrCfg == null)
        {
            return;
        }

        var set = attrCfg.GetAttrDataSet(out count);

        // 属性
        infoTable.UpdateContainer<string, AttrMono>(set, count
            , this._attrGO
            , (t, mono) =>
            {
                mono.UpdateAttr(t);
            }, false);
    }

    protected override void UpdateDataAndUI(IFashionData data)
    {
    }

    /// for IViewWithID
    public static void InitViewID()
    {
        ViewID = ViewID.FashionDetial;
    }

    #region Binds
    protected override void BindElements()
    {
        var go = this.gameObject;
        closeBtn = go.FindThenScript<UIButton>(closeBtnStr);
        tryBtn = go.FindThenScript<UIButton>(tryBtnStr);
        tryLabel = go.FindThenScript<UILabel>(tryLabelStr);
        buyWearBtn = go.FindThenScript<UIButton>(buyWearBtnStr);
        buyWearLabel = go.FindThenScript<UILabel>(buyWearLabelStr);
        nameLabel = go.FindThenScript<UILabel>(nameLabelStr);
        descLabel = go.FindThenScript<UILabel>(descLabelStr);
        iconTex = go.FindThenScript<UITexture>(iconTexStr);
        infoTable = go.FindThenScript<UIGrid>(infoTableStr);
        _attrGO = go.FindCom(_attrGOStr);
        attributeLabel = go.FindThenScript<UILabel>(attributeLabelStr);
    }
    protected override void ClearReactiveEvents()
    {
        this.closeBtnEvt = FRP.EventStreamExt.CloseOnceNull(this.closeBtnEvt);
        this.tryBtnEvt = FRP.EventStreamExt.CloseOnceNull(this.tryBtnEvt);
        this.buyWearBtnEvt = FRP.EventStreamExt.CloseOnceNull(this.buyWearBtnEvt);
        this.dip = null;
    }
    protected override void InitReactiveEvents()
    {
        this.closeBtnEvt = this.closeBtn.GetClickEvt();
        this.tryBtnEvt = this.tryBtn.GetClickEvt();
        this.buyWearBtnEvt = this.buyWearBtn.GetClickEvt();

        this.dip = this.closeBtnEvt.AdhereStream();
    }
    public IEventStream<UIButton> OncloseBtnClick { get { return this.closeBtnEvt; } }
    public IEventStream<UIButton> OntryBtnClick { get { return this.tryBtnEvt; } }
    public IEventStream<UIButton> OnbuyWearBtnClick { get { return this.buyWearBtnEvt; } }
    #endregion
    IEventStream<object> ICloseableView.OnClose { get { return this.OnClose; } }
}
