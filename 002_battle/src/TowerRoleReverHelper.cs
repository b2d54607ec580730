/// <summary>
/// Loads TowerRoleRevertCfg rows from ConfigMgr's tower role revert path, passing null as the
/// second argument.
/// </summary>
public class TowerRoleReverHelper : ICfgHelper<TowerRoleReverHelper, TowerRoleRevertCfg>
{
    public override void ReLoad()
    {
        this.LoadByPath(ConfigMgr.instance.m_TowerRoleRevert, null);
    }
}
public class TowerRoleRevertCfg
{
    public int revert;
}
