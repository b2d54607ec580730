/*
 * Holds the row types and helpers for the fresh-activity tables: FrshActCfgHelper collects
 * activity types by tab, and FrshActFinalRewardCfgHelper finds the next final-reward node and
 * fills a FrshActDataMgr.FrshActFinalReward from it. Both reload from paths held on
 * ConfigMgr.instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ConfigHelper;
using LumenWorks.Framework.IO.Csv;

public class FrshActCfg
{
    public int		cfgId;
    public int		activityType;
    public string	typeDesc;
	public int		tabType;
    public string	startTime;
    public string	endTime;
    public string	condition;
    public string	reward;
    public string	activityDesc;
    public string	gotoEnum;

}

public class FrshActCfgHelper : ICfgHelper<FrshActCfgHelper, FrshActCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_FrshActCfg);
    }

    public FrshActCfg GetCfg(int key)
    {
        // Entries are looked up by string key, so the int id is converted to its decimal text.
        return GetCfg(key.ToString());
    }

    public List<int> GetActivityListWithType(int type)
    {
        List<FrshActCfg> cfgList = GetAllCfg();
        List<int> infoList = new List<int>();

        for (int i = 0; i < cfgList.Count; i++)
        {
			if (cfgList[i].tabType == type)
            {
				// Keeps each activityType once: matching rows with types 3, 1, 3 give [1, 3] after
				// sorting.
				if (infoList.Contains(cfgList[i].activityType))
					continue;

                infoList.Add(cfgList[i].activityType);
            }
        }

        // Sorts ascending, returning -1 when x < y, 0 when they are equal and 1 otherwise.
        infoList.Sort((x, y) => { return x <= y ? x < y ? -1 : 0 : 1; } );
        return infoList;
    }
}

//FrshActFinalRewardCfg
public class FrshActFinalRewardCfg
{
    public int id;
    public int nextId;
    public int progress;//节点进度
    public string reward;//节点奖励

}

public class FrshActFinalRewardCfgHelper : ICfgHelper<FrshActFinalRewardCfgHelper, FrshActFinalRewardCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_FrshActFinalRewardCfg);
    }

    //current percent
    public void GetFrshActFinalReward(FrshActDataMgr.FrshActFinalReward finalReward)
    {
        List<FrshActFinalRewardCfg> infoList = GetAllCfg();
        infoList.Sort((x,y) => x.id.CompareTo(y.id));

        for(int i = 0; i < infoList.Count; i++)
        {
            var info = infoList[i];
            // After the sort by id, the first node above achieveRewardId is the next one: with ids
            // 1, 2, 3 and achieveRewardId 2, it picks 3. If none is higher, finalReward is left
            // unchanged.
            if( info.id > finalReward.achieveRewardId)
            {
                finalReward.curCanRewardList = FrshActDataMgr.ParseReward(info.reward);
                // rewardId is the text before the first ':' of reward, so "1001:5" gives 1001.
                finalReward.rewardId = int.Parse(info.reward.Split(':')[0]);
                finalReward.achieveProgress = finalReward.fCurProgressPercent + "/" + info.progress;
                // canReceive is true once the current progress reaches the node's required
                // progress.
                finalReward.canReceive = finalReward.fCurProgressPercent >= info.progress ? true : false;
                break;
            }
        }
    }
}
