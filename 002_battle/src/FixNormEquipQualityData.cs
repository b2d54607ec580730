/// <summary>
/// Reads norm-mode quality rows keyed planId_quality, so plan 5 at quality 1 reads "5_1", and
/// returns the flat attribute text, levelNeed, costCount or the whole row. A missing row gives null
/// or 0. FixEquipItemData takes levelNeed for the current quality as the item's level cap before
/// clamping it to the main role's level, and merges the attribute text after the level attributes.
/// Init does nothing.
/// </summary>
public class FixNormEquipQualityData
{
    public FixNormEquipQualityData()
    {
    }
    public void Init()
    {
    }
    public string GetAttrData(int planId, int quality)
    {
        string expKey = string.Format("{0}_{1}", planId, quality);
        FixNormEquipQualityCfg cfg = ICfgHelper<FixNormEquipQualityCfgHelper, FixNormEquipQualityCfg>.instance.GetCfg(expKey);
        if (cfg != null)
        {
            return cfg.attrData;
        }
        return null;
    }
    public int GetUpgradeNeedLv(int planId, int quality)
    {
        string expKey = string.Format("{0}_{1}", planId, quality);
        FixNormEquipQualityCfg cfg = ICfgHelper<FixNormEquipQualityCfgHelper, FixNormEquipQualityCfg>.instance.GetCfg(expKey);
        if (cfg != null)
        {
            return cfg.levelNeed;
        }
        return 0;
    }
    public int GetUpgradeCost(int planId, int quality)
    {
        string expKey = string.Format("{0}_{1}", planId, quality);
        FixNormEquipQualityCfg cfg = ICfgHelper<FixNormEquipQualityCfgHelper, FixNormEquipQualityCfg>.instance.GetCfg(expKey);
        if (cfg != null)
        {
            return cfg.costCount;
        }
        return 0;
    }
    public FixNormEquipQualityCfg GetQualityCfg(int planId, int quality)
    {
        string expKey = string.Format("{0}_{1}", planId, quality);
        FixNormEquipQualityCfg cfg = ICfgHelper<FixNormEquipQualityCfgHelper, FixNormEquipQualityCfg>.instance.GetCfg(expKey);
        if (cfg != null) return cfg;
        return null;
    }
}
