/*
 * Defines one score reward config row, read through getters only, and a helper that loads these
 * rows from the configured path. The helper can also return just the rows whose level range covers
 * the main role's current level.
 */
using System.Collections.Generic;
using UnityEngine;

public class PeakArenaScoreRewardCfg
{
    private int key;
    private int score;
    private string reward;
    private int typeId;
    private int minLevel;
    private int maxLevel;

    public int MaxLevel
    {
        get { return maxLevel; }
    }

    public int MinLevel
    {
        get { return minLevel; }
    }

    public int TypeId
    {
        get { return typeId; }
    }

    public int Score
    {
        get { return score; }
    }

    public string Reward
    {
        get { return reward; }
    }

    public int Key
    {
        get { return key; }
    }
}

public class PeakArenaScoreRewardCfgHelper : ICfgHelper<PeakArenaScoreRewardCfgHelper,PeakArenaScoreRewardCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_PeakArenaScoreRewardCfg);
    }
    
    /// <summary>
    /// Both bounds are inclusive. At level 30, a row with range 20 to 40 is kept, and so is one
    /// with range 30 to 30. Rows keep the order GetAllCfg returns them in.
    /// </summary>
    public List<PeakArenaScoreRewardCfg> GetAdjustAllCfg()
    {
        List<PeakArenaScoreRewardCfg> adjstList=new List<PeakArenaScoreRewardCfg>();
        List<PeakArenaScoreRewardCfg> tmpList = GetAllCfg();
        int level = NSGameData.GameData.MainRole.Level;
        for (int i = 0; i < tmpList.Count; i++)
        {
            if (level>=tmpList[i].MinLevel&&level<=tmpList[i].MaxLevel)
            {
                adjstList.Add(tmpList[i]);
            }
        }
        return adjstList;
    }
}
