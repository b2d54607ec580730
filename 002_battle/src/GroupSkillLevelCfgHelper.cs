/*
 * Loads the per-level skill table and answers level queries by scanning every row.
 */
using System.Collections.Generic;

public class GroupSkillLevelCfgHelper : ICfgHelper<GroupSkillLevelCfgHelper, GroupSkillLevelCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_GroupSkillLevelCfg);
    }

    /// <summary>
    /// Counts the rows that have this skillId. The count equals the top level only when there is
    /// one row per level starting at 1; for example, rows for levels 1, 2 and 3 give 3.
    /// </summary>
    public int getMaxLevelWithSkillId(int skillId)
    {
        List<GroupSkillLevelCfg> cfgList = GetAllCfg();
        List<GroupSkillLevelCfg> descSortList = cfgList.FindAll((GroupSkillLevelCfg s) => { return s.skillId == skillId; });

        return descSortList.Count;
    }

    public GroupSkillLevelCfg getCfg(int skillId, int skillLevel)
    {
        List<GroupSkillLevelCfg> cfgList = GetAllCfg();
        // Returns null when no row matches both the skill id and the level.
        return cfgList.Find((GroupSkillLevelCfg s) => { return s.skillId == skillId && s.skillLevel == skillLevel; });
    }
}
