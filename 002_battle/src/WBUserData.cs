/*
 * The player's own world boss record: last and total damage, last reward coins, fight cooldown,
 * cooldown purchase count and the config ids of bought buffs.
 */
using System.Collections.Generic;
using DataSyn;

public class WBUserData
{
    string userId;
    int bossVersion;

    /// <summary>
    /// 上次伤害结果
    /// </summary>
    long lastHurt;

    /// <summary>
    /// 上次伤害结束奖励货币数量
    /// </summary>
    int lastAwardCoin;

    long totalHurt;

    long lastFightTime;

    long fightCdTime;

    int cdBuyCount;

    /// <summary>
    /// 购买buff的记录
    /// </summary>
    List<string> buffCfgIdList = new List<string>();

    public int LastAwardCoin => lastAwardCoin;

    public int CdBuyCount => cdBuyCount;

    public long FightCdTime => fightCdTime;

    public long TotalHurt => totalHurt;

    public long LastHurt => lastHurt;

    /// <summary>
    /// 获取buff购买次数
    /// </summary>
    /// <returns></returns>
    public int GetBuyCount()
    {
        if (buffCfgIdList.IsNullOrEmpty())
        {
            return 0;
        }
        return buffCfgIdList.Count;
    }
    
    /// <summary>
    /// Sums BuffValue over the config of each bought id, skipping ids with no config, then divides
    /// by 100. For example, values 10 and 15 give 0.25, and a buff bought twice counts twice.
    /// </summary>
    public float GetBuffValue()
    {
        float value = 0;
        if (buffCfgIdList.IsNullOrEmpty())
        {
            return value;
        }

        for (int i = 0; i < buffCfgIdList.Count; i++)
        {
            WBBuyBuffCfg cfg = ICfgHelper<WBBuyBuffCfgHelper, WBBuyBuffCfg>.instance.GetCfg(buffCfgIdList[i]);
            if (cfg!=null)
            {
                value += cfg.BuffValue;
            }
        }
        return value/100.0f;
    }


    public int BossVersion => bossVersion;
}
