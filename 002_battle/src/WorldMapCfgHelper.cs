/*
 * Loads world map rows keyed by id strings, and in ReLoad expands each row into its level configs
 * and reward lists. The level expansion reads CopyCfgHelper.Instance, so that table is loaded
 * before the maps are fully built. Map navigation collects ids that share a level type, sorts them
 * ascending and steps through them. The reward helpers parse id:count strings into item objects
 * after checking each item id against the item table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WorldMapCfgHelper
{

	private const char SPLIT = ',';

    private WorldMapCfgHelper()
    {
        ReLoad();
    }

    public static readonly WorldMapCfgHelper Instance = new WorldMapCfgHelper();

    public Dictionary<string, WorldMapCfg> dic = new Dictionary<string, WorldMapCfg>();

    public WorldMapCfg GetCfg(int Id)
    {
        if (dic.ContainsKey(Id.ToString()))
        {
            return dic[Id.ToString()];
        }
        return null;
    }

    public void ReLoad()
    {
        dic = CfgCsvHelper.load<WorldMapCfg>(ConfigMgr.instance.m_map);
        foreach (WorldMapCfg worldMapCfg in dic.Values)
        {
            SetAllLevel(worldMapCfg);
            SplitRewardGain(worldMapCfg);
            SplitRewardStar(worldMapCfg);
        }
    }

    private void SplitRewardGain(WorldMapCfg cfg)
    {
        // A comma list; an empty rewardGain still adds one empty string, since Split returns one
        // element.
        string[] giftIds = cfg.rewardGain.Split(SPLIT);
        for (int i = 0; i < giftIds.Length; i++)
        {
            cfg.listReward.Add(giftIds[i]);
        }
    }

    private void SplitRewardStar(WorldMapCfg cfg)
    {
        string[] giftIds = cfg.rewardStar.Split(SPLIT);
        for (int i = 0; i < giftIds.Length; i++)
        {
            // Each piece must be an integer, or int.Parse throws and stops ReLoad.
            cfg.rewardStarList.Add(int.Parse(giftIds[i]));
        }
    }
    private void SetAllLevel(WorldMapCfg worldMapCfg)
    {
        int start = worldMapCfg.startLevelId;
        int end = worldMapCfg.endLevelId;
        // Both ends are inclusive: start 101 and end 103 check 101, 102 and 103. Ids that are
        // missing or of another level type are logged and left out.
        for (int i = start; i <= end; i++)
        {
            CopyCfg copyCfg = CopyCfgHelper.Instance.GetCopyCfg(i);
            if (copyCfg != null)
            {
                if (copyCfg.levelType == worldMapCfg.levelType)
                {
                    worldMapCfg.list.Add(copyCfg);
                }
                else
                {
                    Debug.LogError("配置表错误!副本类型和地图类型不符: " + i);
                }
            }
            else
            {
                Debug.LogError("配置表错误!不存在副本id: " + i);
            }
        }
    }

    /// <summary>
    /// 得到下一张地图
    /// </summary>
    public WorldMapCfg GetNextMap(WorldMapCfg nowMapCfg)
    {
        int id = Instance.GetNextOrPrevID(nowMapCfg, 1);
        return Instance.GetCfg(id);
    }
    /// <summary>
    /// 得到上一张地图
    /// </summary>
    public WorldMapCfg GetPreMap(WorldMapCfg nowMapCfg)
    {
        int id = Instance.GetNextOrPrevID(nowMapCfg, -1);
        return Instance.GetCfg(id);
    }

	/// <summary>
	/// 得到相同关卡map
	/// </summary>
	public WorldMapCfg GetSameMap(WorldMapCfg nowMapCfg, int levelType)
	{
		WorldMapCfg worldMapCfgNow = null;
		foreach (KeyValuePair<string, WorldMapCfg> item in dic)
        {
			// Returns the first match in dictionary order, or null if none matches.
			if(nowMapCfg.group == item.Value.group && item.Value.levelType == levelType)
			{
				worldMapCfgNow = item.Value;
				break;
			}
		}
		return worldMapCfgNow;
	}

    public List<ItemVo> DepartStringToItemInfoList(string str)
    {
        List<ItemVo> itemVoList = new List<ItemVo>();
        string[] entries = str.Split(SPLIT);
		foreach(string entry in entries)
		{
			// Each entry reads id:count; for example, 1001:2,1002:5 gives two items, and an entry
			// without a colon makes pair[1] throw.
			string[] pair = entry.Split(':');
			ItemVo item = new ItemVo();
			item.itemInfo = new TagItemInfo();
			item.itemInfo.itemID = int.Parse(pair[0]);
			item.itemInfo.itemNum = int.Parse(pair[1]);
            BaseItemCfg config = ItemCfgHelper.instance.GetConfig(item.itemInfo.itemID);
            if(config == null)
            {
                Debug.LogError("物品出错 ID : " + item.itemInfo.itemID);
                // Unknown item ids are logged and dropped from the result.
                continue;
            }
            item.itemCfg = config;
			itemVoList.Add(item);
		}
		return itemVoList;
    }

    /// <summary>
    /// 根据礼包ID得到礼包物品List
    /// </summary>
    internal List<ItemVo> GetGiftList(WorldMapCfg mapCfg, int index)
    {
        // index is 1-based: 1 reads the first gift id.
        string giftId = mapCfg.listReward[index - 1];
        GiftCfg cfg = GiftCfgHelper.Instance.GetCfg(int.Parse(giftId));
        return DepartStringToItemInfoList(cfg.reward);
    }

    /// <summary>
    /// 得到下一张或上一张地图的ID
    /// </summary>
    /// <param name="nextOrPrev">1表示下一张，-1表示上一张</param>
    public int GetNextOrPrevID(WorldMapCfg worldMapCfg, int nextOrPrev)
    {
        List<int> levelIdList = new List<int>();
        foreach (KeyValuePair<string, WorldMapCfg> item in dic)
        {
			if(worldMapCfg.levelType == item.Value.levelType)
            {
				levelIdList.Add(int.Parse(item.Key));
			}
		}
        // Sorted ascending so that neighbours in the list are the previous and next maps.
        levelIdList = MathUtil.BubbleSort(levelIdList);
        int index = levelIdList.FindIndex(v => v == worldMapCfg.id);
        // If the current id is absent, FindIndex gives -1, so stepping forward lands on the first
        // map.
        index = index + nextOrPrev;
        if (index < levelIdList.Count && index >= 0)
        {
            return levelIdList[index];
        }
        // Stepping off either end returns 0, which GetCfg turns into null unless a map has id 0.
        return 0;
    }
	/// <summary>
	/// 得到该类型的第一张世界地图
	/// </summary>
    public WorldMapCfg GetDefaultWorldMapCfg(int levelType)
    {
        List<int> levelIdList = new List<int>();
        foreach (KeyValuePair<string, WorldMapCfg> item in dic)
        {
            if (levelType == item.Value.levelType)
            {
                levelIdList.Add(int.Parse(item.Key));
            }
        }
        levelIdList = MathUtil.BubbleSort(levelIdList);
        // The smallest id of that type is the default; if there are none of that type, the result
        // is null.
        if (levelIdList.Count > 0)
        {
            return GetCfg(levelIdList[0]);
        }
        return null;
    }

    public List<WorldMapCfg> GetWorldMapList(int levelType)
    {
        List<WorldMapCfg> list = new List<WorldMapCfg>();
        foreach (KeyValuePair<string, WorldMapCfg> item in dic)
        {
            if (levelType == item.Value.levelType)
            {
                // Unsorted: the order follows dictionary enumeration.
                list.Add(item.Value);
            }
        }
        return list;
    }
}
