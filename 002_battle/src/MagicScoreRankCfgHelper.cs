/*
 * Reads season rank-reward rows. Both methods walk the rows in table order and depend on RankEnd
 * rising from row to row. getTopTenInfos collects the leading rows that cover ranks up to 10.
 * getCurrentReward finds the first band whose RankEnd reaches the given ranking and parses its
 * reward text into items.
 */
using System.Collections.Generic;

/// <summary>
/// <para>格式： 赛季ID rank区间</para>
/// <para>12345    1,3    TopReward1               EmailI_rank1</para>
/// <para>12345    4~10   TopReward2               EmailI_rank1</para>
/// <para>12345    10     TopReward2               EmailI_rank1</para>
/// </summary>
public class MagicScoreRankCfgHelper : ICfgHelper<MagicScoreRankCfgHelper, MagicScoreRankCfg> {

    public MagicScoreRankCfgHelper() : base() {

    }

    public override void ReLoad() {
        LoadByPath(ConfigMgr.instance.m_magicScoreRankCfg);
    }

    /// <summary>
    /// 获取前十的表
    /// </summary>
    public List<MagicScoreRankCfg> getTopTenInfos() {
        List<MagicScoreRankCfg> topList = new List<MagicScoreRankCfg>();
        List<MagicScoreRankCfg> list = GetAllCfg();
        // The scan stops at the first row with RankEnd above 10, so a later row of 10 or less
        // would be missed.
        for (int i = 0; i < list.Count; ++i) {
            if (list[i].RankEnd <= 10) {
                topList.Add(list[i]);
            } else {
                break;
            }
        }
        return topList;
    }
    /// <summary>
    /// 获取对应排名应得的奖励
    /// </summary>
    public List<tagItemData> getCurrentReward(int ranking) {
        List<tagItemData> list = new List<tagItemData>();
        List<MagicScoreRankCfg> cfg = GetAllCfg();
        string reward = string.Empty;
        for (int i = 0; i < cfg.Count; ++i) {
            // For bands with RankEnd 3, 10 and 50, ranking 7 picks the RankEnd 10 row, and ranking
            // 60 picks none and returns null.
            if (cfg[i].RankEnd >= ranking) {
                reward = cfg[i].Reward;
                break;
            }
        }
        if (!string.IsNullOrEmpty(reward)) {
            //格式 reward id_num, id_num, 
            string[] str = reward.Split(',');
            for (int i = 0; i < str.Length; ++i) {
                int id, num;
                // The code splits each part on '~', so "5001~3" gives id 5001 and count 3. Parts
                // that lack '~' or hold non-numbers are skipped.
                string[] temp = str[i].Split('~');
                if (temp.Length > 1 && int.TryParse(temp[1], out num) && int.TryParse(temp[0], out id)) {
                    tagItemData data = new tagItemData();
                    data.count = num;
                    data.modelId = id;
                    list.Add(data);
                }
            }
            // A band whose parts all fail to parse returns an empty list; null means no band
            // matched or its reward was empty.
            return list;
        }
        return null;
    }
}
