/*
 * Entry points for HP changes that start outside the damage modes. Both methods ignore dead
 * targets. OnReduceHp passes the loss to the active damage mode and shows floating text.
 * OnRecoverHp only handles positive amounts: it shows the text, raises HP and sends an HP change
 * event.
 */
using UnityEngine;

namespace battle
{
    public class DamageUtil
    {
        public static void OnReduceHp(Character attacker, Character target, int hurt, string extText = null)
        {

            if (target.IsDie())
                return;
            // A target with no buff manager, or one that is shielded, takes no damage and shows no
            // number.
            if (target.m_BuffMgr != null && !target.statusControl.IsShield())
            {
                // 剧情战
                if (!BattleInfo.Instance.haveCleared)
                {
                    // A positive value from PlotSupport replaces the computed hurt. Zero or less
                    // keeps the original value.
                    int tmpVal = PlotSupport.GetHeroDamage(target.m_playerType, target.ModelId);
                    if (tmpVal > 0)
                        hurt = tmpVal;
                }
                // Damage from this path is always reported as not critical.
                DamageModeControl.GetMode().OnDamage(attacker, target, hurt, false);

                UnitUIControl.ShowUnitHpDamage(target, hurt, false, extText);
            }
        }

        /// <summary>
        /// 恢复生命
        /// </summary>
        public static void OnRecoverHp(Character target, int value, string extText = null)
        {
            if (target.IsDie())
                return;
            if (value > 0)
            {
                UnitUIControl.ShowUnitHpRecover(target, value, extText);
                target.fightForceControl.UpdateHp(value);
                TriggerDataControl.SendHPChangeEvent(target, new object[] { target });
            }
        }
    }
}
