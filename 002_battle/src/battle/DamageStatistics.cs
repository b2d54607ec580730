/*
 * Sums the damage dealt by each side for the current battle, using an instance taken from
 * BattleSingletonPool.
 */
namespace battle
{
    public class DamageStatistics
    {
        public static DamageStatistics Instance
        {
            get { return BattleSingletonPool.Get<DamageStatistics>(); }
        }

        private long _outTeamTotalDamage;
        private long _enemyTeamTotalDamage;

        /// <summary>
        /// The unit is the one that dealt the damage. A PLAYER camp unit adds to our team's total
        /// and any other camp adds to the enemy total. The cast drops the fraction, so a value of
        /// 12.9 adds 12.
        /// </summary>
        public void AddDamageData(Character unit, float value)
        {
            if (unit.m_playerCamp == BattleCommon.ePlayerCamp.PLAYER)
            {
                _outTeamTotalDamage += (long)value;
            }
            else
            {
                _enemyTeamTotalDamage += (long)value;
            }
        }

        public long GetOutTeamTotalDamage()
        {
            return _outTeamTotalDamage;
        }

        public long GetEnemyTeamTotalDamage()
        {
            return _enemyTeamTotalDamage;
        }
    }
}
