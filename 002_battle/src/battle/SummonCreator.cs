/*
 * Spawns summoned units for a granting character, choosing an attack or run variant from the
 * Summon config found by "modelId_level". Both variants use CreateCharacter, which loads the
 * model, copies camp and battle status from the grantor and derives a fight force. Each variant
 * then sets scale and placement, calls SetOriginForward, adds skills and attaches its own AI.
 * positionParams carries string arguments: an optional radius value for attack summons, and a
 * spawn child name, yaw bounds and speed bounds for run summons. AddSkills drops gated skills
 * whose required grantor skill has level 0 or less.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    public class SummonCreator
    {
        /// <summary>
        /// Default numbering applies: 0 is ATTACK_SUMMON and 1 is RUN_SUMMON, matching the cast of
        /// Summon.Type below.
        /// </summary>
        public enum SummonType
        {
            ATTACK_SUMMON,
            RUN_SUMMON
        }

        public SummonCreator()
        {
        }

        private static readonly SummonCreator instance = new SummonCreator();

        public static SummonCreator Instance
        {
            get { return instance; }
        }

        public Character Create(Character grantor, Character target, string modelId, int level, List<string> positionParams)
        {
            // E.g. modelId "3001" at level 2 looks up "3001_2".
            Summon summonConfig = ICfgHelper<SummonHelper, Summon>.instance.GetCfg(modelId + "_" + level);
            Character unit = null;
            SummonType type = (SummonType)summonConfig.Type;
            // A Type value outside the two enum members leaves unit null, and null is returned.
            switch (type)
            {
                case SummonType.ATTACK_SUMMON:
                    unit = CreateAttackSummon(grantor, target, summonConfig, positionParams);
                    break;
                case SummonType.RUN_SUMMON:
                    unit = CreateRunSummon(grantor, target, summonConfig, positionParams);
                    break;
            }
            return unit;
        }

        Character CreateAttackSummon(Character grantor, Character target, Summon summonCfg, List<string> positionParams)
        {
            // Attack summons are created with a shadow and fight for the grantor's camp.
            Character unit = CreateCharacter(grantor, target, summonCfg, grantor.m_playerCamp, true);
            unit.m_playerType = BattleCommon.ePlayerType.ePlayerType_Summon;
            SetTransformInfo(unit.transform, grantor.transform, summonCfg, target, positionParams);
            unit.targetControl.SetOriginForward(unit);
            AddSkills(grantor, unit, summonCfg);
            AddAttackAI(unit, summonCfg);
            return unit;
        }

        Character CreateRunSummon(Character grantor, Character target, Summon summonCfg, List<string> positionParams)
        {
            Character unit = CreateCharacter(grantor, target, summonCfg, grantor.m_playerCamp, false);
            unit.m_playerType = BattleCommon.ePlayerType.ePlayerType_Runner;
            SetRunTransformInfo(unit.transform, grantor.transform, summonCfg, positionParams);
            unit.targetControl.SetOriginForward(unit);
            AddSkills(grantor, unit, summonCfg);
            // For run summons, positionParams needs at least five entries: [3] and [4] are parsed
            // as the minimum and maximum speed.
            AddRunAI(unit, grantor, float.Parse(positionParams[3]), float.Parse(positionParams[4]));
            return unit;
        }

        Character CreateCharacter(Character grantor, Character target, Summon summonCfg, BattleCommon.ePlayerCamp playerCamp, bool hasShadow)
        {
            GameObject summonModel = UnitModelLoader.Instance.CreateSummonModel(summonCfg.modeId, hasShadow);
            // This first position is overwritten later by SetTransformInfo or SetRunTransformInfo.
            summonModel.transform.localPosition = target.transform.localPosition;

            Character unit = summonModel.AddComponent<Character>();
            unit.ModelId = summonCfg.modeId;
            unit.InitData();

            unit.m_playerCamp = playerCamp;
            unit.m_status = grantor.m_status;
            // The fight force is derived from both the grantor and the summon config.
            unit.fightForceControl.Data = FightForceFactory.CreateSummonFightForce(grantor, summonCfg);

            return unit;
        }

        void SetTransformInfo(Transform summonTrans, Transform grantorTrans, Summon summonCfg, Character target, List<string> positionParams)
        {
            // A Scale of 0 or less resets the scale to one.
            if (summonCfg.Scale > 0f)
            {
                var scale = (float)summonCfg.Scale;
                summonTrans.localScale = new Vector3(scale, scale, scale);
            }
            else
            {
                summonTrans.localScale = Vector3.one;
            }
            summonTrans.eulerAngles = grantorTrans.eulerAngles;
            summonTrans.position = target.transform.position;
            // Without parameters the summon stands on the target. Otherwise [0] is parsed and
            // passed to GetXOffsetPositionWithRadius around the target.
            if (positionParams != null && positionParams.Count > 0)
            {
                summonTrans.position = BattlePositionHelper.GetXOffsetPositionWithRadius(target, float.Parse(positionParams[0]));
            }
        }

        void SetRunTransformInfo(Transform summonTrans, Transform grantorTrans, Summon summonCfg, List<string> positionParams)
        {
            if (summonCfg.Scale > 0f)
            {
                var scale = (float)summonCfg.Scale;
                summonTrans.localScale = new Vector3(scale, scale, scale);
            }
            else
            {
                summonTrans.localScale = Vector3.one;
            }
            summonTrans.eulerAngles = grantorTrans.eulerAngles;
            // [0] names a child of the grantor whose position is the spawn point. [1] and [2] are
            // parsed as integer bounds for a random yaw.
            summonTrans.position = grantorTrans.gameObject.FindCom(positionParams[0]).transform.position;
            summonTrans.localEulerAngles = new Vector3(0, BattleUtil.Random(int.Parse(positionParams[1]), int.Parse(positionParams[2])), 0);
        }

        public void AddSkills(Character grantor, Character summon, Summon summonCfg)
        {
            // Enter and Die are skill effect ids; a value of 0 or less adds no such skill.
            if (summonCfg.Enter > 0)
            {
                var skillEffectCfg = SkillEffectCfgMgr.Instance.GetById(summonCfg.Enter.ToString());
                var skillInfo = new SkillCfgWraper(skillEffectCfg);
                summon.skillControl.AddSkill(SkillType.EnterSkill, skillInfo); ;
            }
            if (summonCfg.Die > 0)
            {
                var skillEffectCfg = SkillEffectCfgMgr.Instance.GetById(summonCfg.Die.ToString());
                var skillInfo = new SkillCfgWraper(skillEffectCfg);
                summon.skillControl.AddSkill(SkillType.DieSkill, skillInfo);
            }

            var skillOpenConditionDict = new Dictionary<string, string>();
            // skillOpenCondition alternates a summon skill id and a required grantor skill id, and
            // each key gets the summon level appended. E.g. "1001|2001" at level 3 maps "1001_3"
            // to "2001".
            if (!string.IsNullOrEmpty(summonCfg.skillOpenCondition))
            {
                var conditions = summonCfg.skillOpenCondition.Split(new char[] { '|' });
                for (int i = 0; i < conditions.Length; i += 2)
                {
                    string key = string.Format("{0}_{1}", conditions[i], summonCfg.level);
                    skillOpenConditionDict[key] = conditions[i + 1];
                }
            }

            List<string> skillIdList = new List<string>();
            skillIdList.Add(summonCfg.Normal);
            skillIdList.Add(summonCfg.Skill01);
            skillIdList.Add(summonCfg.Skill02);
            skillIdList.Add(summonCfg.Skill03);
            skillIdList.Add(summonCfg.Skill04);
            skillIdList.Add(summonCfg.Skill05);

            // Walking backwards lets RemoveAt drop entries without skipping the next one. A gated
            // skill is removed only when the grantor has the required skill at level 0 or less. If
            // the grantor lacks that skill entirely, the gated skill stays.
            for (int i = skillIdList.Count - 1; i >= 0; i--)
            {
                if (skillOpenConditionDict.ContainsKey(skillIdList[i]))
                {
                    var checkSkillWraper = grantor.skillControl.GetSkillBox().GetSkillById(skillOpenConditionDict[skillIdList[i]]);
                    if (checkSkillWraper != null && checkSkillWraper.SkillLevel <= 0)
                    {
                        skillIdList.RemoveAt(i);
                    }
                }
            }
            // Each remaining id becomes a SkillItem. A missing SkillCfg or skill effect is logged
            // and skipped, so one bad id does not stop the rest.
            List<SkillItem> skillRecord = BattleRoleData.CreateSkillItems(skillIdList);
            for (int i = 0; i < skillRecord.Count; i++)
            {
                SkillItem record = skillRecord[i];
                SkillCfg skillCfg = ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(record.SkillId);
                if(skillCfg == null)
                {
                    Debug.LogError(string.Format("[SkillCfg不存在，请检查配置表，技能ID：{0}]", record.SkillId));
                    continue;
                }
                var skillEffectCfg = SkillEffectCfgMgr.Instance.GetById(skillCfg.skillEffectId);
                if (skillEffectCfg == null)
                {
                    Debug.LogError(string.Format("[SkillEffect不存在，请检查配置表，技能表现ID：{0}]", skillCfg.skillEffectId));
                    continue;
                }
                UnitCreatorUtil.CreateSkillWraper(summon, record, skillCfg, skillCfg.skillEffectId);
                UnitCreatorUtil.CreateSkillListeners(summon, record.SkillListeners, record.SkillId, record.Level);
            }
        }

        void AddAttackAI(Character unit, Summon summonCfg)
        {
			// Any non-zero Hide value counts as true.
			bool hideBool = summonCfg.Hide == 0 ? false : true;
            SummonAI ai = unit.gameObject.AddComponent<SummonAI>();
            // The attack delay and AI group are set before Init is called.
            ai.setAttackDelay(0.01f);
            ai.aIGroupId = summonCfg.AIGroupId;
            ai.Init(unit, hideBool);
        }

        void AddRunAI(Character unit, Character parent, float minSpeed, float maxSpeed)
        {
            // Run summons get the grantor as parent and the parsed speed range.
            RunSummonAI ai = unit.gameObject.AddComponent<RunSummonAI>();
            ai.Init(unit, parent, minSpeed, maxSpeed);
        }
    }
}
