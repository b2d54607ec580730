/// <summary>
/// Points the base config loader at FixNormEquipLevelCfg.csv and its index file, then runs the base
/// setup steps.
/// </summary>
public class FixNormEquipLevelCfgHelper : ICfgHelper<FixNormEquipLevelCfgHelper, FixNormEquipLevelCfg>
{
    public FixNormEquipLevelCfgHelper()
    {
        isNewCsvLoad = true;
        m_ConfigPath = "Assets/Config/fixEquip/FixNormEquipLevelCfg.csv";
        m_IndexPath = "Assets/Config/ConfigIndex/FixNormEquipLevelCfg.txt";
        InitConfigPath();
        InitCsvIndexDic();
    }
}
