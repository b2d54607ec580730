/*
 * Holds one unit's skills by role: single slots for normal, unique, start, magic, enter, die and
 * begin-battle skills, plus lists of auto and passive skills. Each Add method stamps the wrapper's
 * m_SkillType with its role. UpdateCD advances the CD counters of the auto skills and the normal
 * skill. IsAutoSkillActive chooses a ready auto skill and caches it, and GetAutoSkill returns that
 * cached choice, so IsAutoSkillActive has to run first. SkillCfgWraper pairs a skill-effect config
 * with level and damage values and an upward-counting CD counter; a skill is ready once the
 * counter is strictly above its CD time.
 */
using System;
using System.Collections.Generic;

namespace battle
{
    public class SkillBox
    {
        private SkillCfgWraper m_NormalSkillWraper;

        private SkillCfgWraper m_UniqueSkillWraper;

        //自动技能
        private List<SkillCfgWraper> m_AutoSkillList = new List<SkillCfgWraper>();
        private List<SkillCfgWraper> m_PassiveSkillList = new List<SkillCfgWraper>();

        private SkillCfgWraper m_StartSkillWraper;

        private SkillCfgWraper m_CurrentAutoSkillWraper;

        private SkillCfgWraper m_MagicSkillWraper;

        private SkillCfgWraper m_EnterSkillWraper;

        private SkillCfgWraper m_DieSkillWraper;

        private SkillCfgWraper m_BeginBattleSkillWraper;

        private SkillCfgWraper m_CurrentSkillWraper;

        /// <summary>
        /// Both flags count only when the matching skill slot is also filled, as the CanDo checks
        /// show.
        /// </summary>
        private bool m_CanDoStartSkill = false;

        private bool m_CanDoBeginBattleSkill = false;

        public SkillBox()
        {
        }

        //清空数据
        public void ClearAllSkill()
        {
            // m_CurrentSkillWraper is not reset here, so a skill set through SetCurrent survives a
            // clear.
            m_CanDoStartSkill = false;
            m_CanDoBeginBattleSkill = false;
            m_NormalSkillWraper = null;
            m_UniqueSkillWraper = null;
            m_AutoSkillList.Clear();
            m_StartSkillWraper = null;
            m_MagicSkillWraper = null;
            m_EnterSkillWraper = null;
            m_DieSkillWraper = null;
            m_CurrentAutoSkillWraper = null;
            m_BeginBattleSkillWraper = null;
            m_PassiveSkillList.Clear();
        }

        //设置战前技能
        public void SetStartSkillState(bool isUsed)
        {
            m_CanDoStartSkill = isUsed;
        }

        //判断是否可以战前技能
        public bool CanDoStartSkill()
        {
            if (m_StartSkillWraper == null)
            {
                return false;
            }

            return m_CanDoStartSkill;
        }

        //设置战前技能
        public void SetBeginBattleSkillState(bool isUsed)
        {
            m_CanDoBeginBattleSkill = isUsed;
        }

        //判断是否可以战前技能
        public bool CanDoBeginBattleSkill()
        {
            if (m_BeginBattleSkillWraper == null)
            {
                return false;
            }

            return m_CanDoBeginBattleSkill;
        }

        //更新技能CD
        public void UpdateCD(float deltaTime)
        {
            // Only auto skills and the normal skill tick here; unique, magic, start and the other
            // slots get no time from this method.
            for (int i = 0; i < m_AutoSkillList.Count; i++)
            {
                m_AutoSkillList[i].OnUpdate(deltaTime);
            }

            if (m_NormalSkillWraper != null)
            {
                m_NormalSkillWraper.OnUpdate(deltaTime);
            }
        }

        //添加进场特效/技能
        public void AddEnter(SkillCfgWraper skillWraper)
        {
            if (skillWraper != null)
            {
                m_EnterSkillWraper = skillWraper;
                m_EnterSkillWraper.m_SkillType = SkillType.EnterSkill;
            }
        }

        //添加死亡特效/技能
        public void AddDie(SkillCfgWraper skillWraper)
        {
            if (skillWraper != null)
            {
                m_DieSkillWraper = skillWraper;
                m_DieSkillWraper.m_SkillType = SkillType.DieSkill;
            }
        }

        //添加自动技能
        public void AddAuto(SkillCfgWraper skillWraper)
        {
            if (skillWraper != null)
            {
                // The list takes duplicates: adding the same wrapper twice lists it twice, and
                // UpdateCD then ticks its counter twice per call.
                skillWraper.m_SkillType = SkillType.AutoSkill;
                m_AutoSkillList.Add(skillWraper);
            }
        }

        //添加被动技能
        public void AddPassive(SkillCfgWraper skillWraper)
        {
            if (skillWraper != null)
            {
                skillWraper.m_SkillType = SkillType.PassiveSkill;
                m_PassiveSkillList.Add(skillWraper);
            }
        }

