/*
 * Maps a purchase count to its cost and the skill points granted, and the table is loaded when the
 * helper is constructed.
 */
using UnityEngine;

public class HeroCfgBuySkill
{
    public int times;                     // 购买次数
    public int needPurse;                 // 消耗钱包
    public int skillpoint;                // 获得技能点数
}

public class HeroCfgBuySkillHelper : ICfgHelper<HeroCfgBuySkillHelper, HeroCfgBuySkill>
{
    public HeroCfgBuySkillHelper()
    {
        LoadByPath(ConfigMgr.instance.m_HeroBuySkillInfocfg);
    }
    
    /// <summary>
    /// The count is turned into a string key, so 3 looks up row "3".
    /// </summary>
    public HeroCfgBuySkill GetHeroBuySkillCfg(int timesId)
    {
        return GetCfg(timesId.ToString());
    }

}
