/// <summary>
/// Synced state of one sub reward: its config id as a string, a count, and the taken flag
/// IsSubItemTaken reads.
/// </summary>
public class ActivityCountTypeSubItem
{
    /// <summary>
    /// 类型配置值
    /// </summary>
    string cfgId;

    public string CfgId
    {
        get { return cfgId; }
    }

    /// <summary>
    /// 达成数
    /// </summary>
    int count;
    public int Count
    {
        get { return count; }
    }

    bool taken;
    public bool Taken
    {
        get
        {
            return taken;
        }
    }
}
