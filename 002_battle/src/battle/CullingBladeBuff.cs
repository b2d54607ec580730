/*
 * Checks the target once, when enabled, and kills it only if its HpPercent and its curLife are
 * both at or below the limits read from BuffValue "minLife|percent".
 */
namespace battle
{
 
    //即死BUFF，血量小于一定数值和百分比，则直接死亡
    public class CullingBladeBuff : BaseBuff
    {

        private int _minLife;
        private float _percentLife;

        public CullingBladeBuff() {
        }

        protected override void OnEnable() {
            string[] parseData = m_BufferCfg.BuffValue.Split('|');
            _minLife = int.Parse(parseData[0]);
            // The percent is written as a whole number, so "500|20" gives a life limit of 500 and
            // a ratio limit of 0.2.
            _percentLife = int.Parse(parseData[1]) / 100f;

            if (m_TargetUnit.fightForceControl.Data.HpPercent <= _percentLife
                && m_TargetUnit.fightForceControl.Data.curLife <= _minLife)
            {
                killRole();
            }
        }

        //杀死角色
        private void killRole() {
            // Only the player-role and monster camps have a death command here; units in any other
            // camp are left alive.
            if (m_TargetUnit.m_playerCamp == BattleCommon.ePlayerCamp.PLAYER_ROLE) {
                BehaviourCommandControl.ExecuteRoleDieCommand(m_TargetUnit);
            }
            else if (m_TargetUnit.m_playerCamp == BattleCommon.ePlayerCamp.PLAYER_MONSTER) {
                BehaviourCommandControl.ExecuteMonsterDieCommand(m_TargetUnit);
            }
        }
    }
}
