/// <summary>
/// Looks up exp-mode quality rows by a key built as planId_quality, so plan 3 at quality 2 reads
/// "3_2", and returns the percent attribute text, levelNeed or the whole row. A missing row gives
/// null, or 0 for levelNeed, which FixEquipItemData then takes as the level cap before clamping.
/// Init does nothing.
/// </summary>
public class FixExpEquipQualityData
{
    public FixExpEquipQualityData()
    {
    }
    public void Init()
    {
    }
    public string GetAttrPercentData(int planId, int quality)
    {
        string expKey = string.Format("{0}_{1}", planId, quality);
        FixExpEquipQualityCfg cfg = ICfgHelper<FixExpEquipQualityCfgHelper, FixExpEquipQualityCfg>.instance.GetCfg(expKey);
        if (cfg != null)
        {
            return cfg.precentAttrData;
        }
        return null;
    }
    public int GetUpgradeNeedLv(int planId, int quality)
    {
        string expKey = string.Format("{0}_{1}", planId, quality);
        FixExpEquipQualityCfg cfg = ICfgHelper<FixExpEquipQualityCfgHelper, FixExpEquipQualityCfg>.instance.GetCfg(expKey);
        if (cfg != null)
        {
            return cfg.levelNeed;
        }
        return 0;
    }
    public FixExpEquipQualityCfg GetQualityCfg(int planId, int quality)
    {
        string expKey = string.Format("{0}_{1}", planId, quality);
        FixExpEquipQualityCfg cfg = ICfgHelper<FixExpEquipQualityCfgHelper, FixExpEquipQualityCfg>.instance.GetCfg(expKey);
        if (cfg != null) return cfg;
        return null;
    }
}
