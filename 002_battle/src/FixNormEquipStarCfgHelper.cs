/// <summary>
/// Points the base config loader at FixNormEquipStarCfg.csv and its index file, then runs the base
/// setup steps.
/// </summary>
public class FixNormEquipStarCfgHelper : ICfgHelper<FixNormEquipStarCfgHelper, FixNormEquipStarCfg>
{
    public FixNormEquipStarCfgHelper()
    {
        isNewCsvLoad = true;
        m_ConfigPath = "Assets/Config/fixEquip/FixNormEquipStarCfg.csv";
        m_IndexPath = "Assets/Config/ConfigIndex/FixNormEquipStarCfg.txt";
        InitConfigPath();
        InitCsvIndexDic();
    }
}
