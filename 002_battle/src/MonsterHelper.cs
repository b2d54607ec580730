/// <summary>
/// Points the base config loader at monster.csv and its index file, then runs the base setup steps.
/// </summary>
public class MonsterHelper : ICfgHelper<MonsterHelper, Monster>
{
    public MonsterHelper()
    {
        isNewCsvLoad = true;
        m_ConfigPath = "Assets/Config/battle/monster.csv";
        m_IndexPath = "Assets/Config/ConfigIndex/monster.txt";
        InitConfigPath();
        InitCsvIndexDic();
    }
}
