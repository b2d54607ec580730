/*
 * Builds a battle Character from a BattleRoleData. It returns null for a missing role, a role with
 * no life left or a role with no config. Otherwise it loads the model, attaches and initialises a
 * Character component, places and orients the unit, and then wires up its fight data, skills and
 * fashion. Units not on the player's side get a mirrored model scale. One shared instance serves
 * all callers.
 */
using CONFIG_role;
using UnityEngine;

namespace battle
{
    public class BaseUnitCreator
    {
        /// <summary>
        /// Every created unit gets a yaw of 90 degrees. targetControl stores the forward direction
        /// this produces as the facing to return to.
        /// </summary>
        private Vector3 UnitRotation = new Vector3(0.0f, 90.0f, 0.0f);
        /// <summary>
        /// A negative x scale flips the enemy model horizontally and keeps its size.
        /// </summary>
        private Vector3 UnitMirror = new Vector3(-1.0f, 1.0f, 1.0f);

        private static readonly BaseUnitCreator instance = new BaseUnitCreator();

        public static BaseUnitCreator Instance
        {
            get
            {
                return instance;
            }
        }

        public virtual Character create(BattleRoleData roleData, bool isSelf)
        {
            if (roleData == null)
            {
                return null;
            }

            // A role with current life below 1 (for example 0) is not created, so callers must
            // handle a null result.
            if (roleData.FightForce.curLife < 1)
            {
                return null;
            }

            string uuid = string.Empty;
            uuid = roleData.UUID;

            RoleCfg cfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetCfg(roleData.TemplateID);
            if (cfg == null)
            {
                Debug.LogError(this.GetType().Name + "::create unit Error, RoleCfg is null, TemplateId : " + roleData.TemplateID);
                return null;
            }

            GameObject model = UnitModelLoader.Instance.CreateRoleModel(roleData, isSelf);
            Character character = model.AddComponent<Character>();

            character.ModelId = roleData.ModelID;
            character.TemplateId = roleData.TemplateID;
            character.UUID = uuid;

            character.InitData();
            character.embattleControl.Position = roleData.Position;
            character.transform.eulerAngles = UnitRotation;
            character.transform.localScale = Vector3.one;
            if (!isSelf)
            {
                character.ModelObject.transform.localScale = UnitMirror;
            }
            // This runs after the 90-degree rotation, so the stored forward is the unit's battle
            // facing and not the model's default one.
            character.targetControl.SetOriginForward(character);

            // Fight data is assigned before skills are built, because SkillControl.AddSkill reads
            // the normal attack speed factor from this data.
            character.fightForceControl.Data = roleData.FightForce;

            // 被动技能应该在这里设置
            InitSkills(character, roleData.SkillItems, isSelf);

            BattleFashionMgr.InitFashionWithoutSuit(character, isSelf, roleData.FashionData);

            return character;
        }

        private void InitSkills(Character unit, System.Collections.Generic.List<SkillItem> skillRecord, bool isSelf)
        {
            // A null or empty list leaves the unit with no skill wrappers and no listeners.
            if (skillRecord == null || skillRecord.Count <= 0)
            {
                return;
            }

            for (int i = 0; i < skillRecord.Count; i++)
            {
                SkillItem skillItem = skillRecord[i];
                // An entry with level 0 or below is skipped completely: it gets neither a wrapper
                // nor listeners.
                if (skillItem.Level <= 0)
                {
                    continue;
                }
                SkillCfg skillCfg = ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(skillItem.SkillId);

                // The effect id passed in depends on which side the unit fights for.
                UnitCreatorUtil.CreateSkillWraper(unit, skillItem, skillCfg, skillCfg.GetSkillEffectId(isSelf));

                // 创建被动技能

                UnitCreatorUtil.CreateSkillListeners(unit, skillItem.SkillListeners, skillItem.SkillId, skillItem.Level);
            }
        }
    }
}
