/*
 * Drives critical level progression for a Taoist skill. A RandomSeqGenerator is created from the
 * plan id list for a skill level. Each roll raises the level by the roll's result, caps it by the
 * player's level and the skill's configured maximum, and then swaps in the plan list for the new
 * level.
 */
using System;
using RamdomSeqGen;
using CONFIG_TaoistMagic;
using FP;
using NSGameData;
using UnityEngine;
public class RandomSeqHelpter
{
    public RandomSeqHelpter()
    {}

    static SeqPlanHelper seqplanHelper = new SeqPlanHelper();

    public static RandomSeqGenerator CreateRandomSeqGenerator(int seed, int taoistID, int level) 
    {
        int[] planIdList = TaoistMagicCfg.getCriticalPlanIdList(taoistID, level);
        var randomSeqGen = new RandomSeqGenerator(seed, planIdList, seqplanHelper, 101);

        return randomSeqGen;
    }

    /// <summary>
    /// Example: level 4, roll 2, player level 10 and config maximum 5 gives 4 + 2 = 6, capped to 5.
    /// A negative roll leaves the level unchanged before the cap, and a roll of 0 adds 1.
    /// </summary>
    public static FP.Tuple<int, int> GetRandomCriticalResult(RandomSeqGenerator randomSeqGenerator, int taoistID, int level)
    {
        tagPlayerData playerData = GameData.MainRole;
        int maxLevel = Mathf.Min(playerData.Level, TaoistMagicCfg.getMaxCfgLevel(taoistID));
        int criticalResultIndex = randomSeqGenerator.nextNum();
        if (criticalResultIndex < 0)
        {
            //保底
        }
        else if (criticalResultIndex == 0)
        {
            level += 1;
        }
        else
        {
            level += criticalResultIndex;
        }
        level = Mathf.Min(maxLevel, level);

        int[] planIdList = TaoistMagicCfg.getCriticalPlanIdList(taoistID, level);
        randomSeqGenerator.ChangeSeqPlanIdList(planIdList);
        return FP.Tuple.Create(criticalResultIndex, level);
    }
}
