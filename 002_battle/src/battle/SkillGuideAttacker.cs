/*
 * Drives a channelled skill's repeated hits from a per-frame timer. It calls SkillMgr.DoLoopAttack
 * once per configured interval until the intervals run out or the attacker dies or becomes
 * hard-straight, dizzy or silenced.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 引导技能攻击器（buff：引导攻击）
    /// </summary>
    public class SkillGuideAttacker
    {
        private SkillMgr m_skillMgr;
        private SkillCfgWraper m_skillCfgWraper;
        private Character m_attacker;
        private Character m_target;

        private List<float> m_comboTimeSpanList;
        private float m_timeCount = 0;
        private float m_nextShotTime;
        private int m_nextIndex = 0;
        private bool m_isFinish = false;

        public SkillGuideAttacker(SkillMgr skillMgr, Character attacker, Character target, SkillCfgWraper skillCfgWraperP)
        {
            m_attacker = attacker;
            m_target = target;
            m_skillMgr = skillMgr;
            m_skillCfgWraper = skillCfgWraperP;
            CONFIG_battle.skillEffect skillCfg = skillCfgWraperP.GetEffectCfg();
            m_comboTimeSpanList = EffectHelper.GetIntervalTime(skillCfg);
            if (m_comboTimeSpanList.Count == 0)
            {
                m_nextShotTime = (float)skillCfg.EffectFlyDelay;
            }
            else
            {
                m_nextShotTime = m_comboTimeSpanList[0];
            }
            // Starts at 1 because the first wait is already loaded; each shot passes m_nextIndex -
            // 1. With intervals [0.5, 0.3], shot 0 fires after 0.5 s and shot 1 after a further
            // 0.3 s; then the index reaches the count and the attacker finishes. With no
            // intervals, only shot 0 fires.
            m_nextIndex = 1;
        }

        public void OnUpdate()
        {
            //受到结算控制
            bool isPause = CharacterStatusPool.Instance.GetStatus(m_attacker, CharacterStatus.Paused);
            // Pausing returns before the timer advances, so paused time does not count toward the
            // next shot.
            if (isPause)
            {
                return;
            }
            if (m_attacker.IsDie() || m_attacker.statusControl.IsHardStraight()
                || m_attacker.statusControl.IsDizzy() || m_attacker.statusControl.IsSilence())
            {
                // Finishing is permanent; nothing resets m_isFinish.
                m_isFinish = true;
            }

            if (m_isFinish)
                return;
            m_timeCount += TimeHelper.GetSystemDeltaTime();
            
            
            if (m_timeCount > m_nextShotTime)
            {
                m_skillMgr.DoLoopAttack(m_attacker, m_target, m_skillCfgWraper, m_nextIndex - 1);
                
                if (m_nextIndex < m_comboTimeSpanList.Count)
                {
                    // Resetting to zero drops any overshoot past the previous shot time.
                    m_timeCount = 0;
                    m_nextShotTime = m_comboTimeSpanList[m_nextIndex];
                    m_nextIndex++;
                }
                else
                {
                    m_isFinish = true;
                }
            }
        }
    }
}
