/*
 * Shared store manager, created on first access to instance, that listens for store events and
 * runs timers and auto-sell around the store screen. Its constructor registers handlers for store
 * sync, purchase, refresh, exchange, draw and view events and keeps each unregister action; the
 * finalizer calls the ones that are non-null. Purchase responses close the detail view, update the
 * stored commodity count and notify the view logic. InitStoreCloseTimer collects interval stores
 * still open for the player's VIP level and polls them every second, raising CloseStore as each
 * one expires. Opening the store can also show an auto-sell dialog for items of consume type 15,
 * and it sends a get-store request for the general store only.
 */
using System.Collections.Generic;
using NSGameData;
using Store;
using UnityEngine;
using GameFramework;
using System;
using MultiTasks;
using Privilege;
using System.Collections;

//商店逻辑层数据和消息事件处理
public class StoreMgr 
{
    public Dictionary<eStoreType, StoreData> storeDic = new Dictionary<eStoreType, StoreData>(); //所有商店数据
    public Hashtable m_StoreMap = new Hashtable();

    /// <summary>
    /// Items last offered for auto-sell; AutoSellItem sends this list, so it has to match what the
    /// dialog showed.
    /// </summary>
    private List<tagItemData> sellItemList = new List<tagItemData>();

    private static StoreMgr m_Instance;//单例

    /// <summary>
    /// Each of these fields holds the action returned by Register, called in the finalizer to
    /// remove that handler.
    /// </summary>
    private Action undescribeSyncStore;
    private Action undescribeSyncStoreNotRefresh;
    private Action undescribeBuyCommodity;
    private Action undescribeRefreshStore;
    private Action undescribeSyncCurrency;
    private Action undescribeExchangeItem;
    private Action undescribeDrawSuccess;
    private Action undescribeRefreshExchangeItem;
    private Action undescribeViewStore;

    /// <summary>
    /// The action returned by the latest AsynUITask.Run for the close-timer poll; both
    /// RemoveStoreCloseTime and StoreCloseTimer invoke it.
    /// </summary>
    private Action storeCloseTimer;

    /// <summary>
    /// Interval stores still waiting to close, filled by InitStoreCloseTimer and drained by
    /// StoreCloseTimer.
    /// </summary>
    private List<StoreData> closeList = new List<StoreData>();

    public StoreMgr()
    {
        undescribeSyncStore = UIEventSystem.UIEventMgr.Register(Store.StoreEvents.SyncStore.ToString(), (type, arg) =>
        {
            // The event argument is a single StoreData, wrapped in a one-item list for
            // SyncStoreList; a non-StoreData argument becomes a null entry.
            StoreData data = arg as StoreData;

            List<StoreData> list = new List<StoreData>();
            list.Add(data);
            if (list != null)
            {
                //处理同步商店数据的逻辑
                SyncStoreList(list);
            }
        });
        undescribeSyncStoreNotRefresh = UIEventSystem.UIEventMgr.Register(Store.StoreEvents.SyncStoreNotRefresh.ToString(), (type, arg) =>
        {
            StoreData data = arg as StoreData;

            List<StoreData> list = new List<StoreData>();
            list.Add(data);
            if (list != null)
            {
                SyncStoreListNotRefresh(list);
            }
        });
        undescribeBuyCommodity = UIEventSystem.UIEventMgr.Register(Store.StoreEvents.BuyCommodity.ToString(), (type, arg) =>
        {
            // The argument must be a StoreResponse, because the direct cast throws for anything
            // else.
            Store.StoreResponse response = (Store.StoreResponse)arg; ;
            int storeType = response.storeType;
            Store.tagCommodity commodity = response.commodity;
            BuyCommodity(storeType, commodity);
        });
        undescribeRefreshStore = UIEventSystem.UIEventMgr.Register(Store.StoreEvents.RefreshStore.ToString(), (type, arg) =>
        {
            UIStoreView view = (UIStoreView)UIManager.Instance.GetView(ViewID.UIStoreView);
            StoreViewLogic.GetInstance().RefreshData();
        });
        undescribeExchangeItem = UIEventSystem.UIEventMgr.Register(Store.StoreEvents.ExchangeCommodity.ToString(), (type, arg) =>
        {
            WakenPieceExchangeLogic.GetInstance().SetUpdateState();
        });
        undescribeDrawSuccess = UIEventSystem.UIEventMgr.Register(Store.StoreEvents.WakenRewardDraw.ToString(), (type, arg) =>
        {
            Store.StoreResponse response = (Store.StoreResponse)arg;
            StoreViewLogic.GetInstance().DrawSuccessNotify(response.rewards);
        });
        undescribeRefreshExchangeItem = UIEventSystem.UIEventMgr.Register(Store.StoreEvents.RefreshExchangeItem.ToString(), (type, arg) =>
        {
            WakenPieceExchangeLogic.GetInstance().SetUpdateState();
        });
        undescribeViewStore = UIEventSystem.UIEventMgr.Register(Store.StoreEvents.ViewStore.ToString(), (type, arg) =>
        {
            StoreViewLogic.GetInstance().RefreshStoreButton();
        });
    }

