/*
 * Collects hero IDs from the saved formation and adds up each hero's fighting value. When there is
 * no formation, it falls back to the main role alone.
 */
using System.Collections.Generic;
using NSGameData;

/// <summary>
/// Sums the fighting power of the team set up under formation type copy with key "copy".
/// </summary>
public static class FightPowerHelper
{
    public static long GetNormalCopyFiveRoleFightPower()
    {
        long result = 0;
        List<string> heroUUIDs = new List<string>();
        EmbattlePositionInfo info = NSGameData.GameData.Instance.GetEmbattlePositionInfo((int)BattleCommon.eBattlePositionType.copy, "copy");
        // With no formation or no position list, only the main role counts, so the result is that
        // role's fighting value.
        if (info == null || info.PosList == null)
        {
            var mainRole = GameData.MainRole;
            heroUUIDs.Add(mainRole.UUID);
        }
        else
        {
            for (int i = 0; i < info.PosList.Count; i++)
            {
                EmbattleHeroPosition posInfo = info.PosList[i];
                heroUUIDs.Add(posInfo.HeroId);
            }
        }
        for (int i = 0; i < heroUUIDs.Count; i++)
        {
            RoleAttrData roleData = GameData.GetAttrDatabyDataHolder(heroUUIDs[i]);
            // IDs without attribute data add nothing; for example, heroes of 100 and 200 plus one
            // missing hero give 300.
            if (roleData != null)
            {
                result += roleData.Fighting;
            }
        }
        return result;
    }
}
