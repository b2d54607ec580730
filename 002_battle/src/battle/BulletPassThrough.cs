/*
 * Handles collision for a piercing bullet. Every trigger contact with a character in the stored
 * target list rolls the round table and runs the handler for the effect's hit type. There is no
 * one-shot flag, so each separate contact with a listed character applies the hit again. Init must
 * run before any contact, because every path reads the stored attacker, list and skill data.
 */
using System;
using System.Collections.Generic;
using battle;
using UnityEngine;

namespace battle
{
	//因为必须穿透，所以不能用Collent，只能自己控制碰撞
	public class BulletPassThrough : MonoBehaviour
	{
		private Character m_attacker;     //在player挂载的时候，设置这些属性
		public List<Character> m_targetList;
		private SkillCfgWraper m_skillCfgWraper;
		private static Dictionary<SkillEffectEnum.eBulletType, IBulletEvent> m_bulletEventMap;

		public void Init(Character attackerP, SkillCfgWraper SkillCfgWraperP, List<Character> targetListP)
		{
			m_attacker = attackerP;
			m_targetList = targetListP;
			m_skillCfgWraper = SkillCfgWraperP;
		}

		void OnTriggerEnter(Collider collision)
		{
			GameObject collisionObject;
			// The parent object is used when there is one, in the same way as Bullet, because
			// characters carry child colliders.
			if (collision.transform.parent != null)
			{
				collisionObject = collision.transform.parent.gameObject;
			}
			else
			{
				collisionObject = collision.gameObject;
			}
			Character target = getTarget(collisionObject);
			if (null != target)
			{
				var effectCfg = m_skillCfgWraper.GetEffectCfg();
				//造成伤害等
				SkillEffectEnum.eBulletType bulletType = (SkillEffectEnum.eBulletType)Enum.ToObject(typeof(SkillEffectEnum.eBulletType), effectCfg.HitType);
				// The round-table roll runs on every contact, before the handler's DoEvent.
				BattleCalculator.CalculateRoundTableProbability(bulletType, m_attacker.fightForceControl.Data, target.fightForceControl.Data);
				getEventHandler(bulletType).DoEvent(m_attacker, target, m_skillCfgWraper);
			}
		}

		Character getTarget(GameObject collisionObject)
		{
			Character result = null;
			// Destroyed entries are skipped; if the same object appears more than once, the last
			// match wins.
			for (int i = 0; i < m_targetList.Count; i++)
			{
				Character c = m_targetList[i];
				if (!c)
				{
					continue;
				}
				if (c.gameObject.Equals(collisionObject))
				{
					result = c;
				}
			}
			return result;
		}

		IBulletEvent getEventHandler(SkillEffectEnum.eBulletType bulletType)
		{
			// The map is static, built on first use and shared by all instances. Only ATTACK and
			// ASSIST are registered, so the indexer throws KeyNotFoundException for any other hit
			// type.
			if (null == m_bulletEventMap)
			{
				m_bulletEventMap = new Dictionary<SkillEffectEnum.eBulletType, IBulletEvent>();
				m_bulletEventMap.Add(SkillEffectEnum.eBulletType.ATTACK, BulletEventAttack.Instance);
				m_bulletEventMap.Add(SkillEffectEnum.eBulletType.ASSIST, BulletEventAssit.Instance);
			}
			return m_bulletEventMap[bulletType];
		}
	}
}
