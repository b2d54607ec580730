
/// <summary>
/// Reads the level cost table, whose rows are keyed "planId_level" (plan 3, level 5 gives "3_5"),
/// to give the experience for one level, the total up to a cap, and whether a next level exists.
/// </summary>
public class FixExpEquipCostData
{
    public FixExpEquipCostData()
    {

    }

    public void Init()
    {

    }

    public int GetLvExpByPlanId(int planId, int lv)
    {
        string levelKey = string.Format("{0}_{1}", planId, lv);
        FixExpEquipLevelCost levelCost = ICfgHelper<FixExpEquipLevelCostHelper,FixExpEquipLevelCost>.instance.GetCfg(levelKey);
        return levelCost.ExpNeed;
    }

    /// <summary>
    /// Sums ExpNeed for levels lv to maxLv - 1 and skips missing rows; for example, lv 2 with maxLv
    /// 4 adds rows 2 and 3, and maxLv &lt;= lv gives 0.
    /// </summary>
    public int GetLvExpToMax(int planId, int lv, int maxLv)
    {
        string levelKey;
        int lvInterval = maxLv - lv;
        int expCount = 0;
        for(int i = 0; i < lvInterval; ++i)
        {
            levelKey = string.Format("{0}_{1}", planId, lv + i);
            FixExpEquipLevelCost levelCost = ICfgHelper<FixExpEquipLevelCostHelper, FixExpEquipLevelCost>.instance.GetCfg(levelKey);
            if(levelCost != null)
            {
                expCount += levelCost.ExpNeed;
            }
        }
        return expCount;
    }

    public bool HasNextLevel(int planId, int curLv)
    {
        string levelKey = string.Format("{0}_{1}", planId, curLv+1);
        return ICfgHelper<FixExpEquipLevelCostHelper, FixExpEquipLevelCost>.instance.ContainsKey(levelKey);
    }
}
