/*
 * Loads the group skill table and filters its rows by skill type.
 */
using System.Collections.Generic;

public class GroupSkillCfgHelper : ICfgHelper<GroupSkillCfgHelper, GroupSkillCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_GroupSkillCfg);
    }

    /// <summary>
    /// Returns a new list of the rows whose skillType equals the enum's integer value, in the order
    /// GetAllCfg gives them. No sorting is done.
    /// </summary>
    public List<GroupSkillCfg> getGroupSkillListWithType(GroupSkillType type)
    {
        List<GroupSkillCfg> cfgList = GetAllCfg();
        List<GroupSkillCfg> descSortList = new List<GroupSkillCfg>();
        for (int i = 0; i < cfgList.Count; i++)
        {
            if (cfgList[i].skillType == (int)type)
            {
                descSortList.Add(cfgList[i]);
            }
        }
        return descSortList;
    }
}