        //添加普通
        public void AddNormal(SkillCfgWraper skillWraper)
        {
            if (skillWraper != null)
            {
                // Single slots keep only the latest wrapper; a null argument leaves the current
                // one in place.
                m_NormalSkillWraper = skillWraper;
                m_NormalSkillWraper.m_SkillType = SkillType.NormalAttack;
            }
        }

        //添加必杀
        public void AddUnique(SkillCfgWraper skillWraper)
        {
            if (skillWraper != null)
            {
                m_UniqueSkillWraper = skillWraper;
                m_UniqueSkillWraper.m_SkillType = SkillType.UniqueSkill;
            }
        }

        //添加起手
        public void AddStart(SkillCfgWraper skillWraper)
        {
            if (skillWraper != null)
            {
                m_StartSkillWraper = skillWraper;
                m_StartSkillWraper.m_SkillType = SkillType.StartSkill;
            }
        }

        //添加回合开始技能
        public void AddMagic(SkillCfgWraper skillWraper)
        {
            if (skillWraper != null)
            {
                m_MagicSkillWraper = skillWraper;
                m_MagicSkillWraper.m_SkillType = SkillType.MagicSkill;
            }
        }

        public void AddBeginBattle(SkillCfgWraper skillWraper)
        {
            if (skillWraper != null)
            {
                m_BeginBattleSkillWraper = skillWraper;
                m_BeginBattleSkillWraper.m_SkillType = SkillType.BeginBattleSkill;
            }
        }

        public void SetCurrent(SkillCfgWraper skillCfgWraper)
        {
            m_CurrentSkillWraper = skillCfgWraper;
        }

        public SkillCfgWraper GetCurrent()
        {
            return m_CurrentSkillWraper;
        }

        //获取普通技能
        public SkillCfgWraper GetNormal()
        {
            return m_NormalSkillWraper;
        }

        //获取必杀技能
        public SkillCfgWraper GetUnique()
        {
            return m_UniqueSkillWraper;
        }

        //获取起手技能
        public SkillCfgWraper GetStartSkill()
        {
            return m_StartSkillWraper;
        }

        //获取自动技能
        public SkillCfgWraper GetAutoSkill()
        {
            return m_CurrentAutoSkillWraper;
        }

        public List<SkillCfgWraper> GetAutoSkillList()
        {
            return m_AutoSkillList;
        }

        public SkillCfgWraper GetEnterSkill()
        {
            return m_EnterSkillWraper;
        }

        public SkillCfgWraper GetDieSkill()
        {
            return m_DieSkillWraper;
        }

        public SkillCfgWraper GetMagicSkill()
        {
            return m_MagicSkillWraper;
        }

        public SkillCfgWraper GetBeginBattleSkill()
        {
            return m_BeginBattleSkillWraper;
        }

        public SkillCfgWraper GetSkillById(string skillId)
        {
            SkillCfgWraper skill = null;
            // Search order is auto list, passive list, then the normal, unique, start, magic,
            // enter, die and begin-battle slots; the first match is returned.
            for (int i = 0; i < m_AutoSkillList.Count; i++)
            {
                if (CheckIfSkillMatch(m_AutoSkillList[i], ref skill, skillId))
                {
                    return skill;
                }
            }

            for (int i = 0; i < m_PassiveSkillList.Count; i++)
            {
                if (CheckIfSkillMatch(m_PassiveSkillList[i], ref skill, skillId))
                {
                    return skill;
                }
            }

            if (CheckIfSkillMatch(m_NormalSkillWraper, ref skill, skillId))
            {
                return skill;
            }

            if (CheckIfSkillMatch(m_UniqueSkillWraper, ref skill, skillId))
            {
                return skill;
            }

            if (CheckIfSkillMatch(m_StartSkillWraper, ref skill, skillId))
            {
                return skill;
            }

            if (CheckIfSkillMatch(m_MagicSkillWraper, ref skill, skillId))
            {
                return skill;
            }

            if (CheckIfSkillMatch(m_EnterSkillWraper, ref skill, skillId))
            {
                return skill;
            }

            if (CheckIfSkillMatch(m_DieSkillWraper, ref skill, skillId))
            {
                return skill;
            }

            if (CheckIfSkillMatch(m_BeginBattleSkillWraper, ref skill, skillId))
            {
                return skill;
            }

            return null;
        }

