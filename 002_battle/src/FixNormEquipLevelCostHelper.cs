/// <summary>
/// Points the base config loader at FixNormEquipLevelCost.csv and its index file, then runs the
/// base setup steps.
/// </summary>
public class FixNormEquipLevelCostHelper : ICfgHelper<FixNormEquipLevelCostHelper, FixNormEquipLevelCost>
{
    public FixNormEquipLevelCostHelper()
    {
        isNewCsvLoad = true;
        m_ConfigPath = "Assets/Config/fixEquip/FixNormEquipLevelCost.csv";
        m_IndexPath = "Assets/Config/ConfigIndex/FixNormEquipLevelCost.txt";
        InitConfigPath();
        InitCsvIndexDic();
    }
}
