/// <summary>
/// Points the base config loader at FixExpEquipQualityCfg.csv and its index file, then runs the
/// base setup steps.
/// </summary>
public class FixExpEquipQualityCfgHelper : ICfgHelper<FixExpEquipQualityCfgHelper, FixExpEquipQualityCfg>
{
    public FixExpEquipQualityCfgHelper()
    {
        isNewCsvLoad = true;
        m_ConfigPath = "Assets/Config/fixEquip/FixExpEquipQualityCfg.csv";
        m_IndexPath = "Assets/Config/ConfigIndex/FixExpEquipQualityCfg.txt";
        InitConfigPath();
        InitCsvIndexDic();
    }
}
