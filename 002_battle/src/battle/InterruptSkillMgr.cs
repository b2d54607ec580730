/*
 * Decides whether a control buff stops a unit's current skill and, if so, moves the unit into the
 * idle or hard-straight status through CharacterStatusPool. A table built once in the lazily
 * created singleton maps each listed buff to the skill types it can cut. The first group of three
 * buffs covers five casting skill types, and the second group of three also covers normal attacks.
 * Cast effects can be cleared through SkillMgr.DestroySelfToTargetEffect before the check, which
 * leaves hit effects alive.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 打断技能管理类
    /// </summary>
    internal class InterruptSkillMgr
    {
        private static InterruptSkillMgr m_Instance;
        /// <summary>
        /// Buffs in the same group share one list instance, so editing the list for one buff
        /// changes it for its group-mates too.
        /// </summary>
        private Dictionary<eBuffType, List<SkillType>> m_BuffInterruptDic;

        public InterruptSkillMgr()
        {
            m_BuffInterruptDic = new Dictionary<eBuffType, List<SkillType>>();

            List<SkillType> types = new List<SkillType>();
            types.Add(SkillType.UniqueSkill);
            types.Add(SkillType.AutoSkill);
            types.Add(SkillType.MagicSkill);
            types.Add(SkillType.StartSkill);
            types.Add(SkillType.BeginBattleSkill);
            m_BuffInterruptDic.Add(eBuffType.SILENCE, types);
            m_BuffInterruptDic.Add(eBuffType.LAUGHED, types);
            m_BuffInterruptDic.Add(eBuffType.PUZZLE, types);

            types = new List<SkillType>();
            types.Add(SkillType.UniqueSkill);
            types.Add(SkillType.AutoSkill);
            types.Add(SkillType.MagicSkill);
            types.Add(SkillType.BeginBattleSkill);
            types.Add(SkillType.StartSkill);
            // NormalAttack is what separates this group: these three buffs also cut basic attacks,
            // and the first three do not.
            types.Add(SkillType.NormalAttack);
            m_BuffInterruptDic.Add(eBuffType.HARDSTRAIGHT, types);
            m_BuffInterruptDic.Add(eBuffType.DIZZY, types);
            m_BuffInterruptDic.Add(eBuffType.LETHARGY, types);
        }

        public static InterruptSkillMgr instance
        {
            get {
                // Created on first access, which is also when the buff table is built.
                if (m_Instance == null)
                {
                    m_Instance = new InterruptSkillMgr();
                }
                return m_Instance;
            }
        }

        //
        //Buff打断处理
        ////////////////////////////////////////////////////////////////////////////////////////
        //硬直头施加
        //1.剥夺unitControl
        //2.剥夺当前技能释放（如果技能不是特效命中以后结算，通过UitControl检查清除，免得每次补充判断）
        //3.剥夺skillMgr
        //4.剥夺当前Effect
        //5.排除技能释放（手动和AI）
        //6.如果不死，播放硬直，或者挨打动作
        //7.结束硬直状态以后继续执行硬直前的技能
        //a,如果打断累积fee不足，则Pass
        //b,如果打断引导技能，继续执行，如果重头开始执行，状态会被重置
        //c,如果是非引导技能则继续执行
        //击飞头施加
        //1.剥夺unitControl
        //2.剥夺当前技能释放（如果技能不是特效命中以后结算，通过UiControl检查清除，免得每次补充判断）
        //3.剥夺skillMgr
        //4.剥夺当前Effect
        //5.排除技能释放（手动和AI）
        //6.如果不死，播放硬直，或者挨打动作
        //7.结束硬直状态以后搜索技能，找到合适的加入

        /// <summary>
        /// Buff打断（移除攻击特效）
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="buffType"></param>
        /// <param name="status"></param>
        /// <param name="statusValue"></param>
        public void BuffInterrupt(Character unit, eBuffType buffType, CharacterStatus status, bool statusValue)
        {
            // Always clears cast effects before the table check.
            BuffInterrupt(unit, true, buffType, status, statusValue);
        }

        /// <summary>
        /// Buff打断
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="buffType"></param>
        public void BuffInterrupt(Character unit, bool isCleanEffect, eBuffType buffType = eBuffType.DEFAULT, CharacterStatus status = CharacterStatus.Idle, bool statusValue = false)
        {
            if (!unit)
                return;

            if (isCleanEffect)
            {
                unit.m_SkillMgr.DestroySelfToTargetEffect();
            }

            // DEFAULT means effect cleanup only: with the isCleanEffect overload and default
            // arguments, the call clears effects and changes no status.
            if (buffType == eBuffType.DEFAULT)
            {
                return;
            }

            if (m_BuffInterruptDic.ContainsKey(buffType))
            {
                // With no running skill there is nothing to interrupt, so a listed buff causes no
                // status change.
                if (unit.skillControl.GetCurrent() == null)
                {
                    return;
                }
                // The running skill decides, given this buff's list of skill types, whether it can
                // be cut; only then does the status change.
                if (unit.skillControl.GetCurrent().CanInterruptSkill(m_BuffInterruptDic[buffType]))
                {
                    //打断目前技能
                    //有Effect的技能打断后，应释放effect板控制
                    ////////////////////////////////////////////////
                    ChangeToStatus(unit, status, statusValue);
                }
            }
            else
            {
                // Buffs absent from the table interrupt whatever skill runs, into the status passed in.
                ChangeToStatus(unit, status, statusValue);
            }
        }

        /// <summary>
        /// 强制打断
        /// </summary>
        /// <param name="unit"></param>
        public void ForceInterrupt(Character unit)
        {
            // Bypasses the table and the current-skill check: cast effects are removed and the
            // unit enters hard straight with value true, whatever it is doing.
            unit.m_SkillMgr.DestroySelfToTargetEffect();
            ChangeToStatus(unit, CharacterStatus.HardStraight, true);
        }

        /// <summary>
        /// 改变状态
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="status"></param>
        /// <param name="statusValue"></param>
        private void ChangeToStatus(Character unit, CharacterStatus status, bool statusValue)
        {
            // Only Idle and HardStraight are handled; any other status passed in changes nothing.
            if (status == CharacterStatus.Idle)
            {
                CharacterStatusPool.Instance.SetIdle(unit, statusValue);
            }
            else if (status == CharacterStatus.HardStraight)
            {
                CharacterStatusPool.Instance.SetHardStraight(unit, statusValue);
            }
        }
    }
}
