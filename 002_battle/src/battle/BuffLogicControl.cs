/*
 * Two static hooks run around damage calculation. Before it, buff calculations registered on the
 * attacker rewrite the attacker's and target's FightForce values. After it, the damage passes
 * through three target status events in a fixed order, and each handler may replace the running
 * value.
 */
namespace battle
{
    public class BuffLogicControl
    {
        public BuffLogicControl()
        {
        }

        public static void OnBuffAddonBeforeAttackCalculate(Character attacker, Character target, FightForce attackerForce, FightForce targetForce)
        {
            if (attacker == null || target == null || attackerForce == null || targetForce == null)
                return;

            if (attacker.m_BuffMgr == null)
                return;

            // Each Execute call supplies its callback with the value from the buffs registered for
            // that type. A critical buff sets the attacker's critical rate outright and zeroes the
            // target's toughness.
            attacker.m_BuffMgr.CalculateControl.Execute(eBuffType.CRITICAL, (param) => {
                attackerForce.critical = (int)param;
                targetForce.toughness = 0;
            });
            
            attacker.m_BuffMgr.CalculateControl.Execute(eBuffType.EXTERN_ATTACK, (param) => {
                attackerForce.attackHurt += (int)param;
            });

            attacker.m_BuffMgr.CalculateControl.Execute(eBuffType.PER_REDUCE_PDEFENCE, (param) => {
                // The defence cut is a fraction: physiqueDef 200 with param 0.25 loses (int)50,
                // leaving 150.
                targetForce.physiqueDef -= (int)(targetForce.physiqueDef * (float)param);
            });
            
            attacker.m_BuffMgr.CalculateControl.Execute(eBuffType.PER_REDUCE_MDEFENCE, (param) => {
                targetForce.spiritDef -= (int)(targetForce.spiritDef * (float)param);
            });
        }

        /// <summary>
        /// Order is per-hurt cut, then shield, then attack reduction, and each step sees the
        /// previous result. A null result keeps the value unchanged, so with no handlers the damage
        /// passes through as given.
        /// </summary>
        public static float OnBuffAddonAfterAttackCalculate(Character attacker, Character target, float damageValue) {
            object result = target.NotifyStatusEvent(StatusEventType.DAMAGE_PER_HURT, damageValue);
            damageValue = result == null ? damageValue : (float)result;

            result = target.NotifyStatusEvent(StatusEventType.DAMAGE_SHIELD, attacker, damageValue);
            damageValue = result == null ? damageValue : (float)result;

            result = target.NotifyStatusEvent(StatusEventType.REDUCE_ATTACK, damageValue);
            damageValue = result == null ? damageValue : (float)result;

            return damageValue;
         }
    }
}
