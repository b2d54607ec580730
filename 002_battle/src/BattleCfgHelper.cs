/// <summary>
/// Reload passes ConfigMgr.instance.m_BattleCfg, with a null second argument, to the inherited
/// LoadByPath.
/// </summary>
public class BattleCfgHelper :  ICfgHelper<BattleCfgHelper, BattleCfg>
{
	public override void ReLoad()
	{
		this.LoadByPath(ConfigMgr.instance.m_BattleCfg, null);
	}
}
