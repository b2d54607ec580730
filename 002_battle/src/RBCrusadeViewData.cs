/*
 * Holds the state of the crusade popup (boss config, reward categories, battle log and active tab)
 * and notifies one registered view when Fire is called. The setters only store values, and nothing
 * reaches the view until Fire.
 */
using System;
using System.Collections.Generic;

public class RBCrusadeViewData
{
    private ViewDataMonitor m_Monitor;
    private RandomBossCfg bossCfgData;
    private Dictionary<string, List<TagItemInfo>> rewardDatas;
    private List<BattleNewsData> crusadeDatas;
    private string bossServerID;
    private string bossName;
    /// <summary>
    /// True shows the reward tab and false shows the battle log; a new instance starts on rewards.
    /// </summary>
    private bool rewardState = true;
    public string BossName
    {
        get
        {
            return bossName;
        }
    }

    public RandomBossCfg BossCfgData
    {
        get{
            return bossCfgData;}
    }
    public string BossServerID
    {
        get
        {
            return bossServerID;
        }
    }
    public bool RewardState
    {
        get
        {
            return rewardState;
        }
    }
    public Dictionary<string, List<TagItemInfo>> RewardDatas
    {
        get
        {
            return rewardDatas;
        }
    }
    public List<BattleNewsData> CrusadeDatas
    {
        get{
            return crusadeDatas;
        }
    }
    /// <summary>
    /// Each call builds a new monitor, which replaces any earlier registration. Fire must not be
    /// called before the first Register.
    /// </summary>
    public void Register(System.Action<RBCrusadeViewData> updateFunc)
    {
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(()=>{
            updateFunc(this);
        });
    }

    public void Fire()
    {
        m_Monitor.fireUpdate();
    }

    public void  SetViewRewardData(RandomBossCfg cfg,Dictionary<string, List<TagItemInfo>> rewards,string serverID,string bossname)
    {
        this.bossCfgData = cfg;
        this.rewardDatas = rewards;
        this.bossServerID = serverID;
        this.bossName = bossname;
    }
    public void SetCrusadeData (List<BattleNewsData> datas)
    {
        this.crusadeDatas = datas;
    }

    public void SetViewState(bool isReward)
    {
        this.rewardState = isReward;
    }

    public void ClearViewData()
    {
        // Config, server ID, boss name and tab state are kept, so only the lists are rebuilt on
        // the next open.
        this.rewardDatas = null;
        this.crusadeDatas = null;
    }
}
