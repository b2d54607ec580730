/*
 * Plays a skill's begin effects on the attacker during the wind-up. The constructor derives the
 * start delay from the config and the skill speed. OnUpdate adds up delta time, spawns the
 * configured prefabs once the delay has passed, and updates every spawned wrapper on each frame
 * after that. Spawned objects are bound to attacker bind points and given the targets when they
 * carry a movement script. They are kept in m_effectObjectList so the base class can pause,
 * resume, destroy and check them.
 */
using System.Collections.Generic;
using battle;
using UnityEngine;

namespace battle
{
	//角色开始特效Effect类, 会在技能前摇播放的动画
	public class EffectBegin : BaseEffect
	{
		private CONFIG_battle.skillEffect m_skillCfg;

		public EffectBegin(
			Character ownerP,
			Character attackerP,
			List<Character> effectTargetList,
			SkillCfgWraper wraper)
		{
			m_owner = ownerP;
			m_attacker = attackerP;
			m_wraper = wraper;
			m_skillCfg = wraper.GetEffectCfg();

			// The delay shrinks as the skill speed grows; 0.6 s at speed 2 becomes 0.3 s.
			m_delayTime = m_skillCfg.EffectBeginDelay / wraper.Speed;           //保存特效类的数据
			m_timeAtFirstTime = Time.realtimeSinceStartup;
			m_TargetList = effectTargetList;
		}

		public override void OnUpdate()
		{
			m_timeCount += TimeHelper.GetSystemDeltaTime();
			// The comparison is strictly greater, so even a zero delay waits for the first
			// positive delta time.
			if (!m_isStarted && m_timeCount > m_delayTime)  //条件判断,特效开始前判断延迟时间过后，进行播放
			{
				m_isStarted = true;                                       //标记已经播放过
				playEffect();
			}

			if (m_isStarted)                     //开始后就一直执行效果
			{
				for (int i = 0; i < m_effectObjectList.Count; i++)
				{
					m_effectObjectList[i].OnUpdate();
				}
			}
		}

		void playEffect()
		{
			if (!string.IsNullOrEmpty(m_skillCfg.EffectBeginName))         //如果effect名称不为空
			{
				// Names and bind points are comma-separated lists paired by index, and a name with
				// no matching bind point gets null. For example, "a,b" with "hand" plays a at hand
				// and b with a null bind point.
				string[] nameArray = m_skillCfg.EffectBeginName.Split(',');
				string[] BindPointArray = m_skillCfg.EffectBeginBindPoint.Split(',');
				float duration = m_skillCfg.EffectBeginDuration;
				for (int i = 0; i < nameArray.Length; ++i)
				{
					string beginHandEffect = nameArray[i];
					string Bindpoint = i >= BindPointArray.Length ? null : BindPointArray[i];
					playSingleEffect(m_attacker, beginHandEffect, duration, Bindpoint);
				}

			}

			// The begin sound plays even when no effect names are configured, and it follows this
			// effect's state through the base-class callback.
			PlayeEffectSound(m_skillCfg.BeginEffectSound);
		}

		void playSingleEffect(Character attacker, string beginHandEffect, float duration, string Bindpoint)
		{
			var skillEffect = EffectPrefabLoader.Load(attacker, m_skillCfg.Id, beginHandEffect);                         //加载Effect预制体
			// Only a prefab that loaded, for an attacker that is present, is wrapped and tracked;
			// the wrapper also receives the skill speed.
			if (null != skillEffect && null != attacker)
			{
				var wraper = new EffectObjectWraper(m_owner, attacker, skillEffect, duration,m_skillCfg,m_wraper.Speed);
				m_effectObjectList.Add(wraper); //保存一份，每次update时更新
				skillEffect.name = beginHandEffect;                 //设置名称
				setTargetIfNeed(skillEffect);                        //设置目标
				EffectPrefabLoader.InitBindInfo(attacker, attacker, skillEffect, Bindpoint);
				skillEffect.SetActiveRecursively(true);
				EffectHelper.SetExtraScriptAttribute(this, skillEffect);
			}
		}

		void setTargetIfNeed(GameObject effectObject)
		{
			//处理所有跟贴需要目标的effect脚本
			TargetMoveRush TargetMoveRushScript = effectObject.GetComponent<TargetMoveRush>();  //特效脚本
			// Single-target scripts get a target only when the list holds exactly one character.
			// TargetMoveFlashInto takes the whole list whenever it is not empty.
			if (null != TargetMoveRushScript && null != m_TargetList && m_TargetList.Count == 1)        //如果特效脚本不为空,且目标列表只有一个目标
				TargetMoveRushScript.SetTarget(m_TargetList[0], this);         //设置脚本目标对象

			TargetRushAllDirection TargetRushAllDirectionScript = effectObject.GetComponent<TargetRushAllDirection>();  //特效脚本
			if (null != TargetRushAllDirectionScript && null != m_TargetList && m_TargetList.Count == 1)
				TargetRushAllDirectionScript.SetTarget(m_TargetList[0], this);

			TargetMoveFlashInto TargetMoveFlashIntoScript = effectObject.GetComponent<TargetMoveFlashInto>();  //特效脚本
			if (null != TargetMoveFlashIntoScript && null != m_TargetList && m_TargetList.Count > 0)
				TargetMoveFlashIntoScript.SetTarget(m_TargetList, this);

			TargetMoveNearest TargetMoveNearestScript = effectObject.GetComponent<TargetMoveNearest>();  //特效脚本
			if (null != TargetMoveNearestScript && null != m_TargetList && m_TargetList.Count == 1)
				TargetMoveNearestScript.SetTarget(m_TargetList[0], this);
		}
	}
}
