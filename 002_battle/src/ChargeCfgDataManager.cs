/*
 * Keeps the charge offers from the last charge-service response, in server order, in one list.
 * SetChargeCfgData replaces the whole list from a response. The GetChargeCfg overloads look up
 * entries by id or by charge type. Instance lazily takes the object from SingletonPool and caches
 * it, so every caller shares the same list.
 */
using chargeProto;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChargeCfgDataManager
{
    private static ChargeCfgDataManager _instance;
    private List<ChargeCfg> chargeCfgList = new List<ChargeCfg>();

    public static ChargeCfgDataManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = SingletonPool.Get<ChargeCfgDataManager>();
            }
            return _instance;
        }
    }

    public void SetChargeCfgData(ChargeServiceCommonRspMsg resp)
    {
               // The list is cleared first, so a response with a null or empty allChargeCfgs
               // leaves no offers at all.
               chargeCfgList.Clear();
        List<ChargeCfgData> tcfgList = resp.allChargeCfgs;
        // The response carries a single iOSPayment value, and it is stamped onto every entry built
        // below.
        int iOSPayment = resp.iOSPayment;
        if (tcfgList != null && tcfgList.Count > 0)
        {
            for (int i = 0; i < tcfgList.Count; i++)
            {
                ChargeCfgData tchargeCfg = tcfgList[i];
                ChargeCfg chargeCfg = new ChargeCfg(tchargeCfg.id, tchargeCfg.slotWithCard, tchargeCfg.slotWithoutCard, tchargeCfg.icon, tchargeCfg.title, tchargeCfg.desc, tchargeCfg.recommend, tchargeCfg.goldCount, tchargeCfg.extraGive, tchargeCfg.moneyCount, tchargeCfg.extraGift, (ChargeType)tchargeCfg.chargeType, tchargeCfg.productName, tchargeCfg.productDesc, tchargeCfg.channelItemId, iOSPayment,tchargeCfg.displayMoney);
                chargeCfgList.Add(chargeCfg);
            }
        }
    }

    /// <summary>
    /// Returns the first entry whose Id equals id, or null when nothing matches.
    /// </summary>
    public ChargeCfg GetChargeCfg(string id)
    {
        for (int i = 0; i < chargeCfgList.Count; i++)
        {
            if (chargeCfgList[i].Id.Equals(id))
            {
                return chargeCfgList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Compares the entry's ChargeType enum as an int and returns the first match, so later entries
    /// of the same type are never returned here.
    /// </summary>
    public ChargeCfg GetChargeCfg(int chargeType)
    {
        for (int i = 0; i < chargeCfgList.Count; i++)
        {
            if ((int)chargeCfgList[i].ChargeType == chargeType)
            {
                return chargeCfgList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the internal list itself rather than a copy, so a caller that sorts or edits it
    /// changes what later lookups see.
    /// </summary>
    public List<ChargeCfg> GetAllChargeCfg()
    {
        return chargeCfgList;
    }
}
