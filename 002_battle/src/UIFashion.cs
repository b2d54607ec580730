using FRP;
using UnityEngine;
using System.Collections.Generic;
using CONFIG_chineseString;
using CONFIG_fashion;

public sealed class UIFashion : BaseView<UIFashion, IUIFashion, IFashionData>
    , ICloseableView, IUIFashion
{
    /// <summary>
    /// Both tip strings are format patterns; SetEffectPanelEnable fills slot {0} with a quantity, 0
    /// when no config applies. Being static, they are resolved once per type load, so a language
    /// switch after load won't change them.
    /// </summary>
    static string enableTip = ChineseString.GetWithDefault("FashionEnableEffect", CodeChineseHelper.instance.GetCfg("794").Text);
    static string disableTip = ChineseString.GetWithDefault("FashionDisableEffect", CodeChineseHelper.instance.GetCfg("795").Text);
    #region UI Controls

    #region UI定义
    const string closeBtnStr = "Hero_BackBt";
    const string modelPointStr = "RoleModel";

    const string SuitToggleStr = "Tabs/Suit";
    const string WingToggleStr = "Tabs/Wings";
    const string PetToggleStr = "Tabs/Pet";
    const string OwnedToggleStr = "Tabs/OwnedBtn";

    const string _scrollViewStr = "scrollView";
    const string scrollViewStr = "scrollView";
    const string fashGridStr = "scrollView/Grid";
    const string _ownedScrollViewStr = "ownedScrollView";
    const string ownedScrollViewStr = "ownedScrollView";
    const string ownedFashGridStr = "ownedScrollView/Grid";


    const string _EffectStr = "Effect";
    const string _Effect_FashionFnishedStr = _EffectStr + "/" + "FashionFnished";
    const string enableTitleStr = "Effect" + "/" + "enableTitle";
    const string disableTitleStr = "Effect" + "/" + "disableTitle";
    const string enableTableStr = "Effect" + "/" + "ScrollView" + "/" + "Befor";
    const string _Effect_ScrollView_Befor_EnableGridCellStr = enableTableStr + "/" + "EnableGridCell";
    const string disableTableStr = "Effect" + "/" + "ScrollView" + "/" + "After";
    const string _Effect_ScrollView_After_DisableGridCellStr = disableTableStr + "/" + "DisableGridCell";
    const string finishTableStr = "Effect" + "/" + "ScrollView" + "/" + "Finish";
    const string _Effect_ScrollView_Finish_DisableGridCellStr = finishTableStr + "/" + "DisableGridCell";
    #endregion UI定义

    RoleModel roleModel;
    GameObject modelEvent;
    string cellGO;
    GameObject cellContainerGO;
    EventStreamPower<FashionItem> fashionPartTryClick;
    EventStreamPower<int> fashionPartBuyClick;
    EventStreamPower<FashionItem> fashionPartWearClick;
    EventStreamPower<int> fashionPartRenewClick;
    EventStreamPower<int> fashionPartTakeOffClick;
    EventStreamPower<int> fashionPartClick;

    UIButton closeBtn;
    UISprite modelPoint;
    UIToggle SuitToggle;
    UIToggle WingToggle;
    UIToggle PetToggle;
    UIToggle OwnedToggle;
    GameObject _scrollView;
    UIScrollView scrollView;
    UIGrid fashGrid;
    GameObject _ownedScrollView;
    UIScrollView ownedScrollView;
    UIGrid ownedFashGrid;
    GameObject _Effect;
    GameObject _Effect_FashionFnished;
    UILabel enableTitle;
    UILabel disableTitle;
    UITable enableTable;
    GameObject _Effect_ScrollView_Befor_EnableGridCell;
    UITable disableTable;
    GameObject _Effect_ScrollView_After_DisableGridCell;
    UITable finishTable;
    GameObject _Effect_ScrollView_Finish_DisableGridCell;

    EventStreamPower<UIButton> closeBtnEvt;
    EventStreamPower<UIToggle> SuitToggleEvt;
    EventStreamPower<UIToggle> WingToggleEvt;
    EventStreamPower<UIToggle> PetToggleEvt;
    EventStreamPower<UIToggle> OwnedToggleEvt;

    #endregion UI Controls

    /// <summary>
    /// Runs after BindElements, so fashGrid is already bound and cellContainerGO can read its
    /// gameObject here.
    /// </summary>
    protected override void LateBindElements()
    {
        base.LateBindElements();

        cellGO = PartFashionItem.Prefab;

        var go = this.gameObject;

        modelEvent = go.FindCom(modelPointStr);
        // The model is created on the RoleModel child. InitUIView later attaches its root to the
        // background and builds the main role.
        roleModel = new RoleModel(EModelSetting.Fashion, modelEvent, true);
        cellContainerGO = this.fashGrid.gameObject;
    }

    protected override void LateInitReactiveEvents()
    {
        base.LateInitReactiveEvents();
        fashionPartBuyClick = EventStream<int>.Create();
        fashionPartWearClick = EventStream<FashionItem>.Create();
        fashionPartTryClick = EventStream<FashionItem>.Create();
        fashionPartRenewClick = EventStream<int>.Create();
        fashionPartTakeOffClick = EventStream<int>.Create();
        fashionPartClick = EventStream<int>.Create();
    }

    protected override void InitUIView()
    {
        Add3DModelToBackGround(roleModel.GetModelRoot());
        roleModel.CreateMainRoleModel(true, true);
    }

    /// <summary>
    /// 当数据发生变化时，更新界面
    /// </summary>
    protected override void UpdateDataAndUI(IFashionData fashData)
    {
        IFashionViewData ViewData = fashData.FashViewData;

        int count = 0;

        // 用于临时存放有外观数量
        UIGrid currentGrid = null;
        IEnumerable<FashionItem> itemSet = null;

        // 存放默认Tab
        UIToggle currentTab = SuitToggle;
        // Stays 0 on the Owned tab, and GetBtnState never treats id 0 as the default, so no owned
        // cell gets the plain Buy state through this path.
        int defaultFashID = 0;

        ShowTabScrollView(ViewData.Tab, ViewData.GetOwnedSuitCnt());

        var tryUsed = ViewData.FashionUsedViewCache;
        var fashionUsed = ViewData.FashionUsed;

        // Every tab but Owned fills the shared fashGrid; only Owned switches to ownedFashGrid.
        currentGrid = fashGrid;
        switch (ViewData.Tab)
        {
            case FashTab.Suit:
                itemSet = ViewData.SuitItemSet(out count, FashionItem.FashSorter);
                currentTab = SuitToggle;
                defaultFashID = tryUsed.GetSuitID();
                break;
            case FashTab.Wing:
                itemSet = ViewData.WingItemSet(out count, FashionItem.FashSorter);
                currentTab = WingToggle;
                defaultFashID = tryUsed.GetWingID();
                break;
            case FashTab.Pet:
                itemSet = ViewData.PetItemSet(out count, FashionItem.FashSorter);
                currentTab = PetToggle;
                defaultFashID = tryUsed.GetPetID();
                break;
            case FashTab.Owned:
                itemSet = UpdateOwnedItemSet(ViewData, out count);
                currentGrid = ownedFashGrid;
                currentTab = OwnedToggle;
                break;
        }

        // Setting the toggle from the data keeps the highlighted tab in step with ViewData.Tab
        // when the tab was changed by something other than a click.
        currentTab.value = true;

        UpdateModel(ViewData);

        // 检查是否复用
        currentGrid.UpdateContainer<FashionItem, PartFashionItem>(itemSet, count
            , GameFramework.UIPoolManager.Instance.GetUIPrefab(cellGO, ViewID)
            , (item, cell) =>
        {
            // The button-state lambda closes over this refresh's fashionUsed, tryUsed and
            // defaultFashID, so cells are evaluated against one consistent snapshot.
            cell.UpdateByItem(item, fashItem => {
                return GetBtnState(fashionUsed, tryUsed, fashItem, defaultFashID);
            });

            // Owned padding slots are null. They get no callbacks, so clicks on empty slots fire
            // nothing.
            if (item != null)
            {
                cell.TryCallback = () =>
                {
                    FashionPartTryClickEvt(item);
                };

                cell.WearCallback = () =>
                {
                    FashionPartWearClickEvt(item);
                };

                cell.BuyCallback = () =>
                {
                    FashionPartBuyClickEvt(item.Id);
                };

                cell.RenewCallback = () =>
                {
                    FashionPartRenewClickEvt(item.Id);
                };

                cell.TakeoffCallback = () =>
                {
                    FashionPartTakeoffClickEvt(item.Id);
                };

                cell.OnClickCallback = () =>
                {
                    FashionPartClickEvt(item.Id);
                };
            }
        }, true);
    }

    /// <summary>
    /// The owned grid always shows at least minNum cells. With 1 owned item it returns that item
    /// plus 2 nulls, and count becomes 3. With 3 or more, the set and count pass through unchanged.
    /// </summary>
    IEnumerable<FashionItem> UpdateOwnedItemSet(IFashionViewData data, out int collectionCount)
    {
        const int minNum = 3;
        var itemSet = data.OwnedItemSet(out collectionCount, FashionItem.OwnedSorter);

        if (collectionCount < minNum)
        {
            var list = itemSet.ToList();
            for (int i = minNum - collectionCount; i > 0; --i)
            {
                list.Add(null);
            }
            collectionCount = minNum;
            return list;
        }
        return itemSet;
    }

    /// <summary>
    /// Order matters: ownership is checked first. A negative ExpiredTime marks a timed item, which
    /// shows Taken when worn and TimedNotWear otherwise. Permanent owned items show Renew when worn
    /// and YetWear otherwise. Unowned items show Buy only if they are the current try-on default
    /// for this tab (id &gt; 0). Otherwise they show TrialYet or Trial, depending on whether the
    /// try-on cache wears them.
    /// </summary>
    PartBtnState GetBtnState(FashionService.FashionUsed fashionUsed, FashionService.FashionUsed tryUsed, FashionItem fash, int defaultFashID)
    {
        var is_wear = false;
        if (fash.IsBrought)
        {
            is_wear = FashionService.FashionUsed.IsWearFashion(fashionUsed, fash.Id);
            if (fash.ExpiredTime < 0)
            {
                // 时效性
                return is_wear ? PartBtnState.Brought_TAKEOFF : PartBtnState.Brought_WEAR;
            }
            return is_wear ? PartBtnState.Rent_TAKEOFF : PartBtnState.Rent_WEAR;
        }
        else
        {
            if (fash.Id > 0 && fash.Id == defaultFashID) // default
            {
                return PartBtnState.Buy;
            }
            is_wear = FashionService.FashionUsed.IsWearFashion(tryUsed, fash.Id);
            return is_wear ? PartBtnState.Buy : PartBtnState.Try;
        }
    }

    /// <summary>
    /// The Pet tab shows only the pet model. Every other tab, Owned included, dresses the character
    /// from the try-on cache and refits the camera.
    /// </summary>
    void UpdateModel(IFashionViewData data)
    {
        if (data.Tab == FashTab.Pet)
            roleModel.ShowPetModel(data.FashionUsedViewCache, true);
        else
        {
            roleModel.tryFashion(data.FashionUsedViewCache, true);
            roleModel.AdjustFashionCamera();
        }
    }

    /// <summary>
    /// Shows exactly one of the two scroll views. The bonus panel appears only on the Owned tab,
    /// driven by the owned suit count.
    /// </summary>
    void ShowTabScrollView(FashTab tab, int num = 0)
    {
        bool enable = tab == FashTab.Owned;
        _scrollView.SetVisible(!enable);
        _ownedScrollView.SetVisible(enable);
        SetEffectPanelEnable(enable, num);
    }

    // 个数效果
    void SetEffectPanelEnable(bool enable, int num = 0)
    {
        _Effect.SetActive(enable);
        if (!enable)
        {
            return;
        }

        enableTable.gameObject.SetVisible(false);
        disableTable.gameObject.SetVisible(false);
        finishTable.gameObject.SetVisible(false);
        _Effect_FashionFnished.SetActive(false);

        var quanTuple =CONFIG_fashion.FashionQuantityEffectCfg.GetCfgTupleByNum(num);
        if (quanTuple == null)
        {
            return;
        }

        var curCfg = quanTuple.p1;
        var nextCfg = quanTuple.p2;
        // p1 is the tier already reached and p2 is the next one. If neither exists, both titles
        // read 0 and both tables stay hidden.
        if (curCfg == null && nextCfg == null)
        {
            enableTitle.text = string.Format(enableTip, 0);
            disableTitle.text = string.Format(disableTip, 0);
        }
        else if (curCfg == null && nextCfg != null)
        {
            enableTitle.text = string.Format(enableTip, 0);
            enableTable.gameObject.SetVisible(false);
            disableTitle.text = string.Format(disableTip, nextCfg.quantity);
            UpdateQuantityTable(disableTable, nextCfg, _Effect_ScrollView_After_DisableGridCell);
        }
        else if (curCfg != null && nextCfg != null)
        {
            enableTitle.text = string.Format(enableTip, curCfg.quantity);
            UpdateQuantityTable(enableTable, curCfg, _Effect_ScrollView_Befor_EnableGridCell);
            disableTitle.text = string.Format(disableTip, nextCfg.quantity);
            UpdateQuantityTable(disableTable, nextCfg, _Effect_ScrollView_After_DisableGridCell);
        }
        else
        {
            // 全升
            enableTitle.text = string.Format(enableTip, curCfg.quantity);
            UpdateQuantityTable(finishTable, curCfg, _Effect_ScrollView_Befor_EnableGridCell);
            disableTitle.text = string.Empty;
            disableTable.gameObject.SetVisible(false);
            _Effect_FashionFnished.SetActive(true);
            
        }
        
    }

    /// <summary>
    /// A null config or cell template hides the table. A config with no attributes deactivates it,
    /// so an empty tier never shows a blank table.
    /// </summary>
    void UpdateQuantityTable(UITable table, FashionQuantityEffectCfg cfg, GameObject cell)
    {
        if (table == null)
        {
            return;
        }
        if (cfg == null || cell == null)
        {
            table.gameObject.SetVisible(false);
            return;
        }
        int count = 0;
        var set = cfg.GetAttrSet(out count);
        if (count <= 0)
        {
            table.gameObject.SetActive(false);
            return;
        }
        table.gameObject.SetActive(true);
        table.UpdateContainer<string, UILabel>(set, count, cell
            , (tuple, label) =>
            {
                label.text = tuple;
            }, false);
    }

    void FashionPartTryClickEvt(FashionItem item)
    {
        fashionPartTryClick.FireNonNull(item);
    }

    public IEventStream<FashionItem> FashionPartTryClick { get { return fashionPartTryClick; } }

    void FashionPartBuyClickEvt(int itemID)
    {
        fashionPartBuyClick.FireNonNull(itemID);
    }

    public IEventStream<int> FashionPartBuyClick { get { return fashionPartBuyClick; } }

    void FashionPartWearClickEvt(FashionItem item)
    {
        fashionPartWearClick.FireNonNull(item);
    }

    public IEventStream<FashionItem> FashionPartWearClick { get { return fashionPartWearClick; } }

    void FashionPartRenewClickEvt(int itemID)
    {
        fashionPartRenewClick.FireNonNull(itemID);
    }

    public IEventStream<int> FashionPartRenewClick { get { return fashionPartRenewClick; } }

    void FashionPartClickEvt(int itemID)
    {
        fashionPartClick.FireNonNull(itemID);
    }

    public IEventStream<int> FashionPartTakeOffClick { get { return fashionPartTakeOffClick; } }

    void FashionPartTakeoffClickEvt(int itemID)
    {
        fashionPartTakeOffClick.FireNonNull(itemID);
    }

    public IEventStream<int> FashionPartClick { get { return fashionPartClick; } }

    void Clear()
    {

    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        Clear();
    }

    /// <summary>
    /// Resets whichever of the two scroll views belongs to the given tab. Only that view's scroll
    /// position changes.
    /// </summary>
    public void RepositionScrollView(FashTab tab)
    {
        if (tab != FashTab.Owned)
        {
            scrollView.ResetPosition();
        }
        else
        {
            ownedScrollView.ResetPosition();
        }
    }

    public void ShowAttrFloatTips(int fashionID, bool isWear = true)
    {
    }

    #region inner

    #endregion inner

    /// for IViewWithID
    public static void InitViewID()
    {
        ViewID = ViewID.Fashion;
    }

    #region Binds
    protected override void BindElements()
    {
        var go = this.gameObject;
        closeBtn = go.FindThenScript<UIButton>(closeBtnStr);

        modelPoint = go.FindThenScript<UISprite>(modelPointStr);

        SuitToggle = go.FindThenScript<UIToggle>(SuitToggleStr);
        WingToggle = go.FindThenScript<UIToggle>(WingToggleStr);
        PetToggle = go.FindThenScript<UIToggle>(PetToggleStr);
        OwnedToggle = go.FindThenScript<UIToggle>(OwnedToggleStr);

        _scrollView = go.FindCom(scrollViewStr);
        scrollView = go.FindThenScript<UIScrollView>(scrollViewStr);
        fashGrid = go.FindThenScript<UIGrid>(fashGridStr);
        _ownedScrollView = go.FindCom(ownedScrollViewStr);
        ownedScrollView = go.FindThenScript<UIScrollView>(ownedScrollViewStr);
        ownedFashGrid = go.FindThenScript<UIGrid>(ownedFashGridStr);

        _Effect = go.FindCom(_EffectStr);
        _Effect_FashionFnished = go.FindCom(_Effect_FashionFnishedStr);
        enableTitle = go.FindThenScript<UILabel>(enableTitleStr);
        disableTitle = go.FindThenScript<UILabel>(disableTitleStr);
        enableTable = go.FindThenScript<UITable>(enableTableStr);
        _Effect_ScrollView_Befor_EnableGridCell = go.FindCom(_Effect_ScrollView_Befor_EnableGridCellStr);
        disableTable = go.FindThenScript<UITable>(disableTableStr);
        _Effect_ScrollView_After_DisableGridCell = go.FindCom(_Effect_ScrollView_After_DisableGridCellStr);
        finishTable = go.FindThenScript<UITable>(finishTableStr);
        _Effect_ScrollView_Finish_DisableGridCell = go.FindCom(_Effect_ScrollView_Finish_DisableGridCellStr);
    }

    public IEventStream<object> OnHide { get { return this._HideEvt; } }
    protected override void ClearReactiveEvents()
    {
        // CloseOnceNull hands back a value that replaces each field, so a second clear passes the
        // already-replaced fields instead of the originals.
        this.closeBtnEvt = FRP.EventStreamExt.CloseOnceNull(this.closeBtnEvt);
        this.SuitToggleEvt = FRP.EventStreamExt.CloseOnceNull(this.SuitToggleEvt);
        this.WingToggleEvt = FRP.EventStreamExt.CloseOnceNull(this.WingToggleEvt);
        this.PetToggleEvt = FRP.EventStreamExt.CloseOnceNull(this.PetToggleEvt);
        this.OwnedToggleEvt = FRP.EventStreamExt.CloseOnceNull(this.OwnedToggleEvt);
        this.dip = null;
    }
    protected override void InitReactiveEvents()
    {
        this.closeBtnEvt = this.closeBtn.GetClickEvt();
        this.SuitToggleEvt = this.SuitToggle.GetClickEvt();
        this.WingToggleEvt = this.WingToggle.GetClickEvt();
        this.PetToggleEvt = this.PetToggle.GetClickEvt();
        this.OwnedToggleEvt = this.OwnedToggle.GetClickEvt();

        // dip is tied to the close stream here and set to null in ClearReactiveEvents, so each
        // init/clear cycle pairs up.
        this.dip = this.closeBtnEvt.AdhereStream();
    }
    public IEventStream<UIButton> OncloseBtnClick { get { return this.closeBtnEvt; } }
    public IEventStream<UIToggle> OnSuitToggleClick { get { return this.SuitToggleEvt; } }
    public IEventStream<UIToggle> OnWingToggleClick { get { return this.WingToggleEvt; } }
    public IEventStream<UIToggle> OnPetToggleClick { get { return this.PetToggleEvt; } }
    public IEventStream<UIToggle> OnOwnedToggleClick { get { return this.OwnedToggleEvt; } }
    #endregion
    IEventStream<object> ICloseableView.OnClose { get { return this.OnClose; } }
}
/// <summary>
/// 这个类是功角类,需要挂在GameObject上
/// </summary>
public class AttrMono : MonoBehaviour
{
    UILabel attrLabel;
    void Awake()
    {
        var go = this.gameObject;
        attrLabel = go.FindThenScript<UILabel>("attribute");
    }

    public void UpdateAttr(string attr)
    {
        attrLabel.text = attr;
    }
}
