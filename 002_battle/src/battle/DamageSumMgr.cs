/*
 * Collects one battle summary record per unit UUID into a list held by a singleton. The Character
 * overload reads damage, level, star, quality and current HP and energy from a live unit; it
 * zeroes HP and energy when the unit is dead and skips camera, commander and NPC units. The
 * BattleRoleData overload records a role with zero damage from its stored data. Both overloads
 * ignore a UUID already present, so the first record for a unit wins.
 */
using System.Collections.Generic;
using battle;

namespace battle
{
    public class DamageSumMgr
    {
        private List<HurtValue> m_ListHurtValue = new List<HurtValue>();
        public List<HurtValue> ListHurtValue
        {
            get
            {
                return m_ListHurtValue;
            }
        }

        private static DamageSumMgr instance = new DamageSumMgr();
        public static DamageSumMgr Instance
        {
            get
            {
                return instance;
            }
        }

        public void AddCharacterDamageValue(Character unit, bool isDead)
        {
            if (unit.m_playerType == BattleCommon.ePlayerType.E_TYPE_CAMERA || unit.m_playerType == BattleCommon.ePlayerType.E_TYPE_COMMANDER || unit.m_playerType == BattleCommon.ePlayerType.E_TYPE_NPC)
            {
                return;
            }

            if (checkIfContainsUnit(unit.UUID))
            {
                return;
            }

            HurtValue value = new HurtValue();
            // When the unit has no template id, roleId falls back to the model id as text.
            if (string.IsNullOrEmpty(unit.TemplateId))
            {
                value.roleId = unit.ModelId.ToString();
            }
            else
                value.roleId = unit.TemplateId;

            value.uuid = unit.UUID;
            value.m_PlayerType = unit.m_playerType;
            value.m_Camp = unit.m_playerCamp;
            value.value = unit.m_DamageValue;
            value.level = unit.fightForceControl.Data.level;
            value.starlevel = unit.fightForceControl.Data.starLevel;
            value.quality = unit.fightForceControl.Data.qualityId;
            value.isDead = isDead;
            value.Hp = isDead ? 0 : unit.fightForceControl.Data.curLife;
            value.Sp = isDead ? 0 : unit.fightForceControl.Data.curEnergy;

            m_ListHurtValue.Add(value);
        }


        public void AddCharacterDamageValue(BattleRoleData roleData, BattleCommon.ePlayerCamp camp, BattleCommon.ePlayerType type)
        {
            if (checkIfContainsUnit(roleData.UUID))
            {
                return;
            }

            HurtValue value = new HurtValue();
            if (string.IsNullOrEmpty(roleData.TemplateID))
            {
                value.roleId = roleData.ModelID.ToString();
            }
            else
                value.roleId = roleData.TemplateID;

            value.uuid = roleData.UUID;
            value.m_PlayerType = type;
            value.m_Camp = camp;
            value.value = 0;
            value.level = roleData.FightForce.level;
            value.starlevel = roleData.FightForce.starLevel;
            value.quality = roleData.FightForce.qualityId;
            value.isDead = false;
            value.Hp = roleData.FightForce.curLife;
            value.Sp = roleData.FightForce.curEnergy;

            m_ListHurtValue.Add(value);
        }


        /// <summary>
        /// Reset swaps in a new singleton instead of clearing the list, so code holding the old
        /// instance or its ListHurtValue keeps the old records while Instance returns an empty
        /// manager.
        /// </summary>
        public void Reset()
        {
            instance = new DamageSumMgr();
        }

        private bool checkIfContainsUnit(string uuid)
        {
            // Linear scan by UUID, so adding n units costs O(n²) comparisons in total.
            for (int i = 0; i < m_ListHurtValue.Count; i++)
            {
                if (m_ListHurtValue[i].uuid == uuid)
                    return true;
            }
            return false;
        }
    }
}
