/*
 * Opens and tracks the main store screen for one store type at a time, through a single static
 * StoreLogic instance that every static method reaches. ShowView checks the level and store data
 * and, for interval stores, the remaining open time. It then shows UIStore, runs the caller's
 * callback, triggers the auto-sell check, wires the refresh button and invokes StoreMgr's
 * close-timer action. A manual refresh compares refresh counts with the store config and a
 * privilege-based free limit. It then either sends the refresh at once or asks for confirmation,
 * with the cost read from an underscore-separated config string.
 */
using UnityEngine;
using System.Collections.Generic;
using Store;
using System;
using GameFramework;
using ProtoBuf;
using Privilege;
using NSGameData;

public class StoreLogic
{
    /// <summary>
    /// Cached store screen; getView replaces it with whatever UIManager holds under
    /// ViewID.UIStoreView.
    /// </summary>
    private UIStore storeView;
    /// <summary>
    /// Store data for m_type, read again from GameData on refresh, on a type switch and after a
    /// purchase.
    /// </summary>
    private StoreData store;
    private eStoreType m_type;
    private TimeSpan retime;
    /// <summary>
    /// The callback given to ShowView; setStoreType calls it again on every type switch, so a
    /// ShowView must have set it first.
    /// </summary>
    private Action<eStoreType> openCallback;

    private Dictionary<int, PartCommodity> partCommoditys = new Dictionary<int, PartCommodity>();
    public StoreLogic()
    {
    }
    /// <summary>
    /// The one instance behind all the static entry points; its fields carry state from ShowView to
    /// the later static calls.
    /// </summary>
    private static StoreLogic m_StoreLogic = new StoreLogic();

    //打开商店界面
    public static UIStore ShowView(eStoreType type,Action<eStoreType> action)
    {
        return m_StoreLogic.processShowView(type,action);
    }

    private UIStore processShowView(eStoreType type,Action<eStoreType> action)
    {
        // m_type is set before the check because CheckCanOpenStore reads it, and it stays set even
        // when opening fails.
        m_type = type; 
        if (!CheckCanOpenStore())
        {
            return null;
        }
        storeView = UIStore.Show(type, null);
        openCallback = action;
        // The callback runs right after the view is shown and before store is loaded into this
        // object.
        openCallback(type);
        StoreMgr.instance.checkAutoSell();
        storeView.SetRefreshClickCallback(OnRefreshClick);
        store = GameData.Instance.getStoreByType(type);
        // Invokes the action StoreMgr kept from its last close-timer task.
        StoreMgr.instance.RemoveStoreCloseTime();
        return storeView;
    }

