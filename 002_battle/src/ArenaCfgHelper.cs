/*
 * Serves arena configuration. Rule text and prize rows are loaded from CSV text held by ConfigMgr
 * into two Hashtables, once when the singleton is built and again on each ReLoad. Arena and peak
 * arena settings are read directly from arenaInfo rows. A prize lookup goes from a place to the
 * prize row whose range holds it, then to that row's split prize entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CONFIG_arena;
/// <summary>
/// 竞技场功能配置处理
/// </summary>
public class ArenaCfgHelper
{
    private ArenaCfgHelper()
    {
        ReLoad();
    }

    /// <summary>
    /// Created during type initialization, so the constructor's ReLoad runs when ArenaCfgHelper is
    /// first touched, and ConfigMgr.instance must already hold the CSV text by then.
    /// </summary>
    private readonly static ArenaCfgHelper instance = new ArenaCfgHelper();
    public static ArenaCfgHelper Instance
    {
        get
        {
            return instance;
        }
    }

    private Hashtable m_ArenaRuleCfgMap = new Hashtable();
    private Hashtable m_ArenaPrizeCfgMap = new Hashtable();

    public void ReLoad()
    {
        // Rules are keyed by their int id, prizes by their range string; ReLoad replaces both maps
        // wholesale.
        m_ArenaRuleCfgMap = CfgCsvHelper.loadHashtable<int, ArenaRuleCfg>(ConfigMgr.instance.m_ArenaRuleCfg, "id");
        m_ArenaPrizeCfgMap = CfgCsvHelper.loadHashtable<string, ArenaPrizeCfg>(ConfigMgr.instance.m_ArenaPrizeCfg, "range");
    }
    public arenaInfo GetArenaInfoConfig()
    {
        // Returns the first non-null row whose copyType is the normal arena, or null if there is
        // none; which row counts as first follows the order of arenaInfo.Values().
        foreach (arenaInfo info in arenaInfo.Values())
        {
            if (info != null && info.copyType == CopyType.COPY_TYPE_ARENA)
            {
                return info;
            }
        }
        return null;
    }
    public arenaInfo GetPeakArenaInfoConfig()
    {
        foreach (arenaInfo info in arenaInfo.Values())
        {
            if (info != null && info.copyType == CopyType.COPY_TYPE_PEAK_ARENA)
            {
                return info;
            }
        }
        return null;
    }
    public List<ArenaRuleCfg> GetArenaRuleCfgList()
    {
        List<ArenaRuleCfg> arenaRuleList = new List<ArenaRuleCfg>();
        foreach (DictionaryEntry dic in m_ArenaRuleCfgMap)
        {
            ArenaRuleCfg cfg = (ArenaRuleCfg)dic.Value;
            // Ids below 100 are treated as normal arena rules; the list follows Hashtable
            // enumeration order, not id order.
            if (cfg.id < 100)
            {
                arenaRuleList.Add(cfg);
            }
        }
        return arenaRuleList;
    }

    public List<ArenaRuleCfg> GetPeakArenaRuleCfgList()
    {
        List<ArenaRuleCfg> arenaRuleList = new List<ArenaRuleCfg>();
        foreach (DictionaryEntry dic in m_ArenaRuleCfgMap)
        {
            ArenaRuleCfg cfg = (ArenaRuleCfg)dic.Value;
            // Ids above 100 are treated as peak arena rules, again in Hashtable order.
            if (cfg.id > 100)
            {
                arenaRuleList.Add(cfg);
            }
        }
        return arenaRuleList;
    }

    private ArenaPrizeCfg GetArenaPrizeCfgByPlace(int place)
    {
        ArenaPrizeCfg cfg = null;
        // Hashtable order is unspecified, so if two ranges overlap, which matching row comes back
        // is not fixed; null when no row matches.
        foreach (DictionaryEntry dic in m_ArenaPrizeCfgMap)
        {
            cfg = (ArenaPrizeCfg)dic.Value;
            // range is either one place such as "1" or an inclusive pair such as "4,10"; place 7
            // matches the pair since 4 <= 7 <= 10. int.Parse throws on a non-numeric bound.
            string[] array = cfg.range.Split(',');
            if (array.Length <= 1)
            {
                if (place == int.Parse(array[0]))
                {
                    return cfg;
                }
            }
            else
            {
                if (place >= int.Parse(array[0]) && place <= int.Parse(array[1]))
                {
                    return cfg;
                }
            }
            
        }
        return null;
    }
    public List<string[]> GetArenaPrizePrizes(int place)
    {
        List<string[]> list = new List<string[]>();
        ArenaPrizeCfg cfg = GetArenaPrizeCfgByPlace(place);
        if (cfg == null)
        {
            return list;
        }
        // Entries are comma separated and each is split on '~', so "a~2,b~5" yields {"a","2"} and
        // {"b","5"}; a place with no row gives an empty list, never null.
        string[] array = cfg.prize.Split(',');
        for (int i = 0; i < array.Length; i++)
        {
            list.Add(array[i].Split('~'));
        }
        return list;
    }
}
