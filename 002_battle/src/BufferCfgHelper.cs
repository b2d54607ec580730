/// <summary>
/// Points the base config loader at BufferCfg.csv and its index file, then runs the base setup
/// steps.
/// </summary>
public class BufferCfgHelper : ICfgHelper<BufferCfgHelper, BufferCfg>
{
    public BufferCfgHelper()
    {
        isNewCsvLoad = true;
        m_ConfigPath = "Assets/Config/battle/BufferCfg.csv";
        m_IndexPath = "Assets/Config/ConfigIndex/BufferCfg.txt";
        InitConfigPath();
        InitCsvIndexDic();
    }
}
