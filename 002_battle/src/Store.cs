/*
 * Holds client-side shop state and the shop detail flow. StoreItemHolder keeps one StoreData per
 * store type, updates it from server sync messages and raises UI events so views can redraw; each
 * StoreData and CommodityData resolves its config lazily from its type or id. StoreDetailLogic is
 * one shared instance: ShowView records the commodity id and opens the detail view, and the buy
 * button then sends that id to the server. When CSharpFunctionToLua.Check reports true for a class
 * and method name, the call goes to the Lua function of that name and the C# body is skipped.
 */
using UnityEngine;
using System.Collections.Generic;
using UIEventSystem;
using GameFramework;

public class StoreData
{
    //for localStore
    public string id;
    public eStoreType type;
    public int refreshNum;
    public int freeRefreshNum;
    public long lastRefreshTime;
    public bool isFirstFreeLottery;
    public bool isFirstPayLottery;
    public long lastDrawTime;
    public int drawTime;
    public int recordGuaranteeTime;
    public bool refresh;

    //強化篇店舗種類　普通　時間限定
    public eStoreExistType existType;

    public List<CommodityData> commodity;

    private StoreCfg _cfg;
    /// <summary>
    /// The config is looked up on first read and cached; a null result is not cached, so the next
    /// read tries again.
    /// </summary>
    public StoreCfg cfg
    {
        get
        {
            if (_cfg == null)
            {
                _cfg = StoreHelper.instance.GetStoreCfg(type);
            }
            return _cfg;
        }
    }
}

public class CommodityData
{
    public int id;
    public int count;
    /// <summary>
    /// solt is the sort key that StoreItemHolder uses to order a store's commodities ascending.
    /// </summary>
    public int solt;
    public int exchangeCount;

    private CommodityCfg _cfg;
    public CommodityCfg cfg
    {
        get
        {
            if (_cfg == null)
            {
                _cfg = StoreHelper.instance.GetCommodityCfg(this.id);
            }
            return _cfg;
        }
    }
}

public class StoreDetailLogic
{
    static StoreDetailLogic m_StoreDetailLogic = new StoreDetailLogic();
    UIStoreDetial storeDetailView;
    private int m_nId;

    public static UIStoreDetial ShowView(int m_nId)
    {
		// When the call goes to Lua, ShowView returns null and the id is not stored on the C#
		// side.
		if (CSharpFunctionToLua.Check("StoreDetailLogic", "ShowView"))
		{
			CSharpFunctionToLua.CallLuaFunction("StoreDetailLogic", "ShowView", new object[] { m_nId });
			return null;
		}
		m_StoreDetailLogic.SetM_nId(m_nId);
		m_StoreDetailLogic.storeDetailView = UIStoreDetial.Show (m_nId);
        return m_StoreDetailLogic.storeDetailView;
    }

    public static StoreDetailLogic GetInstance()
    {
        return m_StoreDetailLogic;
    }

    public UIStoreDetial StoreDetailView
    {
        set
        {

            storeDetailView = value;
        }
        // Each read fetches the current view from UIManager, and every branch ends with
        // storeDetailView equal to that view, so the cached field is only a copy of it.
        get
        {
            View view = UIManager.Instance.GetView(ViewID.UIStoreDetailView);
            if (storeDetailView != null)
            {
                if (view != storeDetailView)
                {
                    storeDetailView = (UIStoreDetial)view;
                }
            }
            else
            {
                storeDetailView = (UIStoreDetial)view;
            }
            return storeDetailView;
        }
    }

    /// <summary>
    /// 加载界面
    /// </summary>
    public void initView()
    {
        if (CSharpFunctionToLua.Check("StoreDetailLogic", "initView"))
        {
            CSharpFunctionToLua.CallLuaFunction("StoreDetailLogic", "initView", new object[0]);
            return;
        }
        storeDetailView = StoreDetailView;
        // Wires the buy button to BuyClick, which sends the id that ShowView last stored through
        // SetM_nId.
        storeDetailView.SetButtonBuyCommodityCallback(BuyClick);
    }





    public void BuyClick()
    {
        if (CSharpFunctionToLua.Check("StoreDetailLogic", "BuyClick"))
        {
            CSharpFunctionToLua.CallLuaFunction("StoreDetailLogic", "BuyClick", new object[0]);
            return;
        }
        NetMsg_Store.SendBuyCommodity(m_nId);
    }




    public int GetM_nId()
    {
        if (CSharpFunctionToLua.Check("StagePartLogic", "GetM_nId"))
        {
            object ret = CSharpFunctionToLua.CallLuaFunction("StagePartLogic", "GetM_nId", new object[0]);
            return (int)CSharpFunctionToLua.ConvertReturnValue(ret, "int");
        }
        return m_nId;
    }

