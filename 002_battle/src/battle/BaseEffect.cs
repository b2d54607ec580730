/*
 * Holds the shared state for skill visual effects: each effect keeps its attacker, owner, targets
 * and the list of effect objects it spawned, and each subclass drives its own timing in OnUpdate.
 * Pause, Resume and Destroy set the shared state and pass the same call on to every wrapped effect
 * object. Sounds started through PlayeEffectSound poll that state to decide whether they keep
 * playing. IsFinish reports completion once every effect object is idle.
 */
using System.Collections.Generic;
using battle;
using GameFramework;
using UnityEngine;

namespace battle
{
	/// <summary>
	/// 每一个特效类的基类，保存每个特效需要的数据
	/// </summary>
	public abstract class BaseEffect
	{
		protected List<Character> m_TargetList; //Effect的目标
		protected Character m_attacker; //Effect的攻击者
		protected Character m_owner; //Effect的拥有者
		protected Character m_target; //Effect的目标
		protected SkillCfgWraper m_wraper;
		protected float m_timeAtFirstTime;
		protected bool m_isStarted = false;
		protected float m_delayTime;
		protected float m_timeCount;
		public List<EffectObjectWraper> m_effectObjectList = new List<EffectObjectWraper>();

		protected EffectState m_State;

		public EffectState EffectState
		{
			get { return this.m_State; }
		}

		public abstract void OnUpdate();

		public void Pause()
		{
			m_State = EffectState.PAUSE;
			for (int i = 0; i < m_effectObjectList.Count; i++)
			{
				m_effectObjectList[i].Pause();
			}
		}

		public void Resume()
		{
			m_State = EffectState.RUNNING;
			for (int i = 0; i < m_effectObjectList.Count; i++)
			{
				m_effectObjectList[i].Resume();
			}
		}

		public void Destroy()
		{
			m_State = EffectState.DESTROY;

			for (int i = 0; i < m_effectObjectList.Count; i++)
			{
				m_effectObjectList[i].Destroy();
			}
			m_effectObjectList.Clear();
		}

		protected void PlayeEffectSound(string path)
		{
			if (SoundManager.Instance != null && !string.IsNullOrEmpty(path))
			{
				SoundManager.Instance.PlayProtoSound(path, IsPlaySound);
			}
		}

		private int IsPlaySound()
		{
			// The sound callback returns -1 once the effect is destroyed, 1 while it is running,
			// and 0 in any other state, such as PAUSE.
			if (this.m_State == EffectState.DESTROY)
			{
				return -1;
			}
			else if (this.m_State == EffectState.RUNNING)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}
		
		public bool IsFinish()
		{
			// An empty list counts as finished, so an effect that spawned no objects reports
			// finished at once.
			bool isfinish = true;
			for (int i = 0; i < m_effectObjectList.Count; i++)
			{
				if (!m_effectObjectList[i].m_IsIdle)
				{
					isfinish = false;
					break;
				}
			}

			return isfinish;
		}

		protected bool CanPlayEffect(Character attacker, Character target)
		{
			// Relies on Unity's bool conversion, so a destroyed Character fails this check just as
			// a null one does.
			if (!attacker || attacker.IsDie())
			{
				return false;
			}
			if (!target || target.IsDie())
			{
				return false;
			}
			return true;
		}
	}
}
