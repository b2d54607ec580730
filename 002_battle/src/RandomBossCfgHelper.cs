/*
 * Loads the random boss config table and turns its reward strings into TagItemInfo lists.
 * GetCfgByKey logs an error for an unknown ID and still returns null. The two reward parsers
 * differ only in the separator between item ID and count.
 */
using System;
using System.Collections.Generic;
public class RandomBossCfgHelper : ICfgHelper<RandomBossCfgHelper, RandomBossCfg>
{
    #region 配置加载
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_RandomBossCfg);
    }
    #endregion
    #region 操作接口

    public RandomBossCfg GetCfgByKey(string id)
    {
        RandomBossCfg cfg = GetCfg(id);
        if (cfg == null)
        {
            GameDebug.LogError(string.Format("RandomBossCfg没有ID为{0}的配置信息。。。", id));
        }
        return cfg;
    }

    //值以下划线分割，用逗号分割表示不同项，并转换为TagItemInfo队列。
    public List<TagItemInfo> GetRewards(string rewards)
    {
        // Null or empty input returns null, while input with only malformed entries returns an
        // empty list. An entry is kept only if it has exactly two parts and both parse as int. For
        // example, "101_3,abc,102_x" gives one item, 101 with count 3.
        if (string.IsNullOrEmpty(rewards))  return null;
        List<TagItemInfo> ret = new List<TagItemInfo>();
        string[] rs = rewards.Split(',');
        foreach (var r in rs)
        {
            string[] rss = r.Split('_');
            if (rss.Length != 2)
            {
                continue;
            }
            int id = 0;
            int number = 0;
            if (int.TryParse(rss[0], out id))
            { 
                if (int.TryParse(rss[1], out number))
                {
                    TagItemInfo tii = new TagItemInfo();
                    tii.itemID = id;
                    tii.itemNum = number;
                    ret.Add(tii);
                }
                else
                {
                    continue;
                }
            }
            else
            {
                continue;
            }
        }
        return ret;
    }

    /// <summary>
    /// Same rules as GetRewards, but the ID and count are split by '~'. For example, "7~2,8~5"
    /// gives item 7 with count 2 and item 8 with count 5.
    /// </summary>
    public List<TagItemInfo> GetFindRewards(string rewards)
    {
        if (string.IsNullOrEmpty(rewards)) return null;
        List<TagItemInfo> ret = new List<TagItemInfo>();
        string[] rs = rewards.Split(',');
        foreach (var r in rs)
        {
            string[] rss = r.Split('~');
            if (rss.Length != 2)
            {
                continue;
            }
            int id = 0;
            int number = 0;
            if (int.TryParse(rss[0], out id))
            {
                if (int.TryParse(rss[1], out number))
                {
                    TagItemInfo tii = new TagItemInfo();
                    tii.itemID = id;
                    tii.itemNum = number;
                    ret.Add(tii);
                }
                else
                {
                    continue;
                }
            }
            else
            {
                continue;
            }
        }
        return ret;
    }
    #endregion
}
