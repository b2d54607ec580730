/// <summary>
/// Reads exp-mode star rows keyed planId_star, so plan 7 at star 0 reads "7_0". It returns the
/// percent attribute text, the required-items text used by
/// FixEquipMainData.GetConsumeItemDataForStar, or downCount, which FixEquipItemData.GetStarLvCost
/// reports. A missing row gives null or 0; null attribute text adds nothing to the property totals.
/// Init does nothing.
/// </summary>
public class FixExpEquipStarData
{
    public FixExpEquipStarData()
    {
    }
    public void Init()
    {
    }
    public string GetAttrPercentData(int planId, int star)
    {
        string expKey = string.Format("{0}_{1}", planId, star);
        FixExpEquipStarCfg cfg = ICfgHelper<FixExpEquipStarCfgHelper, FixExpEquipStarCfg>.instance.GetCfg(expKey);
        if (cfg != null)
        {
            return cfg.precentAttrData;
        }
        return null;
    }
    public string GetConsumeItemData(int planId, int star)
    {
        string expKey = string.Format("{0}_{1}", planId, star);
        FixExpEquipStarCfg cfg = ICfgHelper<FixExpEquipStarCfgHelper, FixExpEquipStarCfg>.instance.GetCfg(expKey);
        if (cfg != null)
        {
            return cfg.itemsNeedStr;
        }
        return null;
    }
    public int GetStarLvDownCost(int planId, int star)
    {
        string expKey = string.Format("{0}_{1}", planId, star);
        FixExpEquipStarCfg cfg = ICfgHelper<FixExpEquipStarCfgHelper, FixExpEquipStarCfg>.instance.GetCfg(expKey);
        if (cfg != null)
        {
            return cfg.downCount;
        }
        return 0;
    }
}
