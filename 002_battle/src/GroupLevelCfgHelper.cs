/*
 * Loads the group level table, keyed by the level as text, and splits a level's GuildIconName into
 * its comma-separated parts.
 */
using System;

public class GroupLevelCfgHelper : ICfgHelper<GroupLevelCfgHelper, GroupLevelCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_GroupLevelCfg);
    }

    public GroupLevelCfg GetByKey(int level)
    {
        return GetCfg(level.ToString());
    }

    public string[] GetGroupNameSet(int levelCfgID)
    {
        // Levels below 1 are raised to 1, so 0 or -3 both read the level-1 row.
        GroupLevelCfg cfg = GetByKey(Math.Max(1,levelCfgID));
        if (cfg == null)
        {
            // A missing row gives an empty array rather than null.
            return new string[0];
        }
        
        string[] iconArr = cfg.GuildIconName.Split(',');
        
        return iconArr;
    }
}
