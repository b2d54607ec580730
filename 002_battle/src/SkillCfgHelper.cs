/// <summary>
/// Points the base config loader at SkillCfg.csv and its index file, then runs the base setup
/// steps.
/// </summary>
public class SkillCfgHelper : ICfgHelper<SkillCfgHelper, SkillCfg>
{
    public SkillCfgHelper()
    {
        isNewCsvLoad = true;
        m_ConfigPath ="Assets/Config/skillCfg/SkillCfg.csv";
		m_IndexPath = "Assets/Config/ConfigIndex/SkillCfg.txt";
		InitConfigPath();
        InitCsvIndexDic();
    }
}
