/*
 * Settles a bullet that has landed against a list of targets. The effect's HitType picks the
 * handler. Each present, visible target within BattleFieldLength gets a round-table roll and the
 * handler's DoEvent. After the loop, an attack that leaves the monster camp with nobody standing
 * and no next round triggers the stage's final-blow effect.
 */
using System;
using System.Collections.Generic;
using battle;
using UnityEngine;

namespace battle
{
	/// <summary>
	/// 子弹伤害结算
	/// </summary>
	public class BulletUtil
	{
		/// <summary>
		/// 执行事件处理
		/// </summary>
		/// <param name="type"></param>
		private static void ExecuteEvent(SkillEffectEnum.eBulletType type)
		{
			if (SkillEffectEnum.eBulletType.ATTACK == type)
			{
				// Final-blow check: every unit in the monster camp is dead and there is no further
				// round. Camera rotation is also turned off, if a camera manager exists.
				if(PlayerMgr.Instance.IsAllianceAllDie(BattleCommon.ePlayerCamp.MONSTER) && !BattleMonsterControl.Instance.HasNextRound())
				{
					//关卡最后一击
					StageEffectMgr.Instance.AddLastStrawEffect();
					if(CameraMgr.Instance)
					{
						CameraMgr.Instance.CanRotateCamera = false;
					}
				}
			}
		}

		/// <summary>
		/// 获取处理者
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		private static IBulletEvent GetEventHandler(SkillEffectEnum.eBulletType type)
		{
			if (SkillEffectEnum.eBulletType.ATTACK == type)
			{
				return BulletEventAttack.Instance;
			}
			else if (SkillEffectEnum.eBulletType.ASSIST == type)
			{
				return BulletEventAssit.Instance;
			}
			// Hit types other than ASSIST fall back to the attack handler, unlike the map lookup
			// in BulletPassThrough.
			return BulletEventAttack.Instance;
		}

		/// <summary>
		/// 伤害结算
		/// </summary>
		/// <param name="attacker"></param>
		/// <param name="wraper">技能实例数据</param>
		/// <param name="targetList"></param>
		public static void HitResult(Character attacker, SkillCfgWraper wraper, List<Character> targetList)
		{
			CONFIG_battle.skillEffect effectCfg = wraper.GetEffectCfg();
			SkillEffectEnum.eBulletType type = (SkillEffectEnum.eBulletType)Enum.ToObject(typeof(SkillEffectEnum.eBulletType), effectCfg.HitType);
			
			for (int i = 0; i < targetList.Count; i++)
			{
				// A null attacker skips every target, but ExecuteEvent still runs after the loop.
				if (attacker == null || targetList[i] == null)
				{
					continue;
				}

				if(targetList[i].IsHide)
				{
					continue;
				}

				float direction = BattlePositionHelper.DotBattleXDirection(targetList[i].transform.position - attacker.transform.position);
				// Uses the same range rule as Bullet.Init: the offset along the battle X direction
				// must be below BattleFieldLength.
				if (direction < BattleProperty.Instance.BattleFieldLength)
				{
					//计算圆桌随机概率
					BattleCalculator.CalculateRoundTableProbability(type, attacker.fightForceControl.Data, targetList[i].fightForceControl.Data);
					//这里离得较近的怪物可能先死，导致攻击的人灰
					GetEventHandler(type).DoEvent(attacker, targetList[i], wraper);
				}
			}

			ExecuteEvent(type);
		}
	}
}
