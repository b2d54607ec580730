/// <summary>
/// Returns the flat attribute text of the norm level row keyed planId_level, such as "4_10" for
/// plan 4 at level 10, or null when absent; Init does nothing.
/// </summary>
public class FixNormEquipLevelData
{
    public FixNormEquipLevelData()
    {
    }
    public void Init()
    {
    }
    public string GetAttrData(int planId, int lv)
    {
        string levelKey = string.Format("{0}_{1}", planId, lv);
        FixNormEquipLevelCfg cfg = ICfgHelper<FixNormEquipLevelCfgHelper, FixNormEquipLevelCfg>.instance.GetCfg(levelKey);
        if (cfg != null)
        {
            return cfg.attrData;
        }
        return null;
    }
}
