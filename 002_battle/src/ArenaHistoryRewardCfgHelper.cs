/*
 * Holds history reward rows loaded through the ICfgHelper base; each ReLoad turns every row's
 * frontBgColor text into a Color stored in parsedFrontBgColor.
 */
using UnityEngine;
public class ArenaHistoryRewardCfg
{
    private int stageId;
    private string rank;
    private string reward;
    public string frontBgColor;

    public int StageId { get { return stageId; } }
    public string Rank { get { return rank; } }
    public string Reward { get { return reward; } }
    public Color parsedFrontBgColor;

    public int GetRankLimit()
    {
        if (rank == null) return 0;
        string[] sp = rank.Split('~');
        // The limit is the upper bound of the rank text: "1~10" gives 10, "5" gives 5, and a null
        // rank gives 0.
        string rankLimit = sp.Length <= 1 ? sp[0] : sp[1];
        return int.Parse(rankLimit);
    }
}

public class ArenaHistoryRewardCfgHelper : ICfgHelper<ArenaHistoryRewardCfgHelper, ArenaHistoryRewardCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ArenaHistoryRewardCfg);
        foreach (var v in cfgDictionary.Values)
        {
            v.parsedFrontBgColor = ColorUtils.RGBStrColor(v.frontBgColor);
        }
    }
}
