/*
 * The standard damage strategy. The attacker overload first applies the HP loss through the unit
 * overload. It then records damage statistics, marks a round kill if the target died, adds to the
 * attacker's damage value and sends a team-damage event. The unit overload applies the HP change,
 * the hit effects and the HP event, runs the plot HP checks for each camp, and on death runs the
 * die command and adds drops.
 */
namespace battle
{
    public class DefaultDamageMode : BaseDamageMode
    {
        private const string MODE = "DEFAULT";

        public override void OnDamage(Character attack, Character target, float hurt, bool isCritical)
        {
            // The damage is applied first, so the IsDie check below sees the result of this hit.
            this.OnDamage(target, hurt, isCritical);

            // Statistics are recorded even when hurt is zero or less, because the early return in
            // the unit overload does not stop this method.
            StatisticsData.instance.AddUnitDamage(attack, hurt);
            DamageStatistics.Instance.AddDamageData(attack, hurt);
            if (target.IsDie())
            {
                StatisticsData.instance.MarkRoundKill(attack, target, UIBattleMgr.instance.getCurrentRound());
            }
            attack.m_DamageValue += hurt;
            TriggerDataControl.SendTeamDamageChange(new object[] { attack, target });
        }

        public override void OnDamage(Character unit, float hurt, bool isCritical)
        {
            // Zero or negative damage causes no HP change, effects or events.
            if (hurt <= 0)
                return;

            unit.fightForceControl.UpdateHp(-hurt);
            // 播放受击特效
            unit.ShaderControl.OnAttackRender();
            // 受击动作
            unit.PlayHurtAction(hurt);
            TriggerDataControl.SendHPChangeEvent(unit, new object[] { unit });

            if (unit.m_playerCamp == BattleCommon.ePlayerCamp.PLAYER)
            {
                PlotSupport.CheckMyHeroHp(unit);
            }
            else if (unit.m_playerCamp == BattleCommon.ePlayerCamp.ENEMY)
            {
                PlotSupport.CheckEnemyHeroHp(unit);
            }

            if (unit.IsDie())
            {
                if (unit.m_playerCamp == BattleCommon.ePlayerCamp.PLAYER)
                {
                    BehaviourCommandControl.ExecuteRoleDieCommand(unit);
                    PlotSupport.CheckMyTeamDie();
                }
                else if (unit.m_playerCamp == BattleCommon.ePlayerCamp.ENEMY)
                {
                    BehaviourCommandControl.ExecuteMonsterDieCommand(unit);

                    // A drop is added only when items are registered for this unit's UUID.
                    if (DropBoxMgr.instance.GetDropItemsCount(unit.UUID) > 0)
                    {
                        DropBoxMgr.instance.AddDrop(unit);
                    }
                }
            }
        }

        public override string GetMode()
        {
            return MODE;
        }

    }
}
