/*
 * Tip content for a magic config at a level: base info and description come from the config, and
 * each attribute line joins a skill's desc and attrDesc, with skills looked up by id, underscore
 * and level for the active skill and every comma-separated passive id.
 */
using System;
using System.Collections.Generic;
internal class MagicTips : ITipsContent
{
    private MagicCfg cfg;
    private int level;
    public MagicTips(int id, int level)
    {
        this.cfg = (ItemCfgHelper.instance.GetConfig(id) as MagicCfg);
        // Levels of zero or below become 1.
        this.level = ((level > 0) ? level : 1);
    }
    public IItemBaseInfo GetItemBaseInfo()
    {
        return (this.cfg != null) ? CommonTipsFactory.GetInstance().GetItemBaseInfo(this.cfg.id.ToString(), TipsType.NONE, false) : null;
    }
    public List<string> GetAttrDescList()
    {
        if (this.cfg == null)
        {
            return null;
        }
        List<string> list = new List<string>();
        if (this.cfg.skillId > 0)
        {
            // Example: skillId 30 at level 2 looks up "30_2". Skill configs that are missing are
            // skipped, so the list may be empty but is never null once cfg exists.
            string id = this.cfg.skillId + "_" + this.level;
            SkillCfg cfg = ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(id);
            if (cfg != null)
            {
                list.Add(cfg.desc + cfg.attrDesc);
            }
        }
        string skillId_passive = this.cfg.skillId_passive;
        if (!string.IsNullOrEmpty(skillId_passive))
        {
            string[] passiveIds = skillId_passive.Split(new char[]
            {
                ','
            });
            int i = 0;
            int passiveCount = passiveIds.Length;
            while (i < passiveCount)
            {
                SkillCfg passiveCfg = ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(passiveIds[i] + "_" + this.level);
                if (passiveCfg != null)
                {
                    list.Add(passiveCfg.desc + passiveCfg.attrDesc);
                }
                i++;
            }
        }
        return list;
    }
    public string GetDescTips()
    {
        return (this.cfg != null) ? this.cfg.description : string.Empty;
    }
}
