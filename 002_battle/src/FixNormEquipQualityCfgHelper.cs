/// <summary>
/// Points the base config loader at FixNormEquipQualityCfg.csv and its index file, then runs the
/// base setup steps.
/// </summary>
public class FixNormEquipQualityCfgHelper : ICfgHelper<FixNormEquipQualityCfgHelper, FixNormEquipQualityCfg>
{
    public FixNormEquipQualityCfgHelper()
    {
        isNewCsvLoad = true;
        m_ConfigPath = "Assets/Config/fixEquip/FixNormEquipQualityCfg.csv";
        m_IndexPath = "Assets/Config/ConfigIndex/FixNormEquipQualityCfg.txt";
        InitConfigPath();
        InitCsvIndexDic();
    }
}
