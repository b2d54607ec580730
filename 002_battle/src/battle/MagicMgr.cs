/*
 * Singleton that runs per-character battle magic. DoMagic builds a SummonMagic or AssitMagic from
 * the magic config, starts it and caches it by owner, and an update executor ticks every cached
 * magic while any is active. Magics schedule delayed callbacks through AddEvent and SetupFinish,
 * and the Action returned for each is combined per owner and invoked when that owner's magic is
 * forced to finish or on Clean. Init must run first to hook the executor into StageEffectMgr. A
 * member-dead event dismisses a Player-type unit's magic.
 */
using System;
using System.Collections.Generic;

namespace battle
{
	public class MagicMgr
	{
		private UpdateExecuter m_UpdateExecuter;
		/// <summary>
		/// Active magic keyed by its casting owner; IsInMagic is true whenever this is non-empty.
		/// </summary>
		private Dictionary<Character, IMagic> m_MagicCache;
		/// <summary>
		/// Per owner, a multicast combining the Actions returned by AsynUITask.Run for that owner's
		/// scheduled events.
		/// </summary>
		private Dictionary<Character, Action> m_ActionCache;
		/// <summary>
		/// Per-unit callbacks passed through DoOnceNull when that unit's release is cancelled.
		/// </summary>
		private Dictionary<Character, Action> m_cancleReleaseCache;
		private static MagicMgr instance = new MagicMgr();

		public bool IsInMagic
		{
			get { return m_MagicCache.Count > 0; }
		}

		public static MagicMgr Instance
		{
			get { return instance; }
		}

		public MagicMgr()
		{
			// Its callback is OnUpdate; it only joins the stage update loop in Init.
			m_UpdateExecuter = new UpdateExecuter(OnUpdate, -1);
			m_MagicCache = new Dictionary<Character, IMagic>();
			m_ActionCache = new Dictionary<Character, Action>();
			m_cancleReleaseCache = new Dictionary<Character, Action>();

			// Registered with NotCancelRegister in the constructor, so the hook lasts as long as
			// the singleton; arg2 is expected to be the dead Character.
			BattleEventRegisterControl.NotCancelRegister(BattleEvent.MEMBER_DEAD.ToString(), (arg1, arg2) =>
			{
				var member = arg2 as Character;
				if (member == null)
					return;
				if (member.m_playerType == BattleCommon.ePlayerType.Player)
					DismissMagic(member);
			});
		}

		public void Init()
		{
			StageEffectMgr.Instance.AddUpdateExecutor(m_UpdateExecuter);
			// Starts paused; DoMagic resumes it when a magic starts, so nothing ticks with an
			// empty cache.
			m_UpdateExecuter.Pause();
			m_MagicCache.Clear();
			// m_ActionCache is not cleared here; Clean and ForceFinishMagic are what empty it.
			m_cancleReleaseCache.Clear();
		}

		public void Clean()
		{
			// Pending release callbacks are flushed even when no magic is active; with no magic,
			// m_ActionCache is left untouched.
			cancleAllMagicRelease();
			if (IsInMagic == false)
				return;
			// Every magic exits before the cache is cleared, then each owner's combined Action is
			// invoked.
			foreach (var magic in m_MagicCache.Values)
			{
				magic.Exit();
			}
			m_MagicCache.Clear();
			m_UpdateExecuter.Pause();
			foreach (var action in m_ActionCache.Values)
			{
				action.Invoke();
			}
			m_ActionCache.Clear();
		}

		public void ReleaseMagic(Character owner)
		{
			BehaviourCommandControl.ExecuteMagicSkillCommand(owner);
			cancleOneMagicRelease(owner);
		}

		private void cancleOneMagicRelease(Character unit)
		{
			if (m_cancleReleaseCache.Count <= 0)
				return;
			if (m_cancleReleaseCache.ContainsKey(unit))
			{
				m_cancleReleaseCache[unit] = m_cancleReleaseCache[unit].DoOnceNull();
				m_cancleReleaseCache.Remove(unit);
			}
		}

