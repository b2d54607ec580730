/*
 * Chooses which characters a skill effect applies to. A single shared instance holds a table that
 * maps each effect target type to a selector delegate. FindSkillTargetList works out the camp from
 * the config's target type and the attacker's puzzle status, runs the matching selector and sorts
 * the result by world x. Several selectors do not return existing units: they create an invisible
 * NPC at a computed point, register it with InvisibleNpcHolder and return that NPC as the target.
 * GetComboRandomTargetList draws repeated random picks from a list, with a cap on how often each
 * entry can be chosen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using battle;
using CONFIG_battle;


namespace battle
{
	public class SkillEffectTargetSelector
	{
		/// <summary>
		/// Created when the class is first used, and the constructor is private, so the selector
		/// table is built exactly once and shared by all callers.
		/// </summary>
		private static SkillEffectTargetSelector _skillTargetSelector = new SkillEffectTargetSelector();
		public static SkillEffectTargetSelector Instance { get { return _skillTargetSelector; } }
		/// <summary>
		/// Every delegate takes (camp to search, attacker, original target, effect config) and
		/// returns a new list. Dictionary.Add throws on a repeated key, so each effect target type
		/// may be registered only once.
		/// </summary>
		public Dictionary<EffectTargetType, Func<BattleCommon.ePlayerCamp, Character, Character, skillEffect, List<Character>>> _typeDic;

		private  SkillEffectTargetSelector()
		{
			_typeDic = new Dictionary<EffectTargetType, Func<BattleCommon.ePlayerCamp, Character, Character, skillEffect, List<Character>>>();
			_typeDic.Add(EffectTargetType.ALL, (targetCamp, attacker, target, cfg) =>
			{
				return TargetSelectorUtil.GetAllUnitsTarget(targetCamp, attacker, target, cfg.EffectTargetNumber);
			});
			_typeDic.Add(EffectTargetType.X_AXISNEAR, (targetCamp, attacker, target, cfg) =>
			{
				List<Character> targetList =  TargetSelectorUtil.GetXAxisNearTarget(targetCamp, attacker, target, cfg.EffectTargetNumber);
				// When the config's Type is 1 the attacker is dropped from its own selection.
				// Remove deletes only the first occurrence.
				if (cfg.Type == 1 && targetList.Contains(attacker))
				{
					targetList.Remove(attacker);
				}
				return targetList;

			});
			// The selectors registered as methods below do more than one call; those that create a
			// position NPC all follow the same create, place and register steps.
			_typeDic.Add(EffectTargetType.FORWARD, GetForwardTarget);
			_typeDic.Add(EffectTargetType.MIN_HP_PERCENT, (targetCamp, attacker, target, cfg) =>
			{
				return TargetSelectorUtil.GetMinHpPercentTarget(targetCamp, attacker, target, cfg.EffectTargetNumber);
			});
			_typeDic.Add(EffectTargetType.MAX_HP, (targetCamp, attacker, target, cfg) =>
			{
				return TargetSelectorUtil.GetMaxHpTarget(targetCamp, attacker, target, cfg.EffectTargetNumber);
			});
			_typeDic.Add(EffectTargetType.FAR_DISTANCE, (targetCamp, attacker, target, cfg) =>
			{
				return TargetSelectorUtil.GetFarDistanceTarget(targetCamp, attacker, target, cfg.EffectTargetNumber);
			});
			_typeDic.Add(EffectTargetType.MAX_ATTACK, (targetCamp, attacker, target, cfg) =>
			{
				return TargetSelectorUtil.GetMaxAttackTarget(targetCamp, attacker, target, cfg.EffectTargetNumber);
			});
			// This selector makes no random choice itself; it returns every non-null, non-hidden
			// unit of the camp.
			_typeDic.Add(EffectTargetType.RANDOM_COMBO, GetRandomTarget);
			_typeDic.Add(EffectTargetType.FIX_DISTANCE, GetFixDistanceTarget);
			_typeDic.Add(EffectTargetType.FIX_TARGET_DISTANCE, GetFixTargetDistanceTarget);
			_typeDic.Add(EffectTargetType.REAL_DISTANCE, (targetCamp, attacker, target, cfg) =>
			{
				List<Character> list = TargetSelectorUtil.GetRealNearDistanceTarget(targetCamp, attacker, target, cfg.EffectTargetNumber);
				if (cfg.Type == 1 && list.Contains(attacker))
				{
					list.Remove(attacker);
				}
				return list;
			});
			_typeDic.Add(EffectTargetType.Center, GetCenterTarget);
			_typeDic.Add(EffectTargetType.MAX_PHYSICS_ATTACK, (targetCamp, attacker, target, cfg) =>
			{
				return TargetSelectorUtil.GetMaxPhysicsAttackTarget(targetCamp, attacker, target, cfg.EffectTargetNumber);
			});
			_typeDic.Add(EffectTargetType.MAX_SPIRIT_ATTACK, (targetCamp, attacker, target, cfg) =>
			{
				return TargetSelectorUtil.GetMaxSpiritAttackTarget(targetCamp, attacker, target, cfg.EffectTargetNumber);
			});
			_typeDic.Add(EffectTargetType.MAX_DEFENSE, (targetCamp, attacker, target, cfg) =>
			{
				return TargetSelectorUtil.GetMaxDefenseTarget(targetCamp, attacker, target, cfg.EffectTargetNumber);
			});
			_typeDic.Add(EffectTargetType.MAX_PHYSICE_DEFENSE, (targetCamp, attacker, target, cfg) =>
			{
				return TargetSelectorUtil.GetMaxPhysiqueDefenseTarget(targetCamp, attacker, target, cfg.EffectTargetNumber);
			});
			_typeDic.Add(EffectTargetType.MAX_SPIRIT_DEFENSE, (targetCamp, attacker, target, cfg) =>
			{
				return TargetSelectorUtil.GetMaxSpiritDefenseTarget(targetCamp, attacker, target, cfg.EffectTargetNumber);
			});
			


		}

		/// <summary>
		/// 查找技能效果目标队列
		/// </summary>
		public List<Character> FindSkillTargetList(Character attacker, skillEffect skillEffectCfg, Character target)
		{
			TargetType tType = (TargetType)skillEffectCfg.TargetType;
			// Rival targets use the target's camp and any other target type uses the attacker's
			// camp. The target is only read in the Rival case.
			BattleCommon.ePlayerCamp targetCamp = (tType == TargetType.Rival ? target.m_playerCamp : attacker.m_playerCamp);
			// A puzzled attacker has its camp reversed: RIGHT becomes LEFT, and any other value
			// becomes RIGHT. For example, a Rival effect on a RIGHT target then hits LEFT units.
			if (attacker.statusControl.IsPuzzle())
			{
				//目标类型--谜题
				if (targetCamp == BattleCommon.ePlayerCamp.RIGHT)
				{
					targetCamp = BattleCommon.ePlayerCamp.LEFT;
				}
				else
				{
					targetCamp = BattleCommon.ePlayerCamp.RIGHT;
				}
			}
			EffectTargetType effectTargetType = (EffectTargetType)skillEffectCfg.EffectTargetType;
			List<Character> result = new List<Character>();
			// An unregistered type logs an error and yields an empty list instead of throwing.
			if(_typeDic.ContainsKey(effectTargetType))
			{
				List<Character> list = _typeDic[effectTargetType](targetCamp, attacker, target, skillEffectCfg);
				// The selector's list is sorted in place, so callers get targets ordered left to
				// right.
				list.Sort(new Comparison<Character>(XAxisSort));
				return list;
			}

			Debug.LogError(string.Format("[没有该目标类型，目标类型：{0}]", effectTargetType));
			return result;

		}

        /// <summary>
        /// Returns 1 when a lies further along +x and -1 otherwise, giving ascending x order.
        /// </summary>
        private int XAxisSort(Character a, Character b)
        {
            if (a.transform.position.x > b.transform.position.x)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }

        #region 具体目标选择方式
        /// <summary>
		/// 获取前方npc targetlist[0]
		/// </summary>
		private List<Character> GetForwardTarget(BattleCommon.ePlayerCamp targetCamp, Character attacker, Character target, skillEffect cfg)
		{
			List<Character> result = new List<Character>();
			if (cfg == null || attacker == null || target == null)
			{
				return result;
			}
			float distance = cfg.Distance;
			Vector3 attackerForward = attacker.transform.forward;
			// The offset follows the way the attacker faces on x. For example, Distance 3 while
			// facing -x places the NPC at -3.
			if (attackerForward.x < 0)
			{
				distance *= -1;
			}
			// The fake target lives at least cfg.TotalTime, so an area or projectile effect has a
			// point to aim at.
			NpcCharacter npc = NpcCreator.Instance.CreateInvisible(attacker, targetCamp, distance);
			if (npc == null)
			{
				return result;
			}
			npc.name = string.Format("Npc_Foward_{0}", target.name);
			npc.minAliveTime = (float)cfg.TotalTime;
			Vector3 pos = npc.transform.position;
			// Only z is replaced, using the z from BattlePositionHelper.GetPosition(0, 6); x and y
			// from creation are kept.
			npc.transform.position = new Vector3(pos.x, pos.y, BattlePositionHelper.GetPosition(0.0f, 6.0f).z);
			InvisibleNpcHolder.Instance.AddNpc(npc);
			// At this point the NPC is already created and registered, but without a target
			// control the attacker cannot turn, so an empty list is returned.
			if (attacker.targetControl == null)
			{
				return result;
			}
			// Turns the attacker toward the point the effect will be aimed at.
			attacker.targetControl.FaceTarget(npc.transform.position);
			result.Add(npc);
			return result;
		}

		private List<Character> GetRandomTarget(BattleCommon.ePlayerCamp targetCamp, Character attacker, Character target, skillEffect cfg)
		{
            return PlayerMgr.Instance.GetUnitListByCamp(targetCamp, true, (unit) =>
              {
                  if (unit == null)
                  {
                      return false;
                  }
                  if (unit.IsHide)
                  {
                      return false;
                  }
                  return true;
              });
		}

		private List<Character> GetFixDistanceTarget(BattleCommon.ePlayerCamp targetCamp, Character attacker, Character target, skillEffect cfg)
		{
            List<Character> result = new List<Character>();
            // Anchored on the battle centre reported by the camera manager rather than on any
            // unit.
            Vector3 center = CameraMgr.Instance.GetBattleCenter();
            // The sign depends on the camp: LEFT adds Distance, and any other camp subtracts it.
            // For example, Distance 2 for RIGHT gives -2.
            float distance = targetCamp == BattleCommon.ePlayerCamp.LEFT ? (float)cfg.Distance : -(float)cfg.Distance;
            NpcCharacter npc = NpcCreator.Instance.CreateFixInvisible(center, targetCamp, distance);
            if (npc == null)
            {
                return result;
            }
            npc.minAliveTime = (float)cfg.TotalTime;
            var pos = npc.transform.position;
            npc.transform.position = new Vector3(pos.x, pos.y, BattlePositionHelper.GetPosition(0.0f, 6.0f).z);
            InvisibleNpcHolder.Instance.AddNpc(npc);
            result.Add(npc);
            return result;
        }

		private List<Character> GetFixTargetDistanceTarget(BattleCommon.ePlayerCamp targetCamp, Character attacker, Character target, skillEffect cfg)
		{
            List<Character> result = new List<Character>();
            // Same placement as GetFixDistanceTarget but anchored on the target's position. The
            // target is used without a null check.
            Vector3 center = target.transform.position;
            float distance = targetCamp == BattleCommon.ePlayerCamp.LEFT ? (float)cfg.Distance : -(float)cfg.Distance;
            NpcCharacter npc = NpcCreator.Instance.CreateFixInvisible(center, targetCamp, distance);
            if (npc == null)
            {
                return result;
            }
            npc.name = string.Format("Npc_Fix_Distance_{0}", target.name);
            npc.minAliveTime = (float)cfg.TotalTime;
            var pos = npc.transform.position;
            npc.transform.position = new Vector3(pos.x, pos.y, BattlePositionHelper.GetPosition(0.0f, 6.0f).z);
            InvisibleNpcHolder.Instance.AddNpc(npc);
            result.Add(npc);
            return result;
        }

		

		private List<Character> GetCenterTarget(BattleCommon.ePlayerCamp targetCamp, Character attacker, Character target, skillEffect cfg)
		{
			List<Character> result = new List<Character>();
			List<Character> list = PlayerMgr.Instance.GetUnitListByCamp(targetCamp, true, (unit) =>
			  {
				  if (unit == null)
				  {
					  return false;
				  }
				  if (unit.IsHide)
				  {
					  return false;
				  }
				  return true;
			  });
			// Finds the x-axis centre of the camp's visible units. The NPC is placed there with
			// zero offset, and unlike the other position NPCs its z is not overwritten.
			Vector3 center = BattlePositionHelper.GetMutilPointXAxisCenter(list);
			NpcCharacter npc = NpcCreator.Instance.CreateFixInvisible(center, targetCamp, 0f);
		    if (npc == null)
		    {
		        return result;
		    }
		    npc.name = "NPC_Center";
		    npc.minAliveTime = cfg.TotalTime;
		    InvisibleNpcHolder.Instance.AddNpc(npc);
			result.Add(npc);
			return result;

		}

		#endregion

		#region 随机
		/// <summary>
		/// Each of comboCount draws picks a pool index uniformly. A drawn value equal to Count
		/// fails the bounds check and adds nothing. An entry leaves the pool once its wrapper's
		/// AddCount result reaches limit. After the pool empties, the remaining draws add nothing,
		/// so the result can be shorter than comboCount.
		/// </summary>
		public List<Character> GetComboRandomTargetList(List<Character> targetList, int comboCount, int limit)
		{
			// Wrappers keep a per-target pick counter without changing the caller's list.
			List<CounterWraper<Character>> testList = new List<CounterWraper<Character>>();
			for (int i = 0; i < targetList.Count; i++)
			{
				testList.Add(new CounterWraper<Character>(targetList[i]));
			}
			List<Character> result = new List<Character>();
			for (int j = 0; j < comboCount; j++)
			{
				int ran = (int)BattleUtil.Random(0f, (float)testList.Count);
				if (testList.Count > ran)
				{
					CounterWraper<Character> wra = testList[ran];
					result.Add(wra.GetTarget());
					if (wra.AddCount() >= limit)
					{
						testList.Remove(wra);
					}
				}
			}
			return result;
		}
		#endregion

	}
}
