/*
 * FetterCfg is a record of readonly fields with a parameterless constructor. FetterCfgHelper
 * reloads the whole set from the path in ConfigMgr.instance.m_FetterCfg through LoadByPath, and
 * Get returns the entry for an id through GetCfg.
 */
using UnityEngine;

namespace NSfetter
{
    public class FetterCfg
    {
        public readonly string id;
        public readonly string name;
        public readonly string describe;
        public readonly int requireNum;
        public readonly int buffId;
        public readonly int level;
        public readonly string iconPath;

        public FetterCfg() {}
    }
}

public class FetterCfgHelper : ICfgHelper<FetterCfgHelper, NSfetter.FetterCfg>
{
    // --------------------------------------dataOperator-----------------------------------------
    public FetterCfgHelper() { }

    public override void ReLoad ()
    {
        LoadByPath(ConfigMgr.instance.m_FetterCfg);
    }

    // --------------------------------------utils-----------------------------------------
    public NSfetter.FetterCfg Get(string id)
    {
       return GetCfg(id);
    }
}
