/*
 * Holds one unit's battle statistics. Init copies the model id, camp and type from the character
 * and marks it alive, while the damage, kill and attack counts start at zero.
 */
namespace battle
{
    public class UnitData
    {
        public int ModelId{ get; set; }

        public float DamageValue { get; set; }

        public int KillCount { get; set; }

        public int AttackCount { get; set; }

        public bool IsAlive { get; set; }

        public BattleCommon.ePlayerCamp Camp { get; set; }

        public BattleCommon.ePlayerType UnitType { get; set; }

        public void Init(Character unit)
        {
            ModelId = unit.ModelId;
            IsAlive = true;
            Camp = unit.m_playerCamp;
            UnitType = unit.m_playerType;
        }
    }
}
