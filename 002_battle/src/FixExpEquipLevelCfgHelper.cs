/// <summary>
/// Points the base config loader at FixExpEquipLevelCfg.csv and its index file, then runs the base
/// setup steps.
/// </summary>
public class FixExpEquipLevelCfgHelper : ICfgHelper<FixExpEquipLevelCfgHelper, FixExpEquipLevelCfg>
{
    public FixExpEquipLevelCfgHelper()
    {
        isNewCsvLoad = true;
        m_ConfigPath = "Assets/Config/fixEquip/FixExpEquipLevelCfg.csv";
        m_IndexPath = "Assets/Config/ConfigIndex/FixExpEquipLevelCfg.txt";
        InitConfigPath();
        InitCsvIndexDic();
    }
}
