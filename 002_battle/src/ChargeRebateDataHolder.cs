/*
 * Builds a new list on each call holding one ChargeRebateItem with a fixed config id; no server
 * data is involved.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 充值返利活动数据管理类
/// </summary>
public class ChargeRebateDataHolder
{
    public static ChargeRebateDataHolder Instance
    {
        get
        {
            return SingletonPool.Get<ChargeRebateDataHolder>();
        }
    }

    /// <summary>
    /// 获取活动列表
    /// </summary>
    /// <returns></returns>
    public List<ChargeRebateItem> GetItemList()
    {
        List<ChargeRebateItem> list = new List<ChargeRebateItem>();
        
        // 充值返利
        ChargeRebateItem ritem = new ChargeRebateItem();
        // Must name a row in the ChargeRebateCfg table, since the item's Cfg looks it up by this
        // id.
        ritem.CfgId = "150001";
        list.Add(ritem);

        return list;
    }
}
