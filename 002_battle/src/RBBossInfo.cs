/*
 * Pairs one boss's server-side record with its local configuration entry for list display.
 */
using UnityEngine;
public class RBBossInfo
{
    public RandomBossData bossHolderData;
    public RandomBossCfg bossCfgData;
    public RBBossInfo(RandomBossData serverData, RandomBossCfg localData)
    {

        this.bossHolderData = serverData;
        this.bossCfgData = localData;
    }


}
