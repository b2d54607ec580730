/*
 * Shared helpers the creators use to give a unit its skills and skill listeners. Listener ids
 * arrive as a list or as one '|'-separated string. Each is resolved through ListenerCfg and
 * ListenerFactory before being added to the unit's listenerControl. CreateSkillWraper turns a
 * skill effect id into a SkillCfgWraper registered under the SkillType given by the effect's Type.
 */
using System.Collections.Generic;

namespace battle
{
    public class UnitCreatorUtil
    {
        public UnitCreatorUtil() { }

        public static void CreateSkillListeners(Character unit, List<string> skillListeners, string skillId, int level)
        {
            // A null list adds nothing; empty entries are skipped later by CreateSkillListener.
            if (skillListeners == null)
            {
                return;
            }
            for (int i = 0; i < skillListeners.Count; i++)
            {
                CreateSkillListener(unit, skillListeners[i], skillId, level);
            }
        }

        public static void CreateSkillListeners(Character unit, string skillListeners, string skillId, int level)
        {
            if (string.IsNullOrEmpty(skillListeners))
            {
                return;
            }
            // E.g. "L1|L2" creates two listeners, and the empty segment in "L1||L2" is skipped.
            var skillListener = skillListeners.Split(new char[] { '|' });
            for (int i = 0; i < skillListener.Length; i++)
            {
                CreateSkillListener(unit, skillListener[i], skillId, level);
            }
        }

        public static void CreateSkillListener(Character unit, string skillListener, string skillId, int level)
        {
            if (string.IsNullOrEmpty(skillListener))
            {
                return;
            }
            // An unknown id is logged with the owner's ModelId and skipped; a null from the
            // factory is skipped without a log.
            CONFIG_battle.ListenerCfg config = CONFIG_battle.ListenerCfg.GetByKey(skillListener);
            if (config == null)
            {
                UnityEngine.Debug.LogError(string.Format("[未找到技能侦听器配置，侦听器ID：{0}, 侦听器拥有者：{1}]", skillListener, unit.ModelId));
                return;
            }
            var listener = ListenerFactory.Instance.Create(config, new BaseListener.InputData(unit, skillId, level));
            if (listener == null)
                return;
            unit.listenerControl.AddListener(listener);
        }

        public static void CreateSkillWraper(Character unit, SkillItem record, SkillCfg skillCfg, string effectId)
        {
			var skillEffectCfg = SkillEffectCfgMgr.Instance.GetById(effectId);
			// If the effect id is not found, nothing is added and nothing is logged.
			if (skillEffectCfg != null)
			{
				// The effect's numeric Type is converted straight to SkillType, so it has to match
				// one of that enum's values.
				var skillType = (SkillType)System.Enum.ToObject(typeof(SkillType), skillEffectCfg.Type);
				var skillInfo = new SkillCfgWraper(skillEffectCfg, skillCfg);
				// record may be null, as PlayerCreator passes when building the magic skill.
				skillInfo.InitSkillDataBySkillRecord(record);
				unit.skillControl.AddSkill(skillType, skillInfo);
			}
        }
    }
}
