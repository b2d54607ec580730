/*
 * Lazily created singleton that buffers skill upgrades for one hero. Each UpgradeSkillOnce call
 * adds its cost and a fixed power bonus to running totals and increments that skill's count.
 * Switching to a different hero id clears everything first. Callers read the buffered list, the
 * coins left after the buffered cost and the power including the buffered bonus, then call
 * CleanUpgradeSkillBufferList.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UpgradeSkillBufferData
{
    //单例
    private static UpgradeSkillBufferData m_Instance = null;
    public static UpgradeSkillBufferData instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new UpgradeSkillBufferData();
            }
            return m_Instance;
        }
    }

    //当前缓存的升级技能总消耗
    private string currentUpgradeHeroId = null;
    private int totalCost = 0;
    /// <summary>
    /// plusFight is read once from fighting weight key "14" and survives hero changes. If that
    /// config is missing it stays 0 and is retried on the next hero switch.
    /// </summary>
    public int totalPlusFight = 0;
    public int plusFight = 0;

    //技能升级列表
    private Dictionary<int, int> upgradeSkillList = new Dictionary<int, int>();

    //升一级技能调用
    //1.保存升级的技能id和次数
    //2.保存升级消耗
    public void UpgradeSkillOnce(string heroId, int skillId, int cost)
    {
        if (heroId != currentUpgradeHeroId)
        {
            //升级的英雄不是缓存的 --> 清理,更换英雄
            CleanUpgradeSkillBufferList();
            currentUpgradeHeroId = heroId;
            if (plusFight == 0)
            {
                //获取二倍战力增加
                CONFIG_fighting.FightingWeightCfg mult2Plus = CONFIG_fighting.FightingWeightCfg.GetByKey("14");
                if (mult2Plus != null)
                {
                    plusFight = (int)mult2Plus.weight;
                }
            }
        }
        totalCost += cost;
        totalPlusFight += plusFight;
        // A skill's first call adds it with count 1, and later calls pass the stored count plus
        // one to Replace. Costs of 100 and then 150 leave totalCost at 250 and totalPlusFight at
        // twice plusFight.
        if (upgradeSkillList.ContainsKey(skillId))
        {
            int skillLv = 0;
            upgradeSkillList.TryGetValue(skillId, out skillLv);
            ++skillLv;
            upgradeSkillList.Replace(skillId, skillLv);
        }
        else
        {
            upgradeSkillList.Add(skillId, 1);
        }
    }

    //获取当前的升级技能列表
    public Dictionary<int, int> GetCurrentUpgradeSkillList()
    {
        return upgradeSkillList;
    }

    //将缓存的列表清理
    public void CleanUpgradeSkillBufferList()
    {
        currentUpgradeHeroId = string.Empty;
        totalCost = 0;
        totalPlusFight = 0;
        if (upgradeSkillList.Count > 0)
        {
            upgradeSkillList.Clear();
        }
    }

    //缓存数据对应的英雄ID
    public string HeroId()
    {
        return currentUpgradeHeroId;
    }

    //获取缓存数据对应英雄消耗之后的金钱数量
    public long GetRestCoin()
    {
        // Coin 1000 with a buffered cost of 300 gives 700. The result goes negative when the
        // buffered cost exceeds the coin.
        return NSGameData.GameData.MainRole.Coin - totalCost;
    }

    public int GetSkillCost()
    {
        return totalCost;
    }

    //根据传入的实际战力，返回加上缓存升级次数后的战力
    public int GetPlusBufferFight(int currentFight)
    {
        return currentFight + totalPlusFight;
    }

    //判断是否有升级技能数据
    public bool HasUpgradeSkillListToSend()
    {
        return upgradeSkillList.Count > 0;
    }
}
