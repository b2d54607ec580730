/*
 * Holds one purchase row with times, needPurse and count. A helper fills a string-keyed dictionary
 * of these rows from CfgCsvHelper.load for ConfigMgr.instance.m_CopyBuyLevelCfg when it is
 * constructed.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 购买关卡配置
/// </summary>
public class CopyBuyLevelCfg
{
    public int times;
    public int needPurse;
    public int count;
}

public class CopyBuyLevelCfgHelper
{
    private static CopyBuyLevelCfgHelper instance;
    public static CopyBuyLevelCfgHelper Instance
    {
        get
        {
            // Created lazily on first access to Instance. The constructor is public, so any other
            // instance loads its own copy of the table.
            if (instance == null)
            {
                instance = new CopyBuyLevelCfgHelper();
            }
            return instance;
        }
    }

    private Dictionary<string, CopyBuyLevelCfg> dic = new Dictionary<string, CopyBuyLevelCfg>();

    public CopyBuyLevelCfgHelper()
    {
        dic = CfgCsvHelper.load<CopyBuyLevelCfg>(ConfigMgr.instance.m_CopyBuyLevelCfg);
    }


    public CopyBuyLevelCfg GetCfg(string id)
    {
        if (dic.ContainsKey(id))
        {
            return dic[id];
        }
        return null;
    }

}
