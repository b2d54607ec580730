/*
 * Cuts incoming damage by a percentage through the DAMAGE_PER_HURT status event. A BuffValue of
 * 100 or more is logged as an error, and the handler is then never registered.
 */
using UnityEngine;

namespace battle
{
    public class PerHurtCutBuff : BaseBuff
    {
        public PerHurtCutBuff()
        {
        }

        protected override void OnEnable()
        {
            //伤害减免
            if (int.Parse(m_BufferCfg.BuffValue) >= 100)
            {
                Debug.LogError("[PerHurtCutBuff] Illegal BuffValue" + " ," + "The PerHurtCutValue" + " Must be < 100");
                return;
            }
            m_TargetUnit.AddStatusEvent(StatusEventType.DAMAGE_PER_HURT, PerHurtDamage);
        }

        protected override void OnDisable()
        {
            m_TargetUnit.RemoveStatusEvent(StatusEventType.DAMAGE_PER_HURT, PerHurtDamage);
        }

        private object PerHurtDamage(object[] obj)
        {
            float hp = (float)obj[0];
            // The percentage is parsed again on every hit. For example, 200 damage with BuffValue
            // "30" returns 140.
            hp -= hp * (int.Parse(m_BufferCfg.BuffValue) / 100.0f);
            return hp;
        }
    }
}
