/*
 * Static battle rule checks on units. They decide whether a unit may auto-release its unique skill
 * or magic and whether a target is in range or may be hit. They also decide whether a death
 * survives revival buffs, which attack immunities apply, and which control statuses block skills.
 * Some checks show immune or avoid text on the target as a side effect.
 */
using UnityEngine;

namespace battle
{
	public class CharacterUtil
	{
		public static bool CanAutoReleaseUniqueSkill(Character unit)
		{
			// Attack-camp units other than Cat auto-release only in auto battle; the defending
			// side is not limited this way.
			if (unit.m_playerCamp == BattleCommon.ePlayerCamp.Attack && unit.m_playerType != BattleCommon.ePlayerType.Cat && !BattleInfo.Instance.IsAutoBattle())
			{
				return false;
			}
			if (SkillMaskStatusMgr.Instance.IsInScreenChange)
			{
				return false;
			}
			if (unit.skillControl.GetSkillWithType(SkillType.UniqueSkill) == null)
			{
				return false;
			}
			// Needs a full gauge: an SpPercent of 0.99 still returns false.
			if (unit.fightForceControl.Data.SpPercent < 1f)
			{
				return false;
			}
			return true;
		}

		public static bool CanAutoReleaseMagic(Character unit)
		{
			if (MagicMgr.Instance.IsMagicDoing(unit))
			{
				return false;
			}
			if (unit.skillControl.GetSkillWithType(SkillType.MagicSkill) == null)
			{
				return false;
			}
			if (unit.fightForceControl.Data.MagicPercent < 1f)
			{
				return false;
			}
			// Unlike the unique-skill check, this blocks every attack-camp unit, Cat included,
			// outside auto battle.
			if (!BattleInfo.Instance.IsAutoBattle() && unit.m_playerCamp == BattleCommon.ePlayerCamp.Attack)
			{
				return false;
			}
			if (SkillMaskStatusMgr.Instance.IsInScreenChange)
			{
				return false;
			}
			return true;
		}

		public static bool IsInAttackRange(Character unit, Character target)
		{
			bool result = false;
			if (GameObjectHelper.notNull(target))
			{
				// Only horizontal distance counts. With range 2 and a unit distance of 0.5, a gap
				// of 2.4 is in range while 2.5 is not, because the comparison is strict.
				float distanceX = Mathf.Abs(unit.transform.position.x - target.transform.position.x);
				result = (distanceX < unit.fightForceControl.Data.NormalAttackRange + EffectHelper.GetUnitDistance(unit, target));
			}
			return result;
		}

		public static bool IsSelfMainPlayer(Character unit)
		{
			return unit.m_playerType == BattleCommon.ePlayerType.Player && unit.m_playerCamp == BattleCommon.ePlayerCamp.Attack;
		}

		public static bool IsMainPlayer(Character unit)
		{
			return unit.m_playerType == BattleCommon.ePlayerType.Player;
		}

		public static bool CanBeAttacked(Character target, Character attacker, SkillCfgWraper skillCfgWraper)
		{
			if (target.m_playerType == BattleCommon.ePlayerType.Dummy)
			{
				return false;
			}
			// Runs before the death checks, so a dead but invincible or immune target can still
			// get immune text shown.
			if (target.m_BuffMgr != null && CharacterUtil.CanIgnoreAttack(attacker, target, skillCfgWraper))
			{
				return false;
			}
			if (PlayerMgr.Instance.OpposeAllDie(target) || target.IsDie())
			{
				return false;
			}
			if (skillCfgWraper != null)
			{
				// A HitRate of exactly 1 skips the avoid check entirely.
				if (skillCfgWraper.HitRate == 1)
				{
					return true;
				}
				if (BattleCalculator.IsVoid)
				{
					UnitUIControl.ShowUnitSpecial(target, UnitUIControl.Avoid);
					return false;
				}
			}
			return true;
		}

		public static bool IsDieWithOutRivival(Character unit)
		{
			if (unit.m_BuffMgr == null)
			{
				return true;
			}
			bool isTrueDie = unit.IsDie();
			// Starts from the plain life check and lets the RIVIVAL buff calculation overwrite it
			// through the callback; if the callback never runs, the life check stands. A unit with
			// no buff manager counts as dead.
			unit.m_BuffMgr.CalculateControl.Execute(eBuffType.RIVIVAL, delegate(object param)
			{
				isTrueDie = (bool)param;
			});
			return isTrueDie;
		}

		public static bool IsMonster(BattleCommon.ePlayerType type)
		{
			return type == BattleCommon.ePlayerType.Monster || type == BattleCommon.ePlayerType.MonsterBoss || type == BattleCommon.ePlayerType.MonsterBox;
		}

		public static bool CanIgnoreAttack(Character attacker, Character target, SkillCfgWraper skillCfgWraper)
		{
			if (target.statusControl.IsInvincible())
			{
				UnitUIControl.ShowUnitSpecial(target, UnitUIControl.Immune);
				return true;
			}
			// Magic skills take the attack type from the attacker's magic config, other skills
			// from the attacker's own data. Type 0 is matched against physical immunity and type 1
			// against magic immunity.
			if (skillCfgWraper.m_SkillType == SkillType.MagicSkill)
			{
				MagicCfg fightForceMagicCfg = attacker.fightForceControl.Data.FightForceMagicCfg;
				if (target.statusControl.IsImmunepa() && fightForceMagicCfg.attackType == 0)
				{
					UnitUIControl.ShowUnitSpecial(target, UnitUIControl.ImmunePa);
					return true;
				}
				if (target.statusControl.IsImmunema() && fightForceMagicCfg.attackType == 1)
				{
					UnitUIControl.ShowUnitSpecial(target, UnitUIControl.ImmuneMa);
					return true;
				}
			}
			else
			{
				if (target.statusControl.IsImmunepa() && attacker.fightForceControl.Data.attackType == 0)
				{
					UnitUIControl.ShowUnitSpecial(target, UnitUIControl.ImmunePa);
					return true;
				}
				if (target.statusControl.IsImmunema() && attacker.fightForceControl.Data.attackType == 1)
				{
					UnitUIControl.ShowUnitSpecial(target, UnitUIControl.ImmuneMa);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Identical to CanReleaseAutoSkill except that PUZZLE also blocks proactive skills.
		/// </summary>
		public static bool CanReleaseProactiveSkill(Character target)
		{
			return !target.statusControl.IsDizzy() && !target.statusControl.IsSilence() && !target.statusControl.IsLaughed() && !target.statusControl.IsHardStraight() && !target.statusControl.IsPuzzle() && !target.statusControl.IsSolid();
		}

		public static bool CanReleaseAutoSkill(Character target)
		{
			return !target.statusControl.IsDizzy() && !target.statusControl.IsSilence() && !target.statusControl.IsLaughed() && !target.statusControl.IsHardStraight() && !target.statusControl.IsSolid();
		}
	}
}
