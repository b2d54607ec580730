/*
 * Loads the sprite attachment level-cost table and indexes it by a "planId_level" string, so
 * GetByPlanIdAndLv finds a row without scanning the table. While indexing, it also records the
 * highest level found in any plan and the exp of that row. ReLoad builds the index immediately
 * after loading, and the lookups depend on it.
 */
using System.Collections.Generic;

public class SpriteAttachLevelCostCfgHelper : ICfgHelper<SpriteAttachLevelCostCfgHelper, SpriteAttachLevelCost>
{
    private int maxLv;
    private long maxLvExp;

    /// <summary>
    /// Example: a row with PlanId 3, Level 5 and Id 42 is stored as "3_5" → 42. The Id is turned
    /// back into a string for GetCfg.
    /// </summary>
    private Dictionary<string, int> cacheDict = new Dictionary<string, int>();
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_SpriteAttachLevelCostCfg);
        GenCacheDict();
    }

    private void GenCacheDict()
    {
        List<SpriteAttachLevelCost> list = GetAllCfg();

        for (int i = 0; i < list.Count; i++)
        {
            SpriteAttachLevelCost cost = list[i];
            // The comparison is strict, so when several plans share the top level, the exp comes
            // from the first row read at that level. Example: rows (plan 1, level 10, exp 500)
            // then (plan 2, level 10, exp 800) give maxLv 10 and maxLvExp 500.
            if (cost.Level > maxLv)
            {
                maxLv = cost.Level;
                maxLvExp = cost.Exp;
            }
            string key = string.Format("{0}_{1}",cost.PlanId, cost.Level);
            // When two rows have the same plan and level, the row read later wins.
            if (cacheDict.ContainsKey(key))
            {
                cacheDict[key] = cost.Id;
            }
            else
            {
                cacheDict.Add(key, cost.Id);
            }
        }
    }

    /// <summary>
    /// Returns null when no row exists for that plan and level, for example a level beyond the
    /// plan's last row.
    /// </summary>
    public SpriteAttachLevelCost GetByPlanIdAndLv(int planeId, int lv)
    {

        string key = string.Format("{0}_{1}", planeId, lv);
        if (cacheDict.ContainsKey(key))
        {
            return GetCfg(cacheDict[key].ToString());
        }
        return null;
    }

    public int GetMaxLv()
    {
        return maxLv;
    }

    public long GetMaxExp()
    {
        return maxLvExp;
    }
}

/// <summary>
/// Holds one level-cost row. Exp is the full value of the exp bar at that level, and CostType and
/// CostCount describe the cost.
/// </summary>
public class SpriteAttachLevelCost
{
    private int key;

    public int Key
    {
        get { return key; }
        
    }

    private int id;

    public int Id
    {
        get { return id; }
        
    }

    private int planId;

    public int PlanId
    {
        get { return planId; }
        
    }

    private int level;

    public int Level
    {
        get { return level; }
        
    }

    private string costType;

    public string CostType
    {
        get { return costType; }
        
    }

    private float costCount;

    public float CostCount
    {
        get { return costCount; }
        
    }

    private long exp;

    public long Exp
    {
        get { return exp; }

    }


}
