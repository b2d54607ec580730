/// <summary>
/// Reads norm-mode level cost rows keyed planId_level. GetLvCostByPlanId returns one level's
/// costCount or 0, while GetAmountCostByPlanId sums rows from startLv up to but not including maxLv
/// and skips any that are missing: plan 2 from level 3 to 6 adds rows "2_3", "2_4" and "2_5", and a
/// maxLv at or below startLv gives 0. HasNextLevel only checks that the current level has a cost
/// row.
/// </summary>
public class FixNormEquipCostData
{
    public FixNormEquipCostData()
    {
    }
    public int GetLvCostByPlanId(int planId, int lv)
    {
        FixNormEquipLevelCost cost = ICfgHelper<FixNormEquipLevelCostHelper, FixNormEquipLevelCost>.instance.GetCfg(string.Format("{0}_{1}", planId, lv));
        if (cost != null)
        {
            return cost.costCount;
        }
        return 0;
    }
    public int GetAmountCostByPlanId(int planId, int startLv, int maxLv)
    {
        int lvCount = maxLv - startLv;
        int amount = 0;
        for (int i = 0; i < lvCount; i++)
        {
            string costKey = string.Format("{0}_{1}", planId, i + startLv);
            FixNormEquipLevelCost cost = ICfgHelper<FixNormEquipLevelCostHelper, FixNormEquipLevelCost>.instance.GetCfg(costKey);
            if (cost != null)
            {
                amount += cost.costCount;
            }
        }
        return amount;
    }
    public FixNormEquipLevelCost GetLevelCostCfg(int planId, int lv)
    {
        return ICfgHelper<FixNormEquipLevelCostHelper, FixNormEquipLevelCost>.instance.GetCfg(string.Format("{0}_{1}", planId, lv));
    }
    public bool HasNextLevel(int planId, int curLv)
    {
        if (ICfgHelper<FixNormEquipLevelCostHelper, FixNormEquipLevelCost>.instance.ContainsKey(string.Format("{0}_{1}", planId, curLv)))
        {
            return true;
        }
        return false;
    }
}
