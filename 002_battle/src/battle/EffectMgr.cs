/*
 * Per-character container that ticks, pauses and tears down effects. OnUpdate polls the owner's
 * Paused status each frame, pauses or resumes all effects only when that status changes, and skips
 * ticks while paused. Loop effects are held in two places. The main list ticks them and destroys
 * them with the rest, and m_loopEffectList lets LoopEnd destroy just them.
 */
using System.Collections.Generic;
using CONFIG_battle;

namespace battle
{
	public class EffectMgr
	{
		private List<BaseEffect> effectList = new List<BaseEffect>();
		public Character m_owner;
		private List<BaseEffect> m_loopEffectList;

		private bool m_paused = false;

		public EffectMgr(Character ownerP)
		{
			m_owner = ownerP;
		}

		public void OnUpdate()
		{
			bool isPausedChange = CharacterStatusPool.Instance.GetStatus(m_owner, CharacterStatus.Paused);
			if (isPausedChange && !m_paused)
			{
				m_paused = true;
				pause();
			}
			else if (!isPausedChange && m_paused)
			{
				m_paused = false;
				resume();
			}

			if(!m_paused)
			{
				for(int i = 0; i < effectList.Count; i++)
				{
					effectList[i].OnUpdate();
				}
			}
		}

		public void Destroy()
		{
			for(int i = 0; i < effectList.Count; i++)
			{
				effectList[i].Destroy();
			}
			effectList.Clear();
		}

		public bool IsAllFinish()
		{
			for(int i = 0; i < effectList.Count; i++)
			{
				if(!effectList[i].IsFinish())
				{
					return false;
				}
			}
			// An empty manager counts as finished.
			return true;
		}

		public void DestroyEffectBySkill(skillEffect skillEffectCfg)
		{

			for (int i = 0; i < effectList.Count; i++)
			{
				// Effects whose wrapper list is null are skipped. Matching wrappers are destroyed
				// in place and stay in their lists.
				if (effectList[i].m_effectObjectList == null)
					continue;

				for (int j = 0; j < effectList[i].m_effectObjectList.Count; j++)
				{
					EffectObjectWraper effectObject = effectList[i].m_effectObjectList[j];
					if(effectObject.isEqualSkill(skillEffectCfg))
					{
						effectObject.Destroy();
					}
				}
			}
		}

		private void pause()
		{
			for (int i = 0; i < effectList.Count; i++)
			{
				effectList[i].Pause();
			}
		}

		private void resume()
		{
			for (int i = 0; i < effectList.Count; i++)
			{
				effectList[i].Resume();
			}
		}

		public void AddEffect(BaseEffect effectAnimator)
		{
			effectList.Add(effectAnimator);
		}

		public bool LoopNotSet()
		{
			// True until SetLoopEffect runs, and true again after LoopEnd.
			return m_loopEffectList == null;
		}

		public void SetLoopEffect(List<BaseEffect> loopEffectList)
		{
			m_loopEffectList = loopEffectList;
			effectList.AddRange(loopEffectList);
		}

		public void LoopEnd()
		{
			if(m_loopEffectList != null)
			{
				for(int i = 0; i < m_loopEffectList.Count; i++)
				{
					m_loopEffectList[i].Destroy();
				}
				m_loopEffectList.Clear();
				m_loopEffectList = null;
			}
		}

		public List<BaseEffect> GetEffectList()
		{
			return effectList;
		}
	}
}
