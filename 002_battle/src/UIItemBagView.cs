/*
 * Displays an item bag as a scrolling grid with four items per row, category buttons, a detail
 * panel for the selected item, and red-point markers on the All and Consume buttons. It holds no
 * item logic of its own: an outside controller pushes in the item list, the selected id, the label
 * texts, the sprites and the button callbacks through the public setters. After OnBindViewElements
 * makes this view the ListView's manager, the list calls back into CountOfRows, CellForRow and
 * SpacingForRow. Each row is a PartItemCellContainer that receives a slice of itemDataList
 * together with the shared click action, selected id, red-point id list and new-state flag. The
 * Action<View> passed in as view data is called with this view on each show so the caller can
 * configure it.
 */
using GameFramework;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using static CONFIG_RedPoint.RedPointMap;
using CSProtocol;
using InterLayer;

class UIItemBagView : UIBaseView, ListViewInterface
{
    /// <summary>
    /// Number of items packed into one list row. CountOfRows and CellForRow both slice the data by
    /// this value, so changing it reshapes the whole grid.
    /// </summary>
    const int CELL_COUNT_PER_ROW = 4;

    //button
    private UIButton ds_AllBtn;
    private UIButton ds_EquipBtn;
    private UIButton ds_PieceBtn;
    private UIButton ds_GemBtn;
    private UIButton ds_ConsumeBtn;

    //top item list
    private ListView listView;

    //no item
    private UILabel ds_NoItemLabel;

    //bot item info
    private GameObject ds_ItemInfo;

    private UISprite ds_ItemIcon;
    private UISprite ds_ItemQualityIcon;
    private UILabel ds_ItemName;
    private UILabel ds_ItemNum;
    private UISprite dh_ItemMark;
    private UILabel ds_SellPrice;
    private UITable ds_AttrTable;
    private UILabel ds_ItemAttrDesc;
    private UILabel ds_ItemDesc;

    private UIButton ds_SellBtn;

    private UIButton ds_DetailBtn;
    private UILabel ds_DetailBtnName;

    //use level
    private UILabel useLevelLabel;

    //unuse bg
    private GameObject unuseObj;

    //close button
    private UIButton ds_CloseBtn;

    private UITweener ds_TweenScale;
    private TweenPosition ds_TweenPosition;
    private UIWidget ds_AnchorWidget;
    private GameObject allBtnRedPoint;
    private GameObject consumeBtnRedPoint;

    /// <summary>
    /// Handed unchanged to every row container, so a click on any cell reaches the controller with
    /// that cell's data.
    /// </summary>
    private System.Action<tagItemData> itemClickAction = null;
    /// <summary>
    /// Stored by OnDestroyActicon and run from ViewWillDestroy.
    /// </summary>
    private System.Action destroyAction = null;
    /// <summary>
    /// Taken from the view data in InitData and invoked with this view in OnShowView.
    /// </summary>
    private System.Action<GameFramework.View> initAction = null;
    private System.Action onHideViewAction = null;
    private Dictionary<string, GoodsCell> itemObjCache = new Dictionary<string, GoodsCell>();

    //itemdata list
    private List<tagItemData> itemDataList = new List<tagItemData>();

    private string ITEM_CELL = "Assets/UIPrefab/MainCity/ItemBag/Cell_1.prefab";

    private string lastSelectId = null;
    /// <summary>
    /// Id given to every row container so it can mark the selected item. UpdateSelectItemData only
    /// stores it, so rows show the new value the next time CellForRow runs.
    /// </summary>
    private string curSelectId = null;
    private bool isShowNewState = false;

    /// <summary>
    /// Ids taken from the Consume red-point node. The field stays null until that node first
    /// reports, and it is passed as is to every row container.
    /// </summary>
    private List<string> hotPointIdList;