    public void SetM_nId(int value)
    {
        if (CSharpFunctionToLua.Check("StoreDetailLogic", "SetM_nId"))
        {
            CSharpFunctionToLua.CallLuaFunction("StoreDetailLogic", "SetM_nId", new object[] { value });
            return;
        }
        m_nId = value;
    }
}



public class StoreItemHolder
{
    private Dictionary<eStoreType, StoreData> m_StoreItemMap = new Dictionary<eStoreType, StoreData>();
    private int version = 0;

    public IEnumerable<StoreData> getStoreList()
    {
        return m_StoreItemMap.Values;
    }

    public int getStoreListSize()
    {
        return m_StoreItemMap.Count;
    }

    public StoreData getStoreByType(eStoreType type)
    {
        StoreData data = null;
        m_StoreItemMap.TryGetValue(type, out data);
        return data;
    }

    /// <summary>
    /// Returns true only when the handler ran without an exception, and only in that case is
    /// version taken from the message; failures are logged and swallowed. Single-item operations
    /// use the first element of SynData.
    /// </summary>
    public bool SynItem(DataSyn.MsgDataSyn msgDataSyn)
    {
        bool isOK = false;
        try
        {
            var synDataList = msgDataSyn.SynData;
            var synOpType = msgDataSyn.synOpType;
            var jsonOpt = JsonOpt.NewInstance(msgDataSyn);

            switch (synOpType)
            {
                case DataSyn.eSynOpType.eSynOpTypeUpdateList:
                    updateList(synDataList, jsonOpt);
                    break;
                case DataSyn.eSynOpType.eSynOpTypeUpdateSingle:
                    updateSingle(synDataList[0], jsonOpt);
                    break;
                case DataSyn.eSynOpType.eSynOpTypeAddSingle:
                    addSingle(synDataList[0], jsonOpt);
                    break;
                case DataSyn.eSynOpType.eSynOpTypeRemoveSingle:
                    removeSingle(synDataList[0], jsonOpt);
                    break;
            }
            version = msgDataSyn.version;
            isOK = true;
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.LogError("StoreItemHolder[StoreData] error, ex:" + ex.Message);
        }
        return isOK;
    }

    private void updateList(List<DataSyn.SynData> synDataList, JsonOpt jsonOpt)
    {
        // Uses Add, so a store type already in the map throws; SynItem catches the exception, and
        // entries added before it stay in place. This path neither sorts commodities nor raises
        // events.
        foreach (var syncData in synDataList)
        {
            var data = DataSynHelper.ToObject<StoreData>(syncData.jsonData, jsonOpt);
            m_StoreItemMap.Add(data.type, data);
        }
    }

    private void updateSingle(DataSyn.SynData synData, JsonOpt jsonOpt)
    {
        var data = DataSynHelper.ToObject<StoreData>(synData.jsonData, jsonOpt);
        // Commodities are sorted by solt before the data is stored, so views read them in slot
        // order.
        data.commodity.Sort( Compare );
        if (m_StoreItemMap.ContainsKey(data.type))
        {
            m_StoreItemMap.Replace(data.type, data);
        }
        else
        {
            m_StoreItemMap.Add(data.type, data);
        }

        // Unlike addSingle, an update raises only SyncStoreNotRefresh and not TriggerStore.
        UIEventMgr.Raise(Store.StoreEvents.SyncStoreNotRefresh.ToString(), data);
    }

    private int Compare(CommodityData left , CommodityData right)
    {
        return SortUtil.CompareAscending(left.solt, right.solt);
    }

    private void addSingle(DataSyn.SynData synData, JsonOpt jsonOpt)
    {
        var data = DataSynHelper.ToObject<StoreData>(synData.jsonData, jsonOpt);
        data.commodity.Sort( Compare );
        if (m_StoreItemMap.ContainsKey(data.type))
        {
            m_StoreItemMap.Replace(data.type, data);
        }
        else
        {
            m_StoreItemMap.Add(data.type, data);
        }

        UIEventMgr.Raise(Store.StoreEvents.SyncStore.ToString(), data);
        UIEventMgr.Raise(Store.StoreEvents.TriggerStore.ToString(), data.type);
    }

    private void removeSingle(DataSyn.SynData synData, JsonOpt jsonOpt)
    {
        // The record is deserialized only to learn which store type to drop and close.
        var data = DataSynHelper.ToObject<StoreData>(synData.jsonData, jsonOpt);
        m_StoreItemMap.Remove(data.type);
        UIEventMgr.Raise(Store.StoreEvents.CloseStore.ToString(), data.type);
    }

    public void Reset()
    {
        // A fresh map is created rather than the old one cleared, so enumerables returned earlier
        // by getStoreList still show the old stores.
        m_StoreItemMap = new Dictionary<eStoreType, StoreData>();
        this.version = 0;
    }
}
