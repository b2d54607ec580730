/*
 * Inheritance cost config: each row holds a factor, and GetMagicInheritCost combines the first
 * row's factor with per-level costs from the magic experience table.
 */
using System.Collections.Generic;

public class MagicInheritFactor
{
    int factor;

    int moneyType;

    float Cost;

    public MagicInheritFactor()
    {

    }

    public int Factor
    {
        get
        {
            return factor;
        }
    }
}

public class MagicInheritFactorCfgHelper : ICfgHelper<MagicInheritFactorCfgHelper, MagicInheritFactor>
{
    public MagicInheritFactorCfgHelper()
    {
    }

    override public void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_MagicInheritFactorCfg);
    }

    /// <summary>
    /// Sums per-level costs (the level table's cost, paid in its moneyType) for levels
    /// targetLevel+1 through sourceLevel, then scales the sum by the first row's factor in units
    /// of 1/10000.
    /// </summary>
    public TagItemInfo GetMagicInheritCost(int sourceLevel, int targetLevel)
    {
        TagItemInfo itemInfo = new TagItemInfo();
        int value = 0;

        TagItemInfo inheritFactorCfg = null;
        int unitCost = 0;
        // Levels are exclusive of targetLevel and inclusive of sourceLevel, and the currency id
        // kept is that of the last level, sourceLevel. When sourceLevel <= targetLevel the loop
        // never runs and inheritFactorCfg stays null, so reading its itemID below throws.
        for (int i = targetLevel + 1; i <= sourceLevel; i++)
        {
            MagicExpCfg levelCfg = ItemCfgHelper.instance.getMagicExpCfg(i);
            TagItemInfo levelCostInfo = new TagItemInfo(levelCfg.moneyType, levelCfg.cost);
            inheritFactorCfg = levelCostInfo;
            unitCost += levelCostInfo.itemNum;
        }

        List<MagicInheritFactor> allCfg = GetAllCfg();
        if (allCfg != null && allCfg.Count >= 1)
        {
            MagicInheritFactor cfg = allCfg[0];
            int factor = cfg.Factor;
            int mul = factor * unitCost;
            float val = mul / 10000.0f;
            // Rounds up: a factor of 5000 on a summed cost of 333 gives 1665000 / 10000 = 166.5,
            // which is bumped to 167.5 and truncated to 167, while an exact 166.0 stays 166. With
            // no factor rows, value stays 0.
            val = val > (int)val ? val + 1 : val;
            value = (int)val;
        }

        itemInfo.itemID = inheritFactorCfg.itemID;
        itemInfo.itemNum = value;
        return itemInfo;
    }
}
