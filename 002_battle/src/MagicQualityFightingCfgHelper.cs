/*
 * Per-quality counterpart of the level table: each row exposes a quality with an active-skill and
 * a passive-skill integer value. The helper's ReLoad fills the rows from the quality path in
 * ConfigMgr.
 */
using UnityEngine;
using LitJson;

public class MagicQualityFighting
{
    int quality;//品质
    int activeSkillFighting;//主动技能
    int passiveSkillFighting;//被动技能

    public MagicQualityFighting()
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

    public int Quality
    {
        get
        {
            return quality;
        }
    }
}
public class MagicQualityFightingCfgHelper : ICfgHelper<MagicQualityFightingCfgHelper, MagicQualityFighting>
{
    public MagicQualityFightingCfgHelper()
    {
    }

    override public void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_MagicQualityFightCfg);
    }
}
