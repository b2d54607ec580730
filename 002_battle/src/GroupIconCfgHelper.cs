/*
 * Loads the group icon table and finds an icon row by its Id field.
 */
using System.Collections.Generic;

public class GroupIconCfgHelper : ICfgHelper<GroupIconCfgHelper, GroupIconCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_GroupIconCfg);
    }

    /// <summary>
    /// Scans every row rather than using the table key, and returns the first row whose Id matches,
    /// or null when none does.
    /// </summary>
    public GroupIconCfg GetCfgByIconId(int id)
    {
        List<GroupIconCfg> cfgs = GetAllCfg();
        for (int i = 0; i < cfgs.Count; i++)
        {
            if (id == cfgs[i].Id)
            {
                return cfgs[i];
            }
        }

        return null;
    }
}