        private bool CheckIfSkillMatch(SkillCfgWraper originSkill, ref SkillCfgWraper matchSkill, string skillId)
        {
            // Callers return at the first match, so this guard only keeps an earlier match from
            // being overwritten.
            if (matchSkill != null)
            {
                return false;
            }

            if (originSkill != null)
            {
                // A SkillId is split on '_' and matches if any part equals skillId exactly;
                // "101_102" would match "101" or "102" but not "10".
                string[] ids = originSkill.SkillId.Split('_');
                if (ids != null)
                {
                    List<string> list = new List<string>(ids);
                    if (list.Contains(skillId))
                    {
                        matchSkill = originSkill;
                        return true;
                    }
                }
            }

            return false;
        }

        //是否有自动技能准备好
        public bool IsAutoSkillActive()
        {
            SkillCfgWraper autoSkill = null;

            for (int i = 0; i < m_AutoSkillList.Count; i++)
            {
                SkillCfgWraper skill = m_AutoSkillList[i];
                if (skill.IsSkillActive())
                {
                    if (autoSkill == null)
                    {
                        autoSkill = skill;
                    }
                    else if (skill.getPriority() < autoSkill.getPriority())
                    {
                        autoSkill = skill;
                    }
                }
            }

            if (autoSkill != null)
            {
                // When nothing is ready, the previous cached auto skill stays and false is
                // returned.
                m_CurrentAutoSkillWraper = autoSkill;
                return true;
            }

            return false;
        }


        //激活自动技能
        public void ActiveAutoSkill()
        {
            for (int i = 0; i < m_AutoSkillList.Count; i++)
            {
                // active sets each counter equal to its CD time; since readiness needs the counter
                // to be strictly higher, a skill reports ready after the next positive UpdateCD
                // tick.
                m_AutoSkillList[i].active();
            }
        }

        public void ActiveSkill(string skillId)
        {
            SkillCfgWraper skill = GetSkillById(skillId);
            if (skill == null)
            {
                return;
            }
            skill.active();
        }

        public bool IsANormalActive()
        {
            return m_NormalSkillWraper != null && m_NormalSkillWraper.IsSkillActive();
        }

        public void ChangeAllSkillEffect(bool disableCameraEffect)
        {
            // Normal, die and passive skills are left out of the effect swap.
            List<SkillCfgWraper> lstSkills = new List<SkillCfgWraper>();
            if (m_UniqueSkillWraper != null)
            {
                lstSkills.Add(m_UniqueSkillWraper);
            }

            if (m_StartSkillWraper != null)
            {
                lstSkills.Add(m_StartSkillWraper);
            }

            if (m_EnterSkillWraper != null)
            {
                lstSkills.Add(m_EnterSkillWraper);
            }

            if (m_AutoSkillList != null && m_AutoSkillList.Count > 0)
            {
                lstSkills.AddRange(m_AutoSkillList);
            }

            if (m_MagicSkillWraper != null)
            {
                lstSkills.Add(m_MagicSkillWraper);
            }

            if (m_BeginBattleSkillWraper != null)
            {
                lstSkills.Add(m_BeginBattleSkillWraper);
            }

            for (int i = 0; i < lstSkills.Count; i++)
            {
                SkillCfgWraper skill = lstSkills[i];
                if (string.IsNullOrEmpty(skill.SkillId))
                {
                    continue;
                }

                SkillCfg skillCfg = SkillCfgHelper.instance.GetCfg(skill.SkillId);

                // True picks skillEffectId and false picks skillEffectId2; an id with no effect
                // entry leaves that skill's effect unchanged.
                string effectCfg = disableCameraEffect ? skillCfg.skillEffectId : skillCfg.skillEffectId2;
                CONFIG_battle.skillEffect skilleffectData = SkillEffectCfgMgr.Instance.GetById(effectCfg);
                if (skilleffectData == null)
                {
                    continue;
                }

                // SetSkillEffect also reloads the CD time, start counter and priority from the new
                // entry, so swapping effects resets cooldown progress and drops any CD or speed
                // changes.
                skill.SetSkillEffect(skilleffectData);
            }
        }
    }


