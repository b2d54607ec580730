/*
 * Absorbs damage from a pool parsed from BuffValue as "type|amount". The type limits which
 * attacker attack type is absorbed, and ALL absorbs every type. The DAMAGE_SHIELD handler absorbs
 * only during the LOOP step, shows the absorbed amount and returns the damage that passes through.
 * Emptying the pool disables the buff.
 */
using System;
using UnityEngine;

namespace battle
{
    public class ShieldBuff : BaseBuff
    {
        private Action _removeAction;

        private FightForce.EAttackType _attackType;
        private float _shieldValue;

        public ShieldBuff()
        {
        }

        protected override void OnEnable()
        {
            string[] values = m_BufferCfg.BuffValue.Split('|');
            // Enum.Parse accepts either the member name or its numeric value.
            _attackType = (FightForce.EAttackType)Enum.Parse(typeof(FightForce.EAttackType), values[0]);
            _shieldValue = float.Parse(values[1]);

            _removeAction = m_TargetUnit.statusControl.AddStatus(RoleStatusEnum.SHIELD, m_BufferCfg.BuffValue);
            m_TargetUnit.AddStatusEvent(StatusEventType.DAMAGE_SHIELD, ShieldDamage);
        }

        protected override void OnDisable()
        {
            m_TargetUnit.RemoveStatusEvent(StatusEventType.DAMAGE_SHIELD, ShieldDamage);
            _removeAction();
        }

        private object ShieldDamage(object[] obj)
        {
            var attaker = (Character)obj[0];
            var damage = (float)obj[1];

            if ((_attackType != FightForce.EAttackType.ALL) && (attaker.fightForceControl.Data.attackType != (int)_attackType))
            {
                return damage;
            }

            if (m_BuffStep != eBuffStep.LOOP)
            {
                return damage;
            }

            // With 100 left, a 30 hit leaves 70, shows 30 and returns 0. A 130 hit leaves −30,
            // disables the buff, shows 100 and returns 30.
            var damageShow = _shieldValue;
            _shieldValue -= damage;
            if (_shieldValue <= 0)
            {
                DisableBuffer();
            }
            else
            {
                damageShow = damage;
            }

            //特效等效果展示
            UnitUIControl.ShowUnitShield(m_TargetUnit, (int)damageShow, m_BuffEffect.Name);
            //返回护盾未吸收的伤害
            return _shieldValue >= 0 ? 0 : Mathf.Abs(_shieldValue);
        }

    }
}
