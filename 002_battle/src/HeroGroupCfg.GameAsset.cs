/*
 * Holds a group number with its skill, and the helper loads that table on construction and looks
 * rows up by their string id.
 */
using UnityEngine;

public class HeroGroupCfg
{
    public int group;                         // 羁绊组
    public int groupSkill;                    // 技能
}

public class HeroGroupCfgHelper : ICfgHelper<HeroGroupCfgHelper, HeroGroupCfg>
{
    public HeroGroupCfgHelper()
    {
        LoadByPath(ConfigMgr.instance.m_HeroGroupCfg);
    }
    
    public HeroGroupCfg GetHeroGroupCfg(string id)
    {
        return GetCfg(id);
    }
}
