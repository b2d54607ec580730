/// <summary>
/// Helper over GroupSecretMemberAdditionCfg rows, loaded from the path held in ConfigMgr, that
/// turns a member count into a percent string.
/// </summary>
public class GroupSecretMemberAdditionCfgHelper : ICfgHelper<GroupSecretMemberAdditionCfgHelper,GroupSecretMemberAdditionCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_GroupSecretMemberAddtionCfg, null);
    }

    public string GetAddtionString(int count)
    {
        string result = string.Empty;

        // Rows are keyed by the count as a decimal string, so count 3 looks up "3".
        GroupSecretMemberAdditionCfg cfg = GetCfg(count.ToString());
        if(cfg == null)
        {
            GameDebug.LogError(new object[] { string.Format("GroupSecretMemberAdditionCfg中不存在id为{0}的配置", count) });
            // A missing row is logged and gives null, not the empty string set above.
            return null;
        }

        // Integer division truncates before "%" is added, so an Addition of 1550 gives "15%" and
        // 99 gives "0%".
        result = cfg.Addition / 100 + "%";

        return result;
    }
}
