/// <summary>
/// Points the base config loader at BufferEffect.csv and its index file, then runs the base setup
/// steps.
/// </summary>
public class BufferEffectHelper : ICfgHelper<BufferEffectHelper, BufferEffect>
{
    public BufferEffectHelper()
    {
        isNewCsvLoad = true;
        m_ConfigPath = "Assets/Config/battle/BufferEffect.csv";
        m_IndexPath = "Assets/Config/ConfigIndex/BufferEffect.txt";
        InitConfigPath();
        InitCsvIndexDic();
    }
}
