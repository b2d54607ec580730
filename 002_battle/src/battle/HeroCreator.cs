/*
 * Turns battle role data into player-side units. A base unit comes from BaseUnitCreator, then gets
 * an AI component, a player type and a camp, and is registered with PlayerMgr. The PVP path also
 * puts the unit straight into battle status. For the opposing side it turns the unit around, moves
 * it to camp B and registers it as a monster.
 */
namespace battle
{
    public class HeroCreator
    {
        private static readonly HeroCreator instance = new HeroCreator();

        public static HeroCreator Instance
        {
            get { return instance; }
        }

        public Character create(BattleRoleData roleData)
        {
            // Passing true builds the hero as the local side's unit. A null from the base creator
            // is returned as is, before any component is added.
            Character unit = BaseUnitCreator.Instance.create(roleData,true);
            if(unit == null)
            {
                return null;
            }
            unit.gameObject.AddComponent<RoleAI>();
            unit.m_playerType = BattleCommon.ePlayerType.ePlayerType_Hero;
            unit.m_playerCamp = BattleCommon.ePlayerCamp.ePlayerCamp_A;
            PlayerMgr.Instance.addMePlayer(unit);
            return unit;
        }

        public Character createAssist(BattleRoleData roleData)
        {
            // Assists go through the same steps as heroes; only the player type differs.
            Character unit = BaseUnitCreator.Instance.create(roleData,true);
            if (unit == null)
            {
                return null;
            }
            unit.gameObject.AddComponent<RoleAI>();
            unit.m_playerType = BattleCommon.ePlayerType.ePlayerType_Assist;
            unit.m_playerCamp = BattleCommon.ePlayerCamp.ePlayerCamp_A;
            PlayerMgr.Instance.addMePlayer(unit);
            return unit;
        }

        public Character createPVP(BattleRoleData roleData, bool isSelf)
        {
            // Here isSelf drives both the base creation and which camp and PlayerMgr list the unit
            // joins.
            Character unit = BaseUnitCreator.Instance.create(roleData, isSelf);
            if (unit == null)
            {
                return null;
            }
            unit.gameObject.AddComponent<PVPAI>();
            unit.m_status = BattleEnums.eUnitBattleStatus.Inbattle;
            unit.m_playerType = BattleCommon.ePlayerType.ePlayerType_Hero;
            if (!isSelf)
            {
                // Opponents face -90° about Y, and SetOriginForward is called only after that
                // rotation is set.
                unit.transform.eulerAngles = new UnityEngine.Vector3(0f, -90f, 0f);
                unit.targetControl.SetOriginForward(unit);
                unit.m_playerCamp = BattleCommon.ePlayerCamp.ePlayerCamp_B;
                PlayerMgr.Instance.addMonster(unit);
            }
            else
            {
                unit.m_playerCamp = BattleCommon.ePlayerCamp.ePlayerCamp_A;
                PlayerMgr.Instance.addMePlayer(unit);
            }
            // The PVPAI added above is fetched again so it can be told which side it controls.
            PVPAI ai = unit.gameObject.GetComponent<PVPAI>();
            ai.SetSelf(isSelf);
            return unit;
        }
    }
}
