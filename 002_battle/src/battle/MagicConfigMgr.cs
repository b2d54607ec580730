/*
 * Singleton wrapper over magicCfg.GetByKey that logs an error naming the key when no row matches,
 * including a null key, and still returns that null result.
 */
using UnityEngine;
using CONFIG_battle;

namespace battle
{
    public class MagicConfigMgr
    {
        private static readonly MagicConfigMgr instance = new MagicConfigMgr();


        public static MagicConfigMgr Instance
        {
            get { return instance; }
        }

        public magicCfg GetById(string skillCfgId)
        {
            magicCfg skillCfg = null;
            skillCfg = magicCfg.GetByKey(skillCfgId);
            if (skillCfg == null)
            {
                Debug.LogError("[MagicConfig] GetById [" + skillCfgId + "] Error !");
            }
            return skillCfg;
        }
        
    }

}
