/// <summary>
/// Points the base config loader at FixExpEquipStarCfg.csv and its index file, then runs the base
/// setup steps.
/// </summary>
public class FixExpEquipStarCfgHelper : ICfgHelper<FixExpEquipStarCfgHelper, FixExpEquipStarCfg>
{
    public FixExpEquipStarCfgHelper()
    {
        isNewCsvLoad = true;
        m_ConfigPath = "Assets/Config/fixEquip/FixExpEquipStarCfg.csv";
        m_IndexPath = "Assets/Config/ConfigIndex/FixExpEquipStarCfg.txt";
        InitConfigPath();
        InitCsvIndexDic();
    }
}
