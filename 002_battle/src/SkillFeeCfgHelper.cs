/*
 * Looks up SkillFeeCfg rows through ICfgHelper using keys joined from three numbers.
 */
using CONFIG_skillCfg;

public class SkillFeeCfgHelper : ICfgHelper<SkillFeeCfgHelper,SkillFeeCfg>
{
	public override void ReLoad ()
	{
		LoadByPath (ConfigMgr.instance.m_SkillFeeCfg, null);
	}
	public SkillFeeCfg GetSkillFeeCfg(int isPlayer, int order, int level)
	{
		// For example 1, 2, 3 gives "1_2_3".
		string key = isPlayer + "_" + order + "_" + level;
		return GetCfg (key);
	}
}
