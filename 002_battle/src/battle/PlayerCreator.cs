/*
 * Builds the player's own unit for normal and PVP battles from role data. A base unit from
 * BaseUnitCreator gets optional magic data, an AI component, a magic skill and a weapon hook. The
 * magic skill comes either from a supplied skill effect or from the config chain in
 * InitMagicSkill, whose SkillCfg lookup is also public as GetSkillCfg. In PVP the isSelf flag
 * decides camp, facing and which PlayerMgr list gets the unit.
 */
using UnityEngine;

namespace battle
{
    public class PlayerCreator
    {
        private static readonly PlayerCreator instance = new PlayerCreator();

        public static PlayerCreator Instance
        {
            get { return instance; }
        }

        public Character create(BattleRoleData playerData, CONFIG_battle.skillEffect maigcSkillEffect, bool isSelf)
        {
            Character unit = null;
            // The base unit is always created as the local side here, while isSelf still picks the
            // skill effect id in InitMagicSkill.
            unit = BaseUnitCreator.Instance.create(playerData, true);
            if (unit == null)
            {
                return null;
            }

            // Magic data is attached only for a non-zero ModelId, with the model's "magicObj"
            // child looked up as its transform.
            if (playerData.MagicData.ModelId != 0)
            {
                unit.magicTransform = unit.ModelObject.transform.FindChildRecursive("magicObj");
                unit.magicData = playerData.MagicData;
            }

            unit.gameObject.AddComponent<RoleAI>();
            unit.m_playerType = BattleCommon.ePlayerType.ePlayerType_Me;

            // A supplied effect is added directly as the MagicSkill. Only when it is null is the
            // skill built from configuration.
            if (maigcSkillEffect == null)
            {
                InitMagicSkill(unit, playerData.MagicData, isSelf);
            }
            else
            {
                unit.skillControl.AddSkill(SkillType.MagicSkill, new SkillCfgWraper(maigcSkillEffect));
            }
            unit.m_playerCamp = BattleCommon.ePlayerCamp.ePlayerCamp_A;
            SetWeapon(unit);
            PlayerMgr.Instance.addMePlayer(unit);
            return unit;
        }

        public Character createPVP(BattleRoleData playerData, CONFIG_battle.skillEffect maigcSkillEffect, bool isSelf)
        {
            Character unit = BaseUnitCreator.Instance.create(playerData, isSelf);
            if (unit == null)
            {
                return null;
            }

            if (playerData.MagicData.ModelId != 0)
            {
                unit.magicTransform = unit.ModelObject.transform.FindChildRecursive("magicObj");
                unit.magicData = playerData.MagicData;
            }

            unit.gameObject.AddComponent<PVPAI>();
            unit.m_status = BattleEnums.eUnitBattleStatus.Inbattle;
            unit.m_playerType = BattleCommon.ePlayerType.ePlayerType_Me;

            // 幻武
            unit.magicData = playerData.MagicData;

            if (maigcSkillEffect == null)
            {
                InitMagicSkill(unit, playerData.MagicData, isSelf);
            }
            else
            {
                unit.skillControl.AddSkill(SkillType.MagicSkill, new SkillCfgWraper(maigcSkillEffect));
            }

            // The own unit joins camp A via addMePlayer. Opponents are turned to -90° about Y, put
            // in camp B and registered through addMonster.
            if (isSelf)
            {
                unit.m_playerCamp = BattleCommon.ePlayerCamp.ePlayerCamp_A;
                PlayerMgr.Instance.addMePlayer(unit);
            }
            else
            {
                unit.transform.eulerAngles = new UnityEngine.Vector3(0f, -90f, 0f);
                unit.targetControl.SetOriginForward(unit);
                unit.m_playerCamp = BattleCommon.ePlayerCamp.ePlayerCamp_B;
                PlayerMgr.Instance.addMonster(unit);
            }

            PVPAI ai = unit.gameObject.GetComponent<PVPAI>();
            ai.SetSelf(isSelf);
            SetWeapon(unit);
            return unit;
        }

        void SetWeapon(Character unit)
        {
            // The weapon is searched for under the model's "Bip001/Bip001 Prop1" transform. When
            // no "Weapon" child is found there, m_Weapon is set to null.
            GameObject weaponModelObject = unit.ModelObject.transform.Find("Bip001/Bip001 Prop1").gameObject;
            GameObject weaponHook = weaponModelObject.FindCom("Weapon");
            unit.m_Weapon = (!weaponHook) ? null : weaponHook;
        }

        void InitMagicSkill(Character unit, ArmyMagic magicData, bool isSelf)
        {
            // Each link of the chain (magic data, MagicCfg, SkillCfg, skill effect) returns early
            // when missing. Only a missing skill effect is logged.
            if (magicData == null)
            {
                return;
            }

            MagicCfg magicCfg = ItemCfgHelper.instance.GetConfig(magicData.ModelId) as MagicCfg ;
            if (magicCfg == null)
            {
                return;
            }

            SkillCfg skillcfg = GetSkillCfg(magicCfg.skillId, magicData.Level);
            if (skillcfg == null)
            {
                return;
            }

            CONFIG_battle.skillEffect skillEffectCfg = SkillEffectCfgMgr.Instance.GetById(skillcfg.GetSkillEffectId(isSelf));
            if (skillEffectCfg == null)
            {
                GameDebug.LogError("[PlayerCreator] initMagicSkill Error!  player [" + unit.ModelId + "] magicId is 0, magicCfgId : " + magicData.ModelId);
                return;
            }

            // No SkillItem is passed, so the wrapper is initialised from a null record. The
            // listeners come from the SkillCfg at the magic's level.
            UnitCreatorUtil.CreateSkillWraper(unit, null, skillcfg, skillcfg.GetSkillEffectId(isSelf));
            UnitCreatorUtil.CreateSkillListeners(unit, skillcfg.listenerIds, skillcfg.skillId, magicData.Level);
        }

        /// <summary>
        /// Skill configs are keyed as "skillId_level"; e.g. skillId 501 at level 2 gives "501_2".
        /// </summary>
        public static SkillCfg GetSkillCfg(int skillId, int level)
        {
            return ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(string.Format("{0}_{1}", skillId, level));
        }
    }
}
