/// <summary>
/// Reads norm-mode star rows keyed planId_star, such as "2_3" for plan 2 at star 3, and returns the
/// flat attribute text, the required-items text or downCount. A missing row gives null or 0.
/// FixEquipItemData merges the attribute text last, after level and quality, and FixEquipMainData
/// hands on the items text for the item's current star.
/// </summary>
public class FixNormEquipStarData
{
    public FixNormEquipStarData()
    {
    }
    public void Init()
    {
    }
    public string GetAttrData(int planId, int star)
    {
        string expKey = string.Format("{0}_{1}", planId, star);
        FixNormEquipStarCfg cfg = ICfgHelper<FixNormEquipStarCfgHelper, FixNormEquipStarCfg>.instance.GetCfg(expKey);
        if (cfg != null)
        {
            return cfg.attrData;
        }
        return null;
    }
    public string GetConsumeItemData(int planId, int star)
    {
        string expKey = string.Format("{0}_{1}", planId, star);
        FixNormEquipStarCfg cfg = ICfgHelper<FixNormEquipStarCfgHelper, FixNormEquipStarCfg>.instance.GetCfg(expKey);
        if (cfg != null)
        {
            return cfg.itemsNeedStr;
        }
        return null;
    }
    public int GetStarLvDownCost(int planId, int star)
    {
        string expKey = string.Format("{0}_{1}", planId, star);
        FixNormEquipStarCfg cfg = ICfgHelper<FixNormEquipStarCfgHelper, FixNormEquipStarCfg>.instance.GetCfg(expKey);
        if (cfg != null)
        {
            return cfg.downCount;
        }
        return 0;
    }
}
