
/// <summary>
/// Gives the attribute percentage string for a plan and level, read from the FixNormEquipLevelCfg
/// table.
/// </summary>
public class FixExpEquipLevelData
{
    public FixExpEquipLevelData()
    {

    }

    public void Init()
    {

    }

    public string GetAttrPercentData(int planId, int lv)
    {
        // The key is "planId_lv", and a missing row returns null.
        string levelKey = string.Format("{0}_{1}", planId, lv);
        FixNormEquipLevelCfg levelCfg = ICfgHelper<FixNormEquipLevelCfgHelper, FixNormEquipLevelCfg>.instance.GetCfg(levelKey);
        if(levelCfg != null)
        {
            return levelCfg.precentAttrData;
        }
        return null;
    }
}