    public class
        SkillCfgWraper
    {
        private CONFIG_battle.skillEffect skillEffectCfg;
        /// <summary>
        /// Counts up from the config's StartCDTime and is reset to 0 when the skill is used.
        /// </summary>
        private float m_CdActionCount; //CD计时
        /// <summary>
        /// The working CD time, changed by the CD and speed methods; readiness is measured against
        /// this value.
        /// </summary>
        private float m_CdActionTime; //CD时间
        /// <summary>
        /// The base CD taken from the effect config, which RecoverOriginalCDTime and SetSkillSpeed
        /// work from.
        /// </summary>
        private float m_OrgCDTime; //原始CD时间

        private int priority;

        /// <summary>
        /// Stays NormalAttack until a SkillBox Add method stamps the role.
        /// </summary>
        public SkillType m_SkillType = SkillType.NormalAttack;

        public SkillCfgWraper(CONFIG_battle.skillEffect skillEffectCfgP, SkillCfg cfg = null)
        {
            // Speed defaults to 1, and SetSkillEffect and SetSkillCfg then load the CD state and
            // the skill values.
            Speed = 1f;
            SetSkillEffect(skillEffectCfgP);
            SetSkillCfg(cfg);
        }

        public int SkillLevel { get; set; }
        public float SkillRate { get; set; }
        public int ExtraDamage { get; set; }
        public int SkillDamage { get; set; }
        public string SkillId { get; set; }
        public int HitRate { get; set; }
        public int SkillEnergyRecover { get; set; }
        public float Speed { get; set; }

        public void SetSkillEffect(CONFIG_battle.skillEffect skillEffect)
        {
            if (skillEffect == null)
            {
                return;
            }

            skillEffectCfg = skillEffect;
            // A negative configured CD becomes float.MaxValue; the counter cannot exceed that, so
            // such a skill never reports ready.
            m_CdActionTime = skillEffectCfg.CD < 0 ? float.MaxValue : skillEffectCfg.CD;
            m_CdActionCount = skillEffectCfg.StartCDTime;
            m_OrgCDTime = m_CdActionTime;
            priority = skillEffectCfg.Priority;
        }

        public void SetSkillCfg(SkillCfg cfg)
        {
            // Without a cfg every value falls back to 0 and the id to string.Empty.
            SkillLevel = cfg != null ? cfg.level : 0;
            SkillId = cfg != null ? cfg.skillId : string.Empty;
            HitRate = cfg != null ? cfg.hitRate : 0;
            SkillRate = cfg != null ? (float)cfg.skillRate : 0f;
            ExtraDamage = cfg != null ? cfg.extraDamage : 0;
            SkillDamage = cfg != null ? cfg.skillDamage : 0;
            SkillEnergyRecover = cfg != null ? cfg.skillEnergyRecover : 0;
        }

        public void InitSkillDataBySkillRecord(SkillItem skillRecord)
        {
            if (skillRecord == null)
            {
                return;
            }

            // Only rate, damage and extra damage are overridden; level, id, hit rate and energy
            // recover keep their cfg values.
            SkillRate = skillRecord.SkillRate;
            SkillDamage = skillRecord.SkillDamage;
            ExtraDamage = skillRecord.ExtraDamage;
        }

        public int getPriority()
        {
            return priority;
        }

        //是否在激发期
        public bool IsSkillActive()
        {
            return m_CdActionCount > m_CdActionTime;
        }

        //重置CD
        public void ResetCD()
        {
            // This resets the counter to 0 rather than to StartCDTime, so a used skill waits the
            // full CD.
            m_CdActionCount = 0;
        }

        public void SetCDCount(float cdCount)
        {
            m_CdActionCount = cdCount;
        }

        //激发
        public void active()
        {
            m_CdActionCount = m_CdActionTime;
        }

        //改变CD时间
        public void ChangeCdTime(float deltaCd)
        {
            // The change is added to the current CD time, so it stacks with earlier changes until
            // RecoverOriginalCDTime or SetSkillSpeed recomputes it from the base.
            m_CdActionTime += deltaCd;
        }

        public void ChangeCdTimePercent(float deltaCd)
        {
            // deltaCd is in units of 1/10000: 10000 halves the CD, and 5000 turns 6 s into 4 s.
            // Repeated calls compound.
            m_CdActionTime *= (1.0f / (1 + deltaCd / 10000f));
        }

        public void RecoverOriginalCDTime()
        {
            m_CdActionTime = m_OrgCDTime;
        }

        /// <summary>
        /// This replaces any earlier ChangeCdTime or ChangeCdTimePercent result, because the CD is
        /// recomputed from the base value.
        /// </summary>
        public void SetSkillSpeed(float speed)
        {
            Speed = speed;
            // Divides the original CD, which is kept, so calling this twice with 2 leaves a 4 s CD
            // at 2 s, and RecoverOriginalCDTime restores 4 s.
            m_CdActionTime = m_OrgCDTime / Speed;
        }

        public float GetOriginalCDTime()
        {
            return m_OrgCDTime;
        }

        public void OnUpdate(float deltaTime)
        {
            // Only the counter grows; readiness is read by comparing it with the CD time in
            // IsSkillActive.
            m_CdActionCount += deltaTime;
        }


        public CONFIG_battle.skillEffect GetEffectCfg()
        {
            return skillEffectCfg;
        }

        public bool CanInterruptSkill(List<SkillType> interruptList)
        {
            // The config's Type is cast to SkillType and checked against the list; the wrapper's
            // own m_SkillType plays no part.
            if (interruptList.Contains((SkillType)(skillEffectCfg.Type)))
            {
                return true;
            }

            return false;
        }
    }
}
