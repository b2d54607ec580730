/*
 * Loads the skill tip rows from the path ConfigMgr holds and finds the row for a given level id
 * and hero model id.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReleaseSkillTipsCfgHelper : ICfgHelper<ReleaseSkillTipsCfgHelper, ReleaseSkillTipsCfg>
{
	public override void ReLoad()
	{
		base.LoadByPath(ConfigMgr.instance.m_ReleaseSkillTips, null);
	}

	public ReleaseSkillTipsCfg GetCfg(int levelId, int modelId)
	{
		List<ReleaseSkillTipsCfg> allCfg = base.GetAllCfg();
		// This is a linear scan where the first row matching both ids wins, so later duplicates
		// are ignored. Null means there is no tip for that pair.
		for (int i = 0; i < allCfg.Count; i++)
		{
			ReleaseSkillTipsCfg releaseSkillTipsCfg = allCfg[i];
			if (releaseSkillTipsCfg.LevelId == levelId && releaseSkillTipsCfg.ModelId == modelId)
			{
				return releaseSkillTipsCfg;
			}
		}
		return null;
	}
}
