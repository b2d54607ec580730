/*
 * Heals the target through a calculator registered under its buff type and also adds a VAMPIRE
 * status. The two returned actions are combined into one delegate, so the single call in OnDisable
 * runs both.
 */
using System;
using UnityEngine;

namespace battle
{
    public class VampireBuff : BaseBuff
    {
        const float VALUE_BASE = 10000;

        private Action _removeAction;

        private int _buffValue;

        public VampireBuff()
        { }

        protected override void OnEnable()
        {
            _removeAction = m_TargetUnit.statusControl.AddStatus(RoleStatusEnum.VAMPIRE, m_BufferCfg.BuffValue);
            _removeAction += m_TargetUnit.m_BuffMgr.CalculateControl.Add(m_BufferType, Vampire);

            _buffValue = int.Parse(m_BufferCfg.BuffValue);
        }

        public object Vampire(object damage)
        {
            switch (m_BufferType)
            {
                case eBuffType.VampireHpValue:
                    DamageUtil.OnRecoverHp(m_TargetUnit, _buffValue * m_AddingOverlappingCount, UnitUIControl.Vampire);
                    break;
                case eBuffType.VampireDamagePercent:
                    // VampireHpValue heals BuffValue times the stack count on each call.
                    // VampireDamagePercent reads BuffValue in units of 1/10000 of the damage
                    // passed in, so "500" with two stacks on 1000 damage heals 100.
                    var recovery = _buffValue / VALUE_BASE  * m_AddingOverlappingCount* (float)damage;
                    DamageUtil.OnRecoverHp(m_TargetUnit, (int)recovery, UnitUIControl.Vampire);
                    break;
                default:
                    break;
            }
            return null;
        }

        protected override void OnDisable()
        {
            _removeAction();
        }
    }
}
