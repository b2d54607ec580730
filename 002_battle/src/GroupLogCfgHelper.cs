/// <summary>
/// Loads the group log table and fetches a row by log type, using the number as text for the key.
/// </summary>
public class GroupLogCfgHelper : ICfgHelper<GroupLogCfgHelper, GroupLogCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_GroupLogCfg);
    }

    public GroupLogCfg GetByKey(int LogType)
    {
        return GetCfg(LogType.ToString());
    }
}