    private bool CheckCanOpenStore()
    {
        StoreCfg cfg = StoreHelper.instance.GetStoreCfg(m_type);
        if (cfg == null)
        {
            return false;
        }
        tagPlayerData player = GameData.MainRole;
        if (player.Level < cfg.levelLimit)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("926").Text + @cfg.levelLimit + ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("927").Text);
            return false;
        }
        StoreData store = GameData.Instance.getStoreByType(m_type);
        if (store == null)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("928").Text);
            return false;
        }
        // Interval stores also need time left: UIStore.CountDown computes it for m_type, and a
        // result of zero or less raises CloseStore and refuses to open.
        if (store != null && store.existType == eStoreExistType.Interval)
        {
            UIStore.CountDown(m_type);
            if (UIStore.getM_nSecD() <= 0)
            {
                UIEventSystem.UIEventMgr.Raise(Store.StoreEvents.CloseStore.ToString(),store.type);
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("929").Text);
                return false;
            }
        }
        return true;
    }
    //检查是否可以打开商店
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

    //点击手动刷新
    private void OnRefreshClick()
    {   
        // refreshNum counts the refreshes used, and once it reaches cfg.refreshCount no more are
        // allowed.
        if (store.refreshNum >= store.cfg.refreshCount)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("930").Text);
            return;
        }
        bool b = false;
        // limit stays 0 for store types not listed in the switch, so every refresh of those goes
        // down the paid path.
        int limit = 0;
        switch (m_type)
        {
            case eStoreType.General:
                limit = PrivilegeDataMgr.GetIntVal(
                        StorePrivilegeNames.GENERAL_STORE_REFRESH_LIMIT,
                        out b, 1);
                break;
            case eStoreType.Secret:
                limit = PrivilegeDataMgr.GetIntVal(
                        StorePrivilegeNames.SECRET_STORE_REFRESH_LIMIT,
                        out b, 1);
                break;
            case eStoreType.Blackmark:
                limit = PrivilegeDataMgr.GetIntVal(
                        StorePrivilegeNames.BLACK_MARK_STORE_REFRESH_LIMIT,
                        out b, 1);
                break;
        }
        // The store is read again so that freeRefreshNum is current before the comparison.
        store = GameData.Instance.getStoreByType(m_type);
        if (store.freeRefreshNum < limit)
        {
            NetMsg_Store.SendRefreshStore(m_type);
        }
        else
        {
            // refreshCost is an underscore-separated price list indexed by refreshNum; for
            // example, 10_20_50 with refreshNum 1 gives 20.
            int cost = int.Parse((store.cfg.refreshCost.Split('_'))[store.refreshNum]);
            SpecialItemCfg specialCfg = (SpecialItemCfg)ItemCfgHelper.instance.GetConfig(store.cfg.costType);
            UIMsgBox.Show(@ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("931").Text + cost + specialCfg.name + @ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("932").Text, null, eMsgBoxType.MB_YESNO, RefreshStore);
        }   
    }

    private void RefreshStore(eMsgBoxType nType)
    {
        if (nType == eMsgBoxType.MB_YES)
        {
            // Recomputes the price the same way OnRefreshClick does; the request is sent only when
            // checkEnoughByType returns false.
            int cost = int.Parse((store.cfg.refreshCost.Split('_'))[store.refreshNum]);
            if (GameUtil.checkEnoughByType((eSpecialItemId)store.cfg.costType, cost))
            {
                return;
            }
            NetMsg_Store.SendRefreshStore(m_type);
        }
    }

    //购买成功响应事件
    public static void BuySucceed(CommodityData commodity)
    {
        RefreshData();
        m_StoreLogic.getView().BuySucceed(commodity);
    }
    //服务器同步商店数据响应事件
    public static void RefreshData()
    {
        // Keeps the type of the current store, so store must already have been set by ShowView or
        // setStoreType.
        m_StoreLogic.store = GameData.Instance.getStoreByType(m_StoreLogic.store.type);
    }

    public static void ResetStoreView()
    {
        // Clears the cache; the next getView call loads it from UIManager again.
        m_StoreLogic.storeView = null;
    }

    //更新界面状态
    public static void SetUpdateState()
    {
        if (m_StoreLogic.storeView != null)
        {
            m_StoreLogic.getView().UpdateState();
        }
    }

    /// <summary>
    /// Switches the type without the open checks, reads the store again and reruns the open
    /// callback.
    /// </summary>
    public static void setStoreType(eStoreType type)
    {
        m_StoreLogic.m_type = type;
        m_StoreLogic.store = GameData.Instance.getStoreByType(type);
        m_StoreLogic.openCallback(type);
    }

    public static void RefreshCost()
    {
        m_StoreLogic.getView().RefreshCost();
    }

    public UIStore getView()
    {
        // In every branch the cache ends up equal to the view UIManager returns, so the result is
        // always that view cast to UIStore.
        View tmpView = UIManager.Instance.GetView(ViewID.UIStoreView);
        if (m_StoreLogic.storeView != null)
        {
            if (tmpView != m_StoreLogic.storeView)
            {
                m_StoreLogic.storeView = (UIStore)tmpView;
            }
        }
        else
        {
            m_StoreLogic.storeView = (UIStore)tmpView;
        }
        return m_StoreLogic.storeView;
    }
}