    /// <summary>
    /// 设置界面属性，资源
    /// </summary>
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.MutexViewList = UIMainView.MainViewDataMgr.Instance.MainSlideMutexViewIds;
    }

    /// <summary>
    /// Every widget is found by its hierarchy path, so renaming or moving a child in the prefab
    /// breaks the lookup. The detail panel is a separate prefab loaded and attached under this view
    /// here, and the later paths are relative to that instance.
    /// </summary>
    protected override void OnBindViewElements()
    {
        GameObject viewObj = this.gameObject;

        //button
        this.ds_AllBtn = viewObj.FindThenScript<UIButton>("offset/ButtonList/AllBtn");
        this.ds_EquipBtn = viewObj.FindThenScript<UIButton>("offset/ButtonList/EquipBtn");
        this.ds_PieceBtn = viewObj.FindThenScript<UIButton>("offset/ButtonList/PieceBtn");
        this.ds_GemBtn = viewObj.FindThenScript<UIButton>("offset/ButtonList/GemBtn");
        this.ds_ConsumeBtn = viewObj.FindThenScript<UIButton>("offset/ButtonList/ConsumeBtn");

        //tweenscale
        this.ds_TweenScale = viewObj.GetComponent<UITweener>();

        allBtnRedPoint = viewObj.FindCom("offset/ButtonList/AllBtn/HotPoint");
        consumeBtnRedPoint = viewObj.FindCom("offset/ButtonList/ConsumeBtn/HotPoint");

        //item list
        this.listView = viewObj.FindThenScript<ListView>("offset/ListView");

        //no item
        this.ds_NoItemLabel = viewObj.FindThenScript<UILabel>("offset/LabelNoItem");

        //close button
        this.ds_CloseBtn = viewObj.FindThenScript<UIButton>("offset/FanHui");
        this.ds_AnchorWidget = viewObj.FindThenScript<UIWidget>("offset/FanHui");

        //item info
        GameObject itemInfoPrefab = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/ItemBag/UI_ItemBagInfo.prefab", typeof(GameObject)) as GameObject;
        // The info prefab is instantiated as a child of the view root. The detail fields below are
        // all looked up inside this instance, not inside the bag prefab.
        ds_ItemInfo = UIUtility.AddChildToTarget(viewObj, itemInfoPrefab);
        this.ds_ItemIcon = ds_ItemInfo.FindThenScript<UISprite>("offset/WuPin_01/icon");
        this.ds_ItemQualityIcon = ds_ItemInfo.FindThenScript<UISprite>("offset/WuPin_01/GeZi");
        this.ds_ItemName = ds_ItemInfo.FindThenScript<UILabel>("offset/WuPin_01/ItemName");
        this.ds_ItemNum = ds_ItemInfo.FindThenScript<UILabel>("offset/WuPin_01/ItemNum");
        this.dh_ItemMark = ds_ItemInfo.FindThenScript<UISprite>("offset/WuPin_01/SuiPian");
        this.ds_SellPrice = ds_ItemInfo.FindThenScript<UILabel>("offset/SellPrice");
        this.ds_ItemAttrDesc = ds_ItemInfo.FindThenScript<UILabel>("offset/Table/Attr_1");
        this.ds_ItemDesc = ds_ItemInfo.FindThenScript<UILabel>("offset/Table/ItemSpit");

        this.ds_SellBtn = ds_ItemInfo.FindThenScript<UIButton>("offset/SellBtn");

        this.ds_DetailBtn = ds_ItemInfo.FindThenScript<UIButton>("offset/EquipDetailComposeBtn");
        this.ds_DetailBtnName = ds_ItemInfo.FindThenScript<UILabel>("offset/EquipDetailComposeBtn/Label");

        this.ds_TweenPosition = ds_ItemInfo.FindThenScript<TweenPosition>("offset");

        useLevelLabel = ds_ItemInfo.FindThenScript<UILabel>("offset/WuPin_01/UseLevel");
        unuseObj = ds_ItemInfo.FindCom("offset/WuPin_01/UnuseBg");
        
        // Makes this view the data source the list queries for row count, row cells and spacing.
        this.listView.manager = this;
        this.listView.Init(ListView.ListViewScrollStyle.Top);
    }

    protected override void InitData(ViewData viewData)
    {
        // The cast uses as, so view data of any other type yields null, and OnShowView then skips
        // the callback.
        initAction = viewData.data as System.Action<View>;
    }

    protected override void OnShowView()
    {
        base.OnShowView();

        // Registration runs on every show, with this view passed as the owner of both
        // subscriptions.
        AddRedPointListener();

        if (initAction != null)
        {
            initAction(this);
        }
    }

    protected override void OnHideView(System.Action callbackAction = null)
    {
        if (onHideViewAction != null)
        {
            onHideViewAction();
        }
    }

    /// <summary>
    /// Keeps the caller's list by reference instead of copying it, so later changes to that list
    /// show up at the next refresh. It then rebuilds the rows. Pass false for updateGridPos to keep
    /// the current scroll position instead of jumping back to the top.
    /// </summary>
    public void UpdateItemData(List<tagItemData> itemList, bool updateGridPos = true, bool isShowNewState = false)
    {
        this.itemObjCache.Clear();
        this.itemDataList = itemList;
        this.isShowNewState = isShowNewState;
        RefreshView();
        if (updateGridPos)
        {
            this.listView.ResetPosition();
        }
    }

    /// <summary>
    /// Asks the list to redraw its rows without resetting the scroll position. Rows pick up a new
    /// selection or new red-point ids only when they are drawn again.
    /// </summary>
    public void RefreshView()
    {
        this.listView.Refresh();
    }

    public void UpdateSelectItemData(string itemId)
    {
        curSelectId = itemId;
    }

    public void SetItemClickAction(System.Action<tagItemData> action)
    {
        this.itemClickAction = action;
    }

    public void SetNoItemLabelShow(bool show)
    {
        this.ds_NoItemLabel.gameObject.SetActive(show);
    }

    public void SetAllBtnBG(string bg)
    {
        this.ds_AllBtn.normalSprite = bg;
    }

    public void SetEquipBtnBG(string bg)
    {
        this.ds_EquipBtn.normalSprite = bg;
    }

    public void SetPieceBtnBG(string bg)
    {
        this.ds_PieceBtn.normalSprite = bg;
    }

    public void SetMagicBtnBG(string bg)
    {
    }

    public void SetGemBtnBG(string bg)
    {
        this.ds_GemBtn.normalSprite = bg;
    }

    public void SetConsumeBtnBG(string bg)
    {
        this.ds_ConsumeBtn.normalSprite = bg;
    }

    /// <summary>
    /// Hiding rewinds the slide tween, so the next show plays it from the start instead of from its
    /// end state.
    /// </summary>
    public void SetItemInfoShow(bool show)
    {
        this.ds_ItemInfo.SetActive(show);
        if (!show)
        {
            this.ds_TweenPosition.ResetToBeginning();
        }
        else
        {
            this.ds_TweenPosition.PlayForward();
        }
    }

    public void SetItemName(string name)
    {
        this.ds_ItemName.text = name;
    }

    /// <summary>
    /// Finds the icon object by path on every call and applies the atlas and sprite through
    /// GameUtil.SetAtlas.
    /// </summary>
    public void SetItemIcon(UIAtlas atlas, string name)
    {
        GameObject icon = ds_ItemInfo.FindCom("offset/WuPin_01/icon");
        GameUtil.SetAtlas(icon, name, atlas);
    }

    public void SetItemQuality(string quality)
    {
        this.ds_ItemQualityIcon.spriteName = quality;
    }

    public void SetItemNum(string num)
    {
        this.ds_ItemNum.text = num;
    }

    public void SetItemAttrDesc(string itemAttrDesc)
    {
        this.ds_ItemAttrDesc.text = itemAttrDesc;
    }

    public void SetItemDesc(string itemDesc)
    {
        this.ds_ItemDesc.text = itemDesc;
    }

    public void SetUseLevel(string tip)
    {
        this.useLevelLabel.text = tip;
    }

    public void SetUnuseBgShow(bool isShow)
    {
        unuseObj.SetActive(isShow);
    }

    public void SetSellPrice(string price)
    {
        this.ds_SellPrice.text = price;
    }

    public void SetDetailBtnLabel(string detailBtnLabel)
    {
        this.ds_DetailBtnName.text = detailBtnLabel;
    }

    /// <summary>
    /// Look and input are set separately. dis only grays the button, while enableBoxCollider
    /// decides whether taps reach it, so a gray button can still be clickable.
    /// </summary>
    public void SetDetailBtnDis(bool dis, bool enableBoxCollider)
    {
        GameUtil.GrayBtn(this.ds_DetailBtn, dis);
        ds_DetailBtn.GetComponent<BoxCollider>().enabled = enableBoxCollider;
    }

    public void SetDetailBtnShow(bool show)
    {
        this.ds_DetailBtn.gameObject.SetActive(show);
    }

    public void SetItemMarkShow(bool show)
    {
        this.dh_ItemMark.gameObject.SetActive(show);
    }

    public void SetItemMarkBG(string iconName)
    {
        this.dh_ItemMark.spriteName = iconName;
    }

    public void SetSellBtnAction(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(this.ds_SellBtn, callback);
    }

    public void SetDetailBtnAction(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(this.ds_DetailBtn, callback);
    }

    public void SetAllBtnAction(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(this.ds_AllBtn, callback);
    }

    public void SetEquipBtnAction(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(this.ds_EquipBtn, callback);
    }

    public void SetPieceBtnAction(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(this.ds_PieceBtn, callback);
    }

    public void SetMagicBtnAction(EventDelegate.Callback callback)
    {
    }

    public void SetGemBtnAction(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(this.ds_GemBtn, callback);
    }

    public void SetConsumeBtnAction(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(this.ds_ConsumeBtn, callback);
    }

    /// <summary>
    /// The close goes through the UI manager. The completion passed to CloseView runs
    /// DestroyAllGridChildOnHide and then the caller's action through DelegateExtension.DoOnceNull.
    /// </summary>
    public void SetCloseBtnAction(System.Action action)
    {
        UIUtility.SetButtonEventDelegate(this.ds_CloseBtn, () =>
        {
            uiManager.CloseView(ID, delegate {
                DestroyAllGridChildOnHide();
                DelegateExtension.DoOnceNull(action);
            });
        });
    }

    public void SetOnHideViewAction(System.Action action)
    {
        onHideViewAction = action;
    }

    public void OnDestroyActicon(System.Action action)
    {
        this.destroyAction = action;
    }

    protected override void ViewWillDestroy()
    {
        base.ViewWillDestroy();

        DelegateExtension.DoOnceNull(this.destroyAction);
    }

    private void DestroyAllGridChildOnHide()
    {
    }

    /// <summary>
    /// Takes a free cell for the identify key if there is one. Otherwise it creates one from the
    /// pooled prefab and adds a PartItemCellContainer to it. Reused and new cells alike then get
    /// the current slice of items for the requested row.
    /// </summary>
    public Cell CellForRow(ListView listView, int row)
    {
        string identify = "Part_ItemCellContainer";
        Cell cell = listView.CellForReuseIndentify(identify);
        if (cell == null)
        {
            cell = new Cell(listView);
            cell.identify = identify;
            // The prefab comes from UIPoolManager under ViewID.UIItemBag. The container component
            // is added after the instance is attached to the list object.
            var itemOb = UIUtility.AddChildToTarget(listView.gameObject, GameFramework.UIPoolManager.Instance.GetUIPrefab(PartItemCellContainer.GetPrefab(), ViewID.UIItemBag));
            itemOb.gameObject.AddComponent<PartItemCellContainer>();
            cell.content = itemOb;
        }
        // Last index of the row, clamped to the last item. Example with 10 items and row 2:
        // curSort = 3*4-1 = 11, max = 9, so curSort becomes 9, startIndex = 8, and the count is
        // 9-8+1 = 2, which gives items 8 and 9.
        int curSort = (row + 1) * CELL_COUNT_PER_ROW - 1;
        int max = itemDataList.Count - 1;
        curSort = curSort >= max ? max : curSort;
        var startIndex = row * CELL_COUNT_PER_ROW;
        var setItemList = new List<tagItemData>();
        // Guards the empty bag. With 0 items, max is -1, so row 0 gets a count of -1-0+1 = 0,
        // GetRange is skipped and the container receives an empty list.
        if (curSort - startIndex + 1 > 0)
            setItemList = itemDataList.GetRange(startIndex, curSort - startIndex + 1);
        // A reused cell keeps its old container, so the current data, click action, selected id,
        // red-point ids and new-state flag are pushed on every call.
        var partCell = cell.content.GetComponent<PartItemCellContainer>();
        partCell.UpdateContainerItem(setItemList, itemClickAction, curSelectId, hotPointIdList, isShowNewState);

        return cell;
    }

    /// <summary>
    /// Every row uses the same fixed spacing of 110, whatever its index.
    /// </summary>
    public float SpacingForRow(ListView listView, int row)
    {
        return 110;
    }

    /// <summary>
    /// Ceiling division of the item count by the row width. For 10 items, 10/4 = 2 with remainder
    /// 2, so 2+1 = 3 rows. For 8 items there are 2 rows, and for 0 items there are 0 rows.
    /// </summary>
    public uint CountOfRows(ListView listView)
    {
        uint num = (uint)itemDataList.Count/CELL_COUNT_PER_ROW;

        uint mul = (uint) ((itemDataList.Count%CELL_COUNT_PER_ROW) == 0 ? 0 : 1);

        return num + mul;
    }

    #region redpoint
    /// <summary>
    /// Both subscriptions share one handler, which switches on the node type.
    /// </summary>
    private void AddRedPointListener()
    {
        RedPointManager.Instance.AddRedPointEvent(RedPointType.ITEM_BAG_ALL_BTN, this, SetRefPointState);
        RedPointManager.Instance.AddRedPointEvent(RedPointType.ITEM_BAG_CONSUME_BTN, this, SetRefPointState);
    }

    /// <summary>
    /// Only the two subscribed types are handled; any other type changes nothing. Visibility is
    /// read from the node's "default" key.
    /// </summary>
    private void SetRefPointState(RedPointNode node)
    {
        var type = node.GetNodeType();
        switch (type)
        {
            case RedPointType.ITEM_BAG_ALL_BTN:
                allBtnRedPoint.SetActive(node.IsShow("default"));
                break;
            case RedPointType.ITEM_BAG_CONSUME_BTN:
                consumeBtnRedPoint.SetActive(node.IsShow("default"));
                // Only the Consume node supplies ids for the cells. They reach the cells the next
                // time rows are drawn.
                hotPointIdList = node.GetNodeIdList().ToList();
                break;
        }
    }
    #endregion
}
