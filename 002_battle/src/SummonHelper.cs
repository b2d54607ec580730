/// <summary>
/// Points the base config loader at summon.csv and its index file, then runs the base setup steps.
/// </summary>
public class SummonHelper : ICfgHelper<SummonHelper, Summon>
{
    public SummonHelper()
    {
        isNewCsvLoad = true;
        m_ConfigPath = "Assets/Config/battle/summon.csv";
        m_IndexPath = "Assets/Config/ConfigIndex/summon.txt";
        InitConfigPath();
        InitCsvIndexDic();
    }
}
