/*
 * Singleton lookups for skill effect configs, handed on to CONFIG_battle.skillEffect.GetByKey, and
 * for hero skill fee entries scanned out of the JSON held by ConfigMgr.
 */
namespace battle
{
    public class SkillEffectCfgMgr
    {
        public SkillEffectCfgMgr() { }
        private static readonly SkillEffectCfgMgr instance = new SkillEffectCfgMgr();
        public static SkillEffectCfgMgr Instance
        {
            get { return instance; }
        }

        public CONFIG_battle.skillEffect GetById(string skillCfgId)
        {
            return CONFIG_battle.skillEffect.GetByKey(skillCfgId);
        }

        public HeroSkillFeeCfg GetByOrderAndLevel (int order,int level) {
            LitJson.JsonData Listdata =(LitJson.JsonData)ConfigMgr.instance.m_HeroSkillFeeCfg;
            HeroSkillFeeCfg cfg = null;
            // Entries are keyed "1" to Count, and the table level is one above the argument; when
            // several entries match, the last one wins, and null is returned when none does.
            for (int i = 0; i < Listdata.Count; i++)
            {
                HeroSkillFeeCfg data = JsonUtil.ToObject<HeroSkillFeeCfg>(Listdata[(i + 1).ToString()]);
                if (data.level == level + 1 && data.skillOrder == order)
                {
                    cfg = data;
                }
            }
            return cfg;
        }
    }
}
