/*
 * Looks up buff settings and buff effects in their config tables by id, through one shared
 * instance that is created on first use.
 */
namespace battle
{
    public class BuffCfgMgr
    {
        static private BuffCfgMgr m_Instance;
        static public BuffCfgMgr instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new BuffCfgMgr();
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// 通过 Id 和 level 从 BufferCfg 获取表中Id对应的所有属性数
        /// </summary>
        /// <param name="effectId"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        public BufferCfg GetBuffCfgById(int effectId, int level)
        {
            // Id 0 returns null. Otherwise the key is "id_level", e.g. (1001, 3) gives "1001_3";
            // if that lookup returns null, the bare id "1001" is tried, so a row keyed by id alone
            // serves every level.
            if (effectId == 0)
            {
                return null;
            }
            string key = string.Format("{0}_{1}", effectId, level);//这个battle内的效果 框表是bufferId
            BufferCfg cfg = ICfgHelper<BufferCfgHelper, BufferCfg>.instance.GetCfg(key);
            if (cfg == null)
            {
                cfg = ICfgHelper<BufferCfgHelper, BufferCfg>.instance.GetCfg(effectId.ToString());
            }
            return cfg;
        }

        public BufferEffect GetBuffEffectById(int id)
        {
            // Id 0 returns null without a lookup; other ids are looked up by their decimal string.
            if (id == 0)
            {
                return null;
            }
            return ICfgHelper<BufferEffectHelper, BufferEffect>.instance.GetCfg(id.ToString());
        }
    }
}