    public static StoreMgr instance
    {
        get
        {
            // Created on first access and kept from then on; the constructor registers every
            // handler at that moment.
            if (m_Instance == null)
            {
                m_Instance = new StoreMgr();
            }

            return m_Instance;
        }
    }

    /// <summary>
    /// When the object is finalized, each stored handler is unregistered.
    /// </summary>
    ~StoreMgr()
    {
        if (undescribeSyncStore != null)
        {
            undescribeSyncStore();
        }
        if (undescribeBuyCommodity != null)
        {
            undescribeBuyCommodity();
        }
        if (undescribeRefreshStore != null)
        {
            undescribeRefreshStore();
        }
        if (undescribeSyncStoreNotRefresh != null)
        {
            undescribeSyncStoreNotRefresh();
        }
        if (undescribeSyncCurrency != null)
        {
            undescribeSyncCurrency();
        }
        if (undescribeExchangeItem != null)
        {
            undescribeExchangeItem();
        }
        if (undescribeDrawSuccess != null)
        {
            undescribeDrawSuccess();
        }
        if (undescribeRefreshExchangeItem != null)
        {
            undescribeRefreshExchangeItem();
        }

        if (undescribeViewStore != null)
        {
            undescribeViewStore();
        }
    }

    public void SyncStoreList(List<StoreData> list)
    {
        // An empty list does nothing; otherwise the view logic is told to update, whatever the
        // list contains.
        if (list.Count <= 0)
        {
            return;
        }
        StoreViewLogic.GetInstance().SetUpdateState();

    }
    public void SyncStoreListNotRefresh(List<StoreData> list)
    {
        if (list.Count <= 0)
        {
            return;
        }

    }

    /// <summary>
    /// Orders commodities by solt, ascending, in the shape of a Comparison.
    /// </summary>
    int Compare(CommodityData left, CommodityData right)
    {
        return SortUtil.CompareAscending(left.solt, right.solt);
    }

    public void BuyCommodity(int storeType,Store.tagCommodity commodity)
    {
        // The detail view is closed before any check, so it closes even when the purchase data is
        // missing.
        UIStoreDetial view = (UIStoreDetial)UIManager.Instance.GetView(ViewID.UIStoreDetailView);
        UIManager.Instance.CloseView(view);

        eStoreType type = (eStoreType)storeType;
        StoreData store = GameData.Instance.getStoreByType(type);
        if (store == null)
        {
            GameUtil.ShowError(ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("933").Text);
            return;
        }
        if (commodity == null)
        {
            return;
        }
        // Finds the stored commodity by id, and only count is copied over from the response.
        CommodityData content = store.commodity.Find((CommodityData s) =>
        {
            return s.id == commodity.id;
        });

        if (content != null)
            content.count = commodity.count;
        // BuySucceed is called even when no match was found, and in that case it receives null.
        StoreViewLogic.GetInstance().BuySucceed(content);
    }

    public void InitStoreCloseTimer()
    {
        var storeList = GameData.Instance.getStoreList();
        tagPlayerData data = GameData.MainRole;

        closeList.Clear();

        foreach (StoreData sd in storeList)
        {
            // A store qualifies only if it is an Interval store and the player's VIP is below its
            // vipLimit; the first test is implied by the last.
            if (sd.existType != eStoreExistType.Always
                && data.Vip < sd.cfg.vipLimit
                && sd.existType == eStoreExistType.Interval)
            {
                // Milliseconds left = lastRefreshTime + existMin minutes − server time. For
                // example, a store refreshed 10 minutes ago with existMin 30 has 1,200,000 ms
                // left, so ts is 1200.
                var timestamp = sd.lastRefreshTime -  TimeUtil.GetServerTime() + sd.cfg.existMin * 60 * 1000;
                int ts = (int)(timestamp / 1000);

                if (ts > 0)
                {
                    closeList.Add(sd);
                }
            }
        }
       
        // The poll starts after one second even when no store qualified; that first poll then
        // invokes the returned action.
        storeCloseTimer = AsynUITask.Run(1f,StoreCloseTimer);
    }

