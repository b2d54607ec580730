/*
 * Applies a per-round attribute bonus. Check looks up the config keyed by the battle's copy id and
 * current round, then calls PlusFightForce on each player and/or monster that CheckCondition
 * accepts.
 */
using System.Collections.Generic;

namespace battle
{
    public class FightForceHandle
    {
        public static void Check()
        {
            // The key joins the two ids with an underscore; for example, copy 12 in round 3 gives
            // "12_3".
            AttributeCfg cfg = AttributeCfgHelper.Instance.GetAttributeCfg(BattleInfo.Instance.CopyID + "_" + BattleInfo.Instance.CurrentRound);
            if (cfg == null)
            {
                return;
            }            
            List<Character> roles = null;
            // Type 1 selects players, 2 selects monsters and 3 selects both; any other type
            // changes nothing.
            if ((cfg.type == 1) || (cfg.type == 3)) //玩家
            {                               
                roles = PlayerMgr.Instance.GetPlayerList();
                for (int i = 0; i < roles.Count; i++)
                {
                    if (CheckCondition(roles[i], cfg))
                    {                                                
                        roles[i].fightForceControl.PlusFightForce(cfg);
                    }
                }                
            }
            if (cfg.type == 2 || (cfg.type == 3)) //怪物
            {                
                roles = PlayerMgr.Instance.GetMonsterList();
                for (int i = 0; i < roles.Count; i++)
                {
                    if (CheckCondition(roles[i], cfg))
                    {                        
                        roles[i].fightForceControl.PlusFightForce(cfg);
                    }
                }
            }
        }

        private static bool CheckCondition(Character role, AttributeCfg cfg)
        {
            if (string.IsNullOrEmpty(cfg.range))
            {
                return false;
            }
            int reult = -1;
            // A range of "0" accepts everyone, and other numbers below 100 must equal careerType.
            // Larger numbers and non-numeric text fall through to a TemplateId string comparison.
            if (int.TryParse(cfg.range, out reult))
            {
                if (reult == 0)
                {
                    return true;
                }                
                if (reult < 100)
                {
                    return role.fightForceControl.Data.careerType == reult;
                }
            }
            return (role.TemplateId == cfg.range);
        }
    }
}
