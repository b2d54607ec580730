/*
 * Drives the store screen, which has a tab list of stores, a commodity grid for ordinary stores
 * and an awaken lottery panel. The view holds no game rules of its own. OnShowView subscribes to
 * the CloseStore event and asks StoreViewLogic to initialise, and that logic then pushes data
 * through the Binding and Set methods and hands in button handlers through the Click methods. Tab
 * clicks are sent back to StoreViewLogic with the store type of the clicked button. Tabs,
 * commodity cells and reward preview cells are pooled: existing children or list entries are
 * reused, new ones are taken from UIPoolManager, and surplus ones are deactivated instead of
 * destroyed.
 */
using UnityEngine;
using GameFramework;
using System.Collections.Generic;
using System;
using MultiTasks;
using Store;

public class UIStoreView : UIBaseView
{
    /// <summary>
    /// Prefab path used for each cell in the awaken reward preview table.
    /// </summary>
    string item_cell = "Assets/UIPrefab/MainCity/ItemBag/Cell_1.prefab";
    Transform tMainStore;
    GameObject btnRefresh;//刷新按钮
    GameObject btnClose;//界面关闭按钮
    GameObject btnReward;//查看奖励
    GameObject btnPieceExchange;//碎片兑换
    GameObject btnBuyOne;//单次抽奖
    GameObject buyOneHotPoint;//单次抽奖红点提示
    GameObject btnBuyTen;//十次
    GameObject currency;
    UISprite currencyIcon;
    UILabel cost;
    UILabel lblRefreshTime;//界面时间
    UILabel lblCurrentText;
    UILabel lblBtnBuyOneText;
    GameObject wakenPiece;//碎片数量提示
    UISprite wakenPieceIcon;//碎片图标
    UILabel lblWakenPiece;//碎片数量
    UILabel lblBuyOnePrice;
    UILabel lblBuyTenPrice;
    UISprite buyOneConsumeIcon;
    UISprite buyTenCOnsumeIcon;
    UITable tableExpectReward;//奖励预览
    UIScrollView buttonScrollView;
    UIGrid tButtonList;
    Transform tSubStore;
    Transform tAwaken;
    UIGrid gridCommodityList;
    UIScrollView scrollViewCommoditys;
    /// <summary>
    /// Pool of commodity cells under gridCommodityList; an inactive entry counts as free for reuse.
    /// </summary>
    List<PartCommodity> listPartCommodity = new List<PartCommodity>();
    /// <summary>
    /// Maps each displayed store type to its tab button, rebuilt by BindingStoreTab and used for
    /// hot points and scroll positioning.
    /// </summary>
    Dictionary<eStoreType, StoreButtonItem> storeButtonList = new Dictionary<eStoreType, StoreButtonItem>();
    string storeBtnItem;
    string partCommodityItem;
    GameObject closeBoxEffect;
    GameObject openBoxEffect;
    Action InitViewAction;
    /// <summary>
    /// Collects the unsubscribe actions from event registration, and OnHideView runs it.
    /// </summary>
    Action cancelAct;

    /// <summary>
    /// The type argument is not passed on here; the view opens with only the view id and the
    /// optional active event.
    /// </summary>
    public static UIStoreView Show(eStoreType type = eStoreType.General, UIActiveEvent activeEvent = null)
    {
        return UIManager.Instance.ShowView<UIStoreView>(ViewID.UIStoreView, activeEvent);
    }

