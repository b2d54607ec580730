/// <summary>
/// Points the base config loader at battle.csv and its index file battle.txt, then runs the base
/// setup steps.
/// </summary>
public class BattleHelper : ICfgHelper<BattleHelper, Battle>
{
    public BattleHelper()
    {
        isNewCsvLoad = true;
        m_ConfigPath = "Assets/Config/battle/battle.csv";
        m_IndexPath = "Assets/Config/ConfigIndex/battle.txt";
        InitConfigPath();
        InitCsvIndexDic();
    }
}