		private void cancleAllMagicRelease()
		{
			if (m_cancleReleaseCache.Count <= 0)
				return;
			// The values are copied first so the dictionary is not read while callbacks run; they
			// run from the last copied to the first.
			var releaseCallBacks = m_cancleReleaseCache.Values.ToList();
			for (int i = releaseCallBacks.Count - 1; i >= 0; i--)
			{
				releaseCallBacks[i].DoOnceNull();
			}
			releaseCallBacks.Clear();
			m_cancleReleaseCache.Clear();
		}

		public void DoMagic(Character owner, Character target, SkillCfgWraper skillCfgWraper)
		{
			IMagic magic = null;
			// The magic config is looked up by the effect config Id as a string; a missing config
			// does nothing.
			var magicId = skillCfgWraper.GetEffectCfg().Id;
			var config = MagicConfigMgr.Instance.GetById(magicId.ToString());
			if (config != null)
			{
				// A magicType that matches neither Summon nor Assit leaves magic null, so nothing
				// starts or is cached.
				var type = (eMagicType)Enum.ToObject(typeof(eMagicType), config.magicType);
				switch (type)
				{
					case eMagicType.Summon:
						magic = new SummonMagic();
						break;
					case eMagicType.Assit:
						magic = new AssitMagic();
						break;
				}
				if (magic != null)
				{
					// Execute runs before the magic is cached; SummonMagic.Execute schedules its
					// events here through AddEvent under the same owner.
					magic.Execute(owner, target, skillCfgWraper, config);
					m_UpdateExecuter.Resume();
					// Indexer assignment replaces any earlier entry for the same owner.
					m_MagicCache[owner] = magic;
				}
			}
		}

		public void AddEvent(Character unit, float delay, Action callback, Func<bool> flagEvent = null)
		{
			// Seeds a null entry so += can combine; adding a delegate to null yields just that
			// delegate.
			if (!m_ActionCache.ContainsKey(unit))
				m_ActionCache[unit] = null;
			m_ActionCache[unit] += MultiTasks.AsynUITask.Run(delay,
				() =>
				{
					// When given, flagEvent is checked at fire time, and a false result skips the
					// callback.
					if (flagEvent != null && flagEvent() == false)
						return;
					callback();
				});
		}

		public void SetupFinish(float delay, Character unit)
		{
			if (!m_ActionCache.ContainsKey(unit))
				m_ActionCache[unit] = null;
			// After delay, ForceFinishMagic exits and removes this owner's magic and invokes its
			// combined Action.
			m_ActionCache[unit] += MultiTasks.AsynUITask.Run(delay, () => { ForceFinishMagic(unit); });
		}

		public void OnUpdate()
		{
			foreach (var magic in m_MagicCache.Values)
			{
				// Every active magic receives the same system delta time.
				magic.OnUpdate(TimeHelper.GetSystemDeltaTime());
			}
		}

		public void Pause()
		{
			m_UpdateExecuter.Pause();
		}

		public void Resume()
		{
			m_UpdateExecuter.Resume();
		}

		public void DismissMagic(Character unit)
		{
			// Uses Character's bool conversion to return early on a missing unit.
			if (!unit)
				return;

			cancleOneMagicRelease(unit);

			if (IsInMagic == false)
				return;
			if (m_MagicCache.ContainsKey(unit))
				m_MagicCache[unit].Dismiss();
		}

		public void DismissAllMagic()
		{
			cancleAllMagicRelease();
			if (IsInMagic == false)
				return;
			foreach (var magic in m_MagicCache.Values)
			{
				magic.Dismiss();
			}
		}

		private void ForceFinishMagic(Character unit)
		{
			cancleOneMagicRelease(unit);
			if (IsInMagic == false)
				return;
			if (m_MagicCache.ContainsKey(unit))
			{
				// Exit runs first, then the owner's combined Action is invoked and removed.
				m_MagicCache[unit].Exit();
				m_MagicCache.Remove(unit);
				m_ActionCache[unit]();
				m_ActionCache.Remove(unit);
			}
			// Pauses the executor once the last magic is gone.
			if (IsInMagic == false)
				m_UpdateExecuter.Pause();
		}

		public bool IsMagicDoing(Character unit)
		{
			return m_MagicCache.ContainsKey(unit);
		}
	}
}
