/*
 * Holds the score-reward screen's state and pushes it to a view: totals, claimed bonus ids,
 * milestone configs and item data. Register binds a view callback to a new monitor and Fire
 * triggers it, so Register must run before Fire.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//积分奖励的前端数据
public class UIMagicFamIntegralRewardViewData
{

    private ViewDataMonitor m_Monitor;
	//道具信息
	public List<tagItemData> rewardsDatas;
    //已领取的积分
    public List<int> gotScoreReward;
    //积分奖励的数组
    public List<DungeonScoreCfg> rewardScores;
    //积分的各类值
    public int totalIntegral = 0;
    public int todayIntegral = 0;
    public int historyIntegral = 0;



    //初始化
    public void Register(Action<UIMagicFamIntegralRewardViewData> updateFunc)
    {
        // Each call makes a fresh monitor, so only the latest registered callback is reachable
        // through Fire.
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(() =>
            {
                updateFunc(this);
            });
    }
    //发布
    public void Fire()
    {
        m_Monitor.fireUpdate();
    }

    //刷新积分奖励数组
    public void refreshScores(List<DungeonScoreCfg> scores)
    {
        rewardScores = scores;
    }
    //刷新获取的物品和积分
    public void refreshGotAndRewards(int history,int today, int total,List<int> got, List<tagItemData> rewards)
    {
        todayIntegral = today;
        historyIntegral = history;
        totalIntegral = total;
        // Both lists are kept by reference, not copied.
        gotScoreReward = got;
        rewardsDatas = rewards;
    }

}