    public void StoreCloseTimer()
    {
        for (int nIdx = 0; nIdx < closeList.Count; nIdx++)
        {
            var sd = closeList[nIdx];
            // Each tick uses the same remaining-time formula as InitStoreCloseTimer, against the
            // current server time.
            var timestamp = sd.lastRefreshTime - TimeUtil.GetServerTime() + sd.cfg.existMin * 60 * 1000;
            
            int ts = (int)(timestamp / 1000);
            if (ts <= 0)
            {
                NotifyRemoveExpireStore(sd.type);
                closeList.RemoveAt(nIdx);
            }
        }

        // While stores remain, another one-second task is scheduled and its action replaces
        // storeCloseTimer; once the list is empty, the stored action is invoked.
        if (closeList.Count > 0)
        {
            storeCloseTimer = AsynUITask.Run(1f,StoreCloseTimer);
        }
        else
        {
            if (storeCloseTimer != null)
            {
                storeCloseTimer();
            }
        }
    }

    public void NotifyRemoveExpireStore(eStoreType type)
    {
        UIEventSystem.UIEventMgr.Raise(Store.StoreEvents.CloseStore.ToString(),type);
    }

    public void RemoveStoreCloseTime()
    {
        if (storeCloseTimer != null)
        {
            storeCloseTimer();
        }
    }
    public void checkAutoSell()
    {
        // Items come from GameData filtered by consume type 15, and any non-empty result opens the
        // dialog.
        List<tagItemData> list = GameData.Instance.GetItemDataByConsumeType(15);

        if (list.Count > 0)
        {
            ShowAutoSellView(list);
        }
    }

    private void ShowAutoSellView(List<tagItemData> list)
    {
        sellItemList.Clear();
        // After this line the field refers to the list GameData returned, not to a copy.
        sellItemList = list;
        UIAutoSell view = UIAutoSell.Show(sellItemList);
        view.BindingControl();
        view.SetAutoSellHandler(AutoSellItem);
    }

    public void AutoSellItem()
    {
        // Closes the dialog, then sends the whole remembered list in one sell request.
        UIAutoSell view = (UIAutoSell)UIManager.Instance.GetView(ViewID.UIAutoSellView);
        UIManager.Instance.CloseView(view);

        NetMsg_ItemBag.SellItemsRequest(sellItemList);
    }

    public void ShowStoreViewByInt(int type,bool isGoTo = true)
    {
        ShowStoreView((eStoreType)type,isGoTo);
    }

    public void ShowStoreView(eStoreType type = eStoreType.General,bool isGoTo = true)
    {
        // SendOpenViewMsg is passed as the open callback, so the view logic decides when the store
        // request goes out.
        StoreViewLogic.GetInstance().ShowView(type, SendOpenViewMsg,isGoTo);
    }

    private void SendOpenViewMsg(eStoreType type)
    {
        // Only the general store fetches data on opening; every other type returns without a
        // request.
        if (type != eStoreType.General)
        {
            return;
        }
        StoreRequest request = new StoreRequest();
        request.requestType = eStoreRequestType.CG_GET_STORE;
        request.storeType = (int)type;

        // The request carries CG_GET_STORE and the store type as an int, and null is passed in the
        // response-callback slot.
        RequestSender.SendMessage<StoreRequest, StoreResponse>(MsgDef.Command.STORE_COMMAND,request, null);
    }
    
    /// <summary>
    /// Runs the same three checks as StoreLogic.CheckCanOpenStore(eStoreType): the config is
    /// present, the level is reached and the store data is present.
    /// </summary>
    public static bool CheckCanOpenStore(eStoreType storeType)
    {
        StoreCfg cfg = StoreHelper.instance.GetStoreCfg(storeType);
        if (cfg == null)
        {
            return false;
        }
        tagPlayerData player = GameData.MainRole;
        if (player.Level < cfg.levelLimit)
        {
            return false;
        }
        StoreData store = GameData.Instance.getStoreByType(storeType);
        if (store == null)
        {
            return false;
        }
        
        return true;
    }

}
