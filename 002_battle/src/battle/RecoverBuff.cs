/*
 * Heals HP or restores SP on each loop trigger. OnEnable splits BuffValue on '|' into floats. The
 * buff type then chooses one of three results, each multiplied by the stack count: a flat SP gain,
 * a heal scaled by the grantor's attack stat, or a heal equal to a fraction of the target's life
 * value. Exceptions, such as a missing second value, are caught and logged rather than passed on.
 */
using System;
using UnityEngine;
namespace battle
{
    public class RecoverBuff : BaseBuff
    {
        private float[] values;

        public RecoverBuff()
        {
        }

        protected override void OnEnable()
        {
            // A value such as "1.5|20" yields {1.5, 20}. RECOVER_HP reads both entries, and the
            // other types read only the first.
            string[] args = m_BufferCfg.BuffValue.Split('|');
            values = new float[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                values[i] = float.Parse(args[i]);
            }
        }

        public override void OnTriggerInLoop()
        {
            applyRecover();
        }

        private void applyRecover()
        {
            try
            {
                float recoverValue;
                switch (m_BufferType)
                {
                    case eBuffType.RECOVER_HP:
                        if (m_TargetUnit == null || m_Grantor == null)
                        {
                            break;
                        }
                        recoverValue = CalculateBuffHpRecover(m_Grantor.fightForceControl.Data, m_TargetUnit.fightForceControl.Data, values[0], values[1]);
                        DamageUtil.OnRecoverHp(m_TargetUnit, (int)recoverValue, null);
                        break;
                    case eBuffType.RECOVER_SP:
                        EnergyUtil.OnRecoverSp(m_TargetUnit, (int)(values[0] * m_AddingOverlappingCount), true);
                        break;
                    case eBuffType.PER_RECOVER_HP:
                        if (m_TargetUnit == null || m_Grantor == null)
                        {
                            break;
                        }
                        recoverValue = CalculateBuffPerHpRecover(m_TargetUnit.fightForceControl.Data, values[0]);
                        DamageUtil.OnRecoverHp(m_TargetUnit, (int)recoverValue, null);
                        break;
                }
            }
            catch (Exception e)
            {
                Debug.LogError(string.Format("[回复生命或怒气BUFF异常！异常信息：{0}]", e.ToString()));
            }
            
        }

        /// <summary>
        /// The heal is (rate × attack stat + stacks × flat value) × (1 + (grantor treatStrengthen +
        /// target addCure − target cutCure) / 100), truncated to int. spiritAttack is used when
        /// attackType is 1, and physiqueAttack otherwise. Example: rate 1.5, attack 100, flat 20, 2
        /// stacks and modifiers 10 + 5 − 0 give 190 × 1.15 = 218.5, returned as 218.
        /// </summary>
        private int CalculateBuffHpRecover(FightForce attackerForce, FightForce targetForce, float rate, float value)
        {
            if (attackerForce == null || targetForce == null)
            {
                return 0;
            }
            int HPMDAttrib = 0;
            if (attackerForce.attackType == 1)
            {
                HPMDAttrib = attackerForce.spiritAttack;
            }
            else
            {
                HPMDAttrib = attackerForce.physiqueAttack;
            }
            int HPMDValue = 0;
            float valueCalu = m_AddingOverlappingCount * value;
            HPMDValue = (int)((rate * HPMDAttrib + valueCalu) * (1f + (attackerForce.treatStrengthen +
                targetForce.addCure - targetForce.cutCure) / 100f));
            return HPMDValue;
        }

        private int CalculateBuffPerHpRecover(FightForce targetForce, float value)
        {
            if (targetForce == null)
            {
                return 0;
            }
            // For example, life 5000, value 0.02 and 3 stacks heal 300.
            double HPMDValue = targetForce.life * value * m_AddingOverlappingCount;
            return (int)HPMDValue;
        }

    }
}
