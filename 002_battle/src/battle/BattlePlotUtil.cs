/*
 * Static helpers for scripted battle sequences that find a unit through PlayerMgr.Instance and
 * force its energy or a skill. Each returns false when the unit or skill isn't found. The
 * main-player and skill helpers also refuse dead units.
 */
using UnityEngine;
using BattleCommon;

namespace battle
{
    public class BattlePlotUtil
    {
        public static bool FullCharacterEnergy(int modelId, ePlayerCamp roleCamp)
        {
            // Takes the first unit with this model id and camp, searching players, then monsters,
            // then summons.
            Character unit = PlayerMgr.Instance.GetRoleByModelId(modelId, roleCamp);
            if (unit == null)
            {
                return false;
            }
            BattleUIEventControl.ForceFullSkill(unit);
            // Sets SP straight to the unit's Data.energy value.
            unit.fightForceControl.SetSp(unit.fightForceControl.Data.energy);
            return true;
        }

        /// <summary> 充满主角魔法值 </summary>
        public static bool FullMagicEnergy()
        {
            Character mainChar = PlayerMgr.Instance.GetMainPlayer();
            if (mainChar == null || mainChar.IsDie())
            {
                Debug.Log("[PlayerMgr] ===Method : FullMagicEnergy === The MainPlayer is Die or is Null !");
                return false;
            }

            BattleUIEventControl.ForceFullSkill(mainChar);
            UIBattleMgr.instance.FullMagicPoint();
            UIBattleMgr.instance.RefreshUI();
            return true;
        }

        public static bool ForceDoSkill(int modelId, string skillId, ePlayerCamp camp = ePlayerCamp.BEATTACKED)
        {
            Character role = PlayerMgr.Instance.GetRoleByModelId(modelId, camp);
            if (role == null || role.IsDie())
            {
                return false;
            }
            var skillBox = role.skillControl.GetSkillBox();
            // The skill is looked up before energy is forced, so an unknown id leaves the unit
            // untouched; the camp defaults to BEATTACKED.
            var skillData = skillBox.GetSkillById(skillId);
            if (skillData == null)
            {
                return false;
            }
            BattleUIEventControl.ForceFullSkill(role);

            skillData.active();
            return true;
        }

    }
}
