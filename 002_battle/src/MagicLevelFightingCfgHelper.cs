/*
 * Per-level config row exposing a level with an active-skill and a passive-skill integer value,
 * plus a helper whose ReLoad fills the rows from the level path in ConfigMgr.
 */
using UnityEngine;
using LitJson;

public class MagicLevelFighting
{
    int level;//等级
    int activeSkillFighting;//主动技能
    int passiveSkillFighting;//被动技能

    public MagicLevelFighting()
    {
        
    }

    public int ActiveSkillFighting
    {
        get
        {
            return activeSkillFighting;
        }
    }

    public int PassiveSkillFighting
    {
        get
        {
            return passiveSkillFighting;
        }
    }

    public int Level
    {
        get
        {
            return level;
        }
    }
}
public class MagicLevelFightingCfgHelper : ICfgHelper<MagicLevelFightingCfgHelper, MagicLevelFighting>
{
    public MagicLevelFightingCfgHelper()
    {
    }

    override public void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_MagicLevelFightCfg);
    }
}
