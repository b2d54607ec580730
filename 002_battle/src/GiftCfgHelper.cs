/*
 * Holds gift rows keyed by id strings. The eager singleton loads them at type initialization,
 * ReLoad swaps in a fresh dictionary, and GetCfg converts the int id to a string, returning null
 * when it is absent.
 */
using System.Collections.Generic;
using UnityEngine;

public class GiftCfgHelper
{

    private GiftCfgHelper()
    {
        ReLoad();
    }

    public static readonly GiftCfgHelper Instance = new GiftCfgHelper();

    public Dictionary<string, GiftCfg> dic = new Dictionary<string, GiftCfg>();

    public GiftCfg GetCfg(int Id)
    {
        if (dic.ContainsKey(Id.ToString()))
        {
            return dic[Id.ToString()];
        }
        return null;
    }

    public void ReLoad()
    {
        dic = CfgCsvHelper.load<GiftCfg>(ConfigMgr.instance.m_GiftCfg);
    }
}