    /// <summary>
    /// All node lookups use fixed prefab paths, so a renamed node makes Find return null and the
    /// chained call throws.
    /// </summary>
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        tMainStore = this.transform;
        tSubStore = tMainStore.Find("offset/Store");
        tAwaken = tMainStore.Find("offset/Awaken");
        btnClose = tMainStore.Find("offset/Btn_Back").gameObject;
        btnRefresh = tMainStore.Find("offset/Store/Btn_Refresh").gameObject;
        buttonScrollView = tMainStore.Find("offset/Scroll View").GetComponent<UIScrollView>();
        tButtonList = tMainStore.Find("offset/Scroll View/ButtonList").GetComponent<UIGrid>();
        lblRefreshTime = tMainStore.Find("offset/Store/RefreshTime").GetComponent<UILabel>();
        scrollViewCommoditys = tMainStore.Find("offset/Store/Scroll View").GetComponent<UIScrollView>();
        gridCommodityList = tMainStore.Find("offset/Store/Scroll View/Grid").GetComponent<UIGrid>();
        currency = tMainStore.Find("offset/Store/Speed").gameObject;
        currencyIcon = tMainStore.Find("offset/Store/Speed/ect").GetComponent<UISprite>();
        cost = tMainStore.Find("offset/Store/Speed/num").GetComponent<UILabel>();
        btnReward = tMainStore.Find("offset/Awaken/Btn_Reward").gameObject;
        btnPieceExchange = tMainStore.Find("offset/Awaken/Bottem/Btn_Exchange").gameObject;
        lblCurrentText = tMainStore.Find("offset/Awaken/BuyOnce/Current").GetComponent<UILabel>();
        lblBtnBuyOneText = tMainStore.Find("offset/Awaken/BuyOnce/Btn_BuyOnce/Label").GetComponent<UILabel>();
        btnBuyOne = tMainStore.Find("offset/Awaken/BuyOnce/Btn_BuyOnce").gameObject;
        buyOneHotPoint = tMainStore.Find("offset/Awaken/BuyOnce/Btn_BuyOnce/HotPoint").gameObject;
        btnBuyTen = tMainStore.Find("offset/Awaken/BuyTenth/Btn_BuyTenth").gameObject;
        lblWakenPiece = tMainStore.Find("offset/Awaken/Bottem/Speed/num").GetComponent<UILabel>();
        wakenPieceIcon = tMainStore.Find("offset/Awaken/Bottem/Speed/ect").GetComponent<UISprite>();
        lblBuyOnePrice = tMainStore.Find("offset/Awaken/BuyOnce/Speed/num").GetComponent<UILabel>();
        buyOneConsumeIcon = tMainStore.Find("offset/Awaken/BuyOnce/Speed/ect").GetComponent<UISprite>();
        lblBuyTenPrice = tMainStore.Find("offset/Awaken/BuyTenth/Speed/num").GetComponent<UILabel>();
        buyTenCOnsumeIcon = tMainStore.Find("offset/Awaken/BuyTenth/Speed/ect").GetComponent<UISprite>();
        tableExpectReward = tMainStore.Find("offset/Awaken/Bottem/Table").GetComponent<UITable>();
        closeBoxEffect = tMainStore.Find("offset/Awaken/fx_baoxiang").gameObject;
        openBoxEffect = tMainStore.Find("offset/Awaken/fx_Openchest").gameObject;
        storeBtnItem = StoreButtonItem.GetIconPrefab();
        partCommodityItem = PartCommodity.GetIconPrefab();
    }

    protected override void OnShowView()
    {
        base.OnShowView();

        // The event parameter arrives as a boxed int and is cast to eStoreType; a null parameter
        // is ignored, so no store is closed.
        cancelAct += UIEventSystem.UIEventMgr.Register(StoreEvents.CloseStore.ToString(), (type, param) =>
        {
            if (param == null)
                return;
            eStoreType sType = (eStoreType)(int)param;
            StoreViewLogic.GetInstance().StoreCloseHandler(sType);
        });

        // Initialisation is left to StoreViewLogic, which fills this view through its public
        // setters after the event listener is in place.
        StoreViewLogic.GetInstance().InitView();
    }

    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);

        cancelAct.DoOnceNull();
    }

    /// <summary>
    /// Rebuilds the tab list from all stores, sorted by the config order field, and marks the tab
    /// matching the given type as toggled on. tempID counts only the tabs actually shown, so Index
    /// is a position in the visible list, not in the store data.
    /// </summary>
    public void BindingStoreTab(eStoreType type)
    {
        storeButtonList.Clear();
        var storeDataList = NSGameData.GameData.Instance.getStoreList();
        Transform childTrans = tButtonList.transform;
        int childCount = childTrans.childCount;
        List<StoreData> sortList = storeDataList.ToList();
        sortList.Sort((x, y) => { return x.cfg.order.CompareTo(y.cfg.order); });
        int tempID = 0;
        foreach (StoreData item in sortList)
        {
            if (item.existType == eStoreExistType.Interval)
            {
                // Remaining lifetime in milliseconds is the last refresh time minus now, plus
                // existMin minutes. For example, existMin 30 with the last refresh 10 minutes ago
                // leaves 1,200,000 ms, which is 1200 s, so the tab is shown. Anything under one
                // second truncates to 0 and the store is skipped.
                long time = item.lastRefreshTime - TimeUtil.GetServerTime() + item.cfg.existMin * 60 * 1000;
                int m_secd = (int)(time / 1000);
                if (m_secd <= 0)
                    continue;
            }
            StoreButtonItem btnItem = null;
            if (tempID >= childCount)
            {
                btnItem = UIPoolManager.Instance.GetUIPrefab(storeBtnItem, ViewID.UIStoreView).AddComponent<StoreButtonItem>();
                UIUtility.AddChildToTarget(tButtonList.gameObject, btnItem.gameObject);
            }
            else
            {
                btnItem = childTrans.GetChild(tempID).GetComponent<StoreButtonItem>();
                // A reused child without the component is replaced by a fresh pooled button
                // appended to the grid.
                if(btnItem == null)
                {
                    btnItem = UIPoolManager.Instance.GetUIPrefab(storeBtnItem, ViewID.UIStoreView).AddComponent<StoreButtonItem>();
                    UIUtility.AddChildToTarget(tButtonList.gameObject, btnItem.gameObject);
                }
                btnItem.gameObject.SetActive(true);
            }
            btnItem.SetStoreNameLight(item.cfg.name);
            btnItem.SetStoreNameNormal(item.cfg.name);
            btnItem.SetStoreType(item.type);
            btnItem.SetHotPointActive(item.refresh);
            btnItem.Index = tempID;

            if (item.type == type)
            {
                UIToggle toggleBtn = btnItem.gameObject.GetComponent<UIToggle>();
                // Only the matching store's toggle is set; the others keep whatever toggle state
                // they already had.
                toggleBtn.Set(true);
            }
            tempID++;
            // Dictionary.Add throws if two stores in the list share a type.
            storeButtonList.Add(item.type, btnItem);
            btnItem.gameObject.GetEvtListener().onClick = StoreButtonClick;
        }
        // Surplus children beyond the visible tab count are hidden, not removed, so later calls
        // can reuse them.
        if (tempID <= childCount)
        {
            for (int i = tempID; i < childCount; i++)
            {
                childTrans.GetChild(i).gameObject.SetActive(false);
            }
        }
        tButtonList.Reposition();
        buttonScrollView.ResetPosition();
    }

    /// <summary>
    /// Returns the first inactive pooled cell after switching it on. If none is free, it creates
    /// one from the UI pool, initialises it, parents it to the grid and adds it to the list, so the
    /// pool only grows.
    /// </summary>
    PartCommodity GetUnusePartCommodity()
    {
        for (int i = 0; i < listPartCommodity.Count; i++)
        {
            if (!listPartCommodity[i].gameObject.activeSelf)
            {
                listPartCommodity[i].gameObject.SetActive(true);
                return listPartCommodity[i];
            }
        }
        PartCommodity commodity = UIPoolManager.Instance.GetUIPrefab(partCommodityItem, ViewID.UIStoreView).AddComponent<PartCommodity>();
        commodity.Init();
        UIUtility.AddChildToTarget(gridCommodityList.gameObject, commodity.gameObject);
        listPartCommodity.Add(commodity);
        return commodity;
    }

    void SetAllPartCommodityUnuse()
    {
        for (int i = 0; i < listPartCommodity.Count; i++)
        {
            listPartCommodity[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Deactivates every cell and then reactivates one per commodity in list order, so cell i shows
    /// commodity i. With an empty commodity list every cell stays hidden.
    /// </summary>
    public void BindingStoreCommodityData(StoreData store)
    {
        SetAllPartCommodityUnuse();
        List<CommodityData> itemList = store.commodity;
        for (int i = 0; i < itemList.Count; i++)
        {
            PartCommodity commodity = GetUnusePartCommodity();
            commodity.SetData(itemList[i],true);
        }

        gridCommodityList.Reposition();
    }

    /// <summary>
    /// Binds item ids to cells in the preview table by position, renaming each cell to "Cell_" plus
    /// its id. Every cell is wrapped in a new GoodsCell, drawn at 0.7 scale with selection off, and
    /// shows tips on press. The table is not repositioned here; RepositionNow does that.
    /// </summary>
    public void BindingWakenRewardPreview(List<int> previewList)
    {
        
        Transform childlist = tableExpectReward.transform;
        int childCount = tableExpectReward.transform.childCount;
        int dataIndex = 0;

        foreach (int item in previewList)
        {
            GoodsCell cell;

            if (dataIndex >= childlist.childCount)
            {
                GameObject iGameObject = UIPoolManager.Instance.GetUIPrefab(item_cell, ViewID.UIStoreView);
                UIUtility.AddChildToTarget(tableExpectReward.gameObject, iGameObject);
                iGameObject.name = "Cell_" + item;
                cell = new GoodsCell(iGameObject);
            }
            else
            {
                GameObject iGameObject = childlist.GetChild(dataIndex).gameObject;
                iGameObject.SetActive(true);
                iGameObject.name = "Cell_" + item;
                cell = new GoodsCell(iGameObject);
            }
            tagItemData temp = new tagItemData();
            temp.init(item);
            cell.SetData(temp);
            cell.SetPressShowTips(true, item);
            cell.SetScale(0.7f);
            cell.SetSelectStatus(false);
            dataIndex++;
        }
        if (dataIndex <= childCount)
        {
            for (int i = dataIndex; i < childCount; i++)
            {
                GameObject iGameObject = childlist.GetChild(i).gameObject;
                // Surplus cells are deactivated here; reused cells are reactivated when bound above.
                iGameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Lays out the preview table and commodity grid, then resets the commodity scroll view so the
    /// reset uses the new layout.
    /// </summary>
    public void RepositionNow()
    {
        tableExpectReward.Reposition();
        gridCommodityList.Reposition();
        scrollViewCommoditys.ResetPosition();
    }

    /// <summary>
    /// The awaken store swaps the sub-store panel for the awaken panel. Every other type shows the
    /// sub-store panel and hides the awaken one, so the two panels are never both shown after this
    /// call.
    /// </summary>
    public void ActiveStore(eStoreType type)
    {
        switch (type)
        {
            case eStoreType.Waken:
                tSubStore.gameObject.SetActive(false);
                tAwaken.gameObject.SetActive(true);
                break;
            default:
                if (!tSubStore.gameObject.IsTruelyActive())
                {
                    tSubStore.gameObject.SetActive(true);
                }
                tAwaken.gameObject.SetActive(false);
                break;
        }

        RepositionNow();
    }

    /// <summary>
    /// Redraws every pooled cell whose currentID matches the bought commodity, including cells that
    /// are currently inactive. It passes false as the second argument, where the initial binding
    /// passes true.
    /// </summary>
    public void BuySuccess(CommodityData commodity, StoreData store)
    {
        for (int i = 0; i < listPartCommodity.Count; i++)
        {
            if (listPartCommodity[i].currentID == commodity.id)
            {
                listPartCommodity[i].SetData(commodity, false);
            }
        }
    }

    public void SetRefreshText(string value)
    {
        lblRefreshTime.text = value;
    }

    public void SetCostText(string value)
    {
        cost.text = value;
    }

    public void SetCurrencyActive(bool blnActive)
    {
        currency.gameObject.SetActive(blnActive);
    }

    public void SetCurrencyIcon(string spriteName)
    {
        currencyIcon.spriteName = spriteName;
    }

    public void SetWakenPiece(string value)
    {
        lblWakenPiece.text = value;
    }

    public void SetWakenPieceIcon(string spriteName)
    {
        wakenPieceIcon.spriteName = spriteName;
    }

    public void SetBuyOneConsumeIcon(string spriteName)
    {
        buyOneConsumeIcon.spriteName = spriteName;
    }

    public void SetBuyTenConsumeIcon(string spriteName)
    {
        buyTenCOnsumeIcon.spriteName = spriteName;
    }

    public void SetBuyOnePrice(string value)
    {
        lblBuyOnePrice.text = value;
    }

    public void SetBtn_RefreshInfo(string info)
    {
        // The label is looked up on each call rather than cached during binding.
        btnRefresh.transform.FindChild("Label").GetComponent<UILabel>().text = info;
    }

    public void SetBuyTenPrice(string value)
    {
        lblBuyTenPrice.text = value;
    }

    public void SetCurrentTips(string value)
    {
        lblCurrentText.text = value;
    }

    public void SetBtnBuyOneButtonText(string value)
    {
        lblBtnBuyOneText.text = value;
    }

    /// <summary>
    /// The open and closed chest effects are kept mutually exclusive.
    /// </summary>
    public void ProceeBoxEffect(bool blnOpen)
    {
        closeBoxEffect.SetActive(!blnOpen);
        openBoxEffect.SetActive(blnOpen);
    }

    /// <summary>
    /// Reads the price back from the label text, so int.Parse throws unless SetBuyOnePrice was
    /// given a plain integer string.
    /// </summary>
    public int GetBuyOneConsume()
    {
        int info = int.Parse(lblBuyOnePrice.text);
        return info;
    }

    public int GetBuyTenConsume()
    {
        // Same rule as GetBuyOneConsume, applied to the ten-draw price label.
        int info = int.Parse(lblBuyTenPrice.text);
        return info;
    }

    /// <summary>
    /// Store types without a displayed tab, such as expired interval stores, are quietly skipped.
    /// </summary>
    public void SetStoreButtonActive(eStoreType type, bool value)
    {
        StoreButtonItem btnItem;
        storeButtonList.TryGetValue(type, out btnItem);
        if (btnItem != null)
        {
            btnItem.SetHotPointActive(value);
        }
    }

    public void SetBuyOneHotPoint(bool value)
    {
        buyOneHotPoint.SetActive(value);
    }

    public void SetInitViewAction(Action action)
    {
        InitViewAction = action;
    }

    public void SetButtonScrollViewPosition(eStoreType type)
    {
        StoreButtonItem item;
        storeButtonList.TryGetValue(type, out item);
        if (item == null)
            return;
        // The scroll target is the tab's one-based position over the number of tabs. For example,
        // Index 2 of 5 tabs gives 3/5 = 0.6.
        float moveDistanceRate = (float)(item.Index + 1) / (float)storeButtonList.Count;
        GameUtil.ScrollTo(buttonScrollView, 0f, moveDistanceRate);
    }

    public void CloseClick(Action callback)
    {
        this.btnClose.GetComponent<UIButton>().SetClickEvent(callback);
    }

    public void RefreshClick(Action callback)
    {
        this.btnRefresh.GetComponent<UIButton>().SetClickEvent(callback);
    }

    public void ExchangeClick(Action action)
    {
        this.btnPieceExchange.GetComponent<UIButton>().SetClickEvent(action);
    }

    public void ViewRewardClick(Action action)
    {
        this.btnReward.GetComponent<UIButton>().SetClickEvent(action);
    }

    /// <summary>
    /// Depends on the clicked object carrying the StoreButtonItem that BindingStoreTab attached.
    /// </summary>
    public void StoreButtonClick(GameObject obj)
    {
        StoreButtonItem item = obj.GetComponent<StoreButtonItem>();
        StoreViewLogic.GetInstance().OnStoreButtonClick(item.GetStoreType());
    }

    public void DrawOneClick(Action action)
    {
        this.btnBuyOne.GetComponent<UIButton>().SetClickEvent(action);
    }

    public void DrawTenClick(Action action)
    {
        this.btnBuyTen.GetComponent<UIButton>().SetClickEvent(action);
    }
}
