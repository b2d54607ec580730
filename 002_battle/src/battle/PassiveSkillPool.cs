/*
 * Dispatches passive skills by trigger event. Each PassiveSkillMgr belongs to one character and
 * calls Trigger on every skill in its list whose event type equals the raised event.
 * PassiveSkillPool maps characters to their managers. TriggerOne reaches only the triggering
 * unit's own manager, while TriggerAll hands the same triggering unit to every registered manager.
 */
using System.Collections.Generic;

namespace battle
{
    public class BasePassiveSkill
    {
        protected Character m_owner;
        protected SkillCfgWraper m_skillCfgWraper;
        protected ePassiveTriggerEvent m_triggerEvent;//过怎样的条件释放

        public void Init(SkillCfgWraper skillCfgWraper)
        {
            m_skillCfgWraper = skillCfgWraper;
        }

        public ePassiveTriggerEvent GetTriigerType()
        {
            return m_triggerEvent;
        }

        public virtual void Trigger(Character triggerUnit)
        {

        }
    }

    public class DoubleDamagePSkill : BasePassiveSkill
    {
        public override void Trigger(Character triggerUnit)
        {
            // Multiplies the current values, so repeated triggers compound: a physique attack of
            // 100 becomes 200 after one trigger and 400 after a second.
            m_owner.fightForceControl.Data.physiqueAttack = m_owner.fightForceControl.Data.physiqueAttack * 2;
            m_owner.fightForceControl.Data.spiritAttack = m_owner.fightForceControl.Data.spiritAttack * 2;
        }
    }


    public class PassiveSkillMgr
    {
        /// <summary>
        /// 被动技能管理类
        /// </summary>
        private Character m_owner;

        private List<BasePassiveSkill> passiveSkillList = new List<BasePassiveSkill>();

        public PassiveSkillMgr(Character owner)
        {
            m_owner = owner;
        }

        /// <summary>
        /// 执行
        /// </summary>
        public void Trigger(Character triggerUnit, ePassiveTriggerEvent psEvent)
        {
            // Skills fire in list order, and several matching skills all fire for one event.
            for (int i = 0; i < passiveSkillList.Count; i++)
            {
                if (passiveSkillList[i].GetTriigerType() == psEvent)
                {
                    passiveSkillList[i].Trigger(triggerUnit);
                }
            }
        }
    }

    /// <summary>
    /// 被动技能管理池
    /// </summary>
    public class PassiveSkillPool
    {
        public Dictionary<Character, PassiveSkillMgr> m_PassiveSkillMgrPool = new Dictionary<Character, PassiveSkillMgr>();

        static readonly PassiveSkillPool instance = new PassiveSkillPool();
        public static PassiveSkillPool Instance
        {
            get
            {
                return instance;
            }
        }

        public void Add(Character character, PassiveSkillMgr passiveSkillMgr)
        {
            // Dictionary.Add throws if the character is already registered, so remove it before
            // re-adding.
            m_PassiveSkillMgrPool.Add(character, passiveSkillMgr);
        }

        public void Remove(Character character)
        {
            // Removing an unregistered character is a silent no-op.
            m_PassiveSkillMgrPool.Remove(character);
        }

        private PassiveSkillMgr get(Character character)
        {
            if (m_PassiveSkillMgrPool.ContainsKey(character))
            {
                return m_PassiveSkillMgrPool[character];
            }
            else
            {
                // Unregistered characters yield null, which TriggerOne treats as having no
                // passives.
                return null;
            }
        }

        public void TriggerOne(Character triggerUnit, ePassiveTriggerEvent psEvent)
        {
            PassiveSkillMgr mgr = get(triggerUnit);
            if (mgr != null)
            {
                mgr.Trigger(triggerUnit, psEvent);
            }
        }

        public void TriggerAll(Character triggerUnit, ePassiveTriggerEvent psEvent)
        {
            // Managers must not be added or removed while this loop runs, since changing a
            // Dictionary during enumeration throws.
            foreach (PassiveSkillMgr mgr in m_PassiveSkillMgrPool.Values)
            {
                mgr.Trigger(triggerUnit, psEvent);
            }
        }
    }
}
