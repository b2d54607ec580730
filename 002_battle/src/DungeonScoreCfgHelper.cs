/*
 * Loads score-bonus rows, parses each row's colour text once per reload, and turns reward strings
 * into item lists. getScoreTotalReward collects the rewards of every row whose BonusId is in the
 * given list and parses each with getRewardForScoreString. It then merges entries that share a
 * modelId by adding up their counts.
 */
using System.Collections.Generic;
using UnityEngine;

public class DungeonScoreCfgHelper : ICfgHelper<DungeonScoreCfgHelper, DungeonScoreCfg> {

    public DungeonScoreCfgHelper() : base() {

    }

    public override void ReLoad() {
        LoadByPath(ConfigMgr.instance.m_dungeonScoreCfg);

        // This runs after LoadByPath because it works on the rows just loaded, and it recomputes
        // every parsed colour on each reload.
        foreach (DungeonScoreCfg data in cfgDictionary.Values) {
            data.parsedFrontBgColor = ColorUtils.RGBStrColor(data.frontBgColor);
        }
    }

    public List<DungeonScoreCfg> getAllScoresInfo() {
        return GetAllCfg();
    }

    /// <summary>
    /// 获取该积分段可领取的奖励
    /// </summary>
    public List<tagItemData> getScoreTotalReward(List<int> got) {
        // A null or empty input gives null, not an empty list.
        if (got == null || got.Count == 0) {
            return null;
        }
        List<DungeonScoreCfg> configList = GetAllCfg();
        List<tagItemData> rewardList = new List<tagItemData>();
        Dictionary<int, int> cacheDictionary = new Dictionary<int, int>();
        int i;
        for (i = 0; i < configList.Count; i++)
        {
            if (got.Contains(configList[i].BonusId))
            {
                List<tagItemData> scoreReward = getRewardForScoreString(configList[i].Reward);
                // Rows with an empty reward string give null from the parser and are skipped.
                if (scoreReward != null)
                {
                    rewardList.AddRange(scoreReward);
                }
            }
        }

        // This merges duplicates by modelId. For example, rewards "1_3,2_5" and "1_2" become
        // modelId 1 with count 5 and modelId 2 with count 5.
        for (i = 0; i < rewardList.Count; i++)
        {
            if (cacheDictionary.ContainsKey(rewardList[i].modelId))
            {
                cacheDictionary[rewardList[i].modelId] += rewardList[i].count;
            }
            else
            {
                cacheDictionary.Add(rewardList[i].modelId, rewardList[i].count);
            }
        }
        List<tagItemData> reward = new List<tagItemData>();
        // The order of the output follows the Dictionary's enumeration, which Dictionary does not
        // guarantee to be table order.
        foreach (var KeyValue in cacheDictionary)
        {
            tagItemData data = new tagItemData();
            data.count = KeyValue.Value;
            data.modelId = KeyValue.Key;
            reward.Add(data);
        }
        return reward;
    }

    public static List<tagItemData> getRewardForScoreString(string reward) {
        string strReward = reward;
        if (string.IsNullOrEmpty(strReward)) {
            return null;
        }
        List<tagItemData> itemData = new List<tagItemData>();
        // The format is comma-separated "modelId_count" pairs, so "1001_3,1002_5" gives two items.
        // A pair whose two halves don't both parse as ints is skipped.
        string[] str = reward.Split(',');

        for (int i = 0; i < str.Length; i++) {
            int intTemp;
            int num;
            string[] temp = str[i].Split('_');
            if (int.TryParse(temp[0], out intTemp) && int.TryParse(temp[1], out num)) {
                tagItemData tempData = new tagItemData();
                tempData.count = num;
                tempData.modelId = intTemp;
                itemData.Add(tempData);
            }
        }
        
        return itemData;
    }

}
