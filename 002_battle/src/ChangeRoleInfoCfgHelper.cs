/*
 * Loads rows holding a time and two costs from a configured path, and picks the row whose time
 * threshold applies to a given time.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChangeRoleInfoCfg
{
    public int time;
    public int jobCost;
    public int sexCost;
}

public class ChangeRoleInfoCfgHelper : ICfgHelper<ChangeRoleInfoCfgHelper, ChangeRoleInfoCfg>
{
    public ChangeRoleInfoCfgHelper()
    {
    }

    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ChangeRoleInfoCfg);
    }
    
    /// <summary>
    /// Picks the row with the largest positive time not above the argument, the earliest row on
    /// ties; times 1, 3, 5 with time 4 give the row with 3, and no match gives null.
    /// </summary>
    public ChangeRoleInfoCfg GetCfgByTime(int time)
    {
        if (time <= 0) return null;
        int min = 0;
        int index = -1;
        List<ChangeRoleInfoCfg> cfgs = GetAllCfg();
        int count = cfgs.Count;
        for (int i = 0; i < count; i++)
        {
            ChangeRoleInfoCfg cfg = cfgs[i];
            if (cfg == null) continue;
            int cfgTime = cfg.time;
            if (cfgTime > time) continue;
            if (cfgTime > min)
            {
                min = cfgTime;
                index = i;
            }
        }

        if (index < 0) { return null; }

        return cfgs[index];
    }
}
