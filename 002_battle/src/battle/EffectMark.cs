/*
 * Delayed marker effect. Nothing loads until the accumulated frame time passes EffectBeginDelay.
 * Then each EffectBegin name is loaded once, bound to the attacker, and moved onto the HighLight
 * layer. After the start, OnUpdate ticks the wrappers, which expire after EffectBeginDuration.
 */
using UnityEngine;
using CONFIG_battle;
using GameFramework;

namespace battle
{
	public class EffectMark : BaseEffect
	{
		private skillEffect m_skillCfg;

		public EffectMark(Character ownerP, Character attackerP, Character targetP, skillEffect skillCfgP)
		{
			m_owner = ownerP;
			m_attacker = attackerP;
			m_skillCfg = skillCfgP;
			m_target = targetP;
			// The delay is read once here, and OnUpdate compares the accumulated time against it.
			m_delayTime = skillCfgP.EffectBeginDelay;
		}

		public override void OnUpdate()
		{
			m_timeCount += TimeHelper.GetSystemDeltaTime();
			// With a delay of 0, the first update with a positive delta starts the effect.
			// m_isStarted makes playEffect run at most once.
			if(!m_isStarted && m_timeCount > m_delayTime)
			{
				m_isStarted = true;
				if (!string.IsNullOrEmpty(m_skillCfg.EffectBeginName))
				{
					playEffect();
                }
            }

			if(m_isStarted)
			{
				for (int i = 0; i < m_effectObjectList.Count; i++)
				{
					m_effectObjectList[i].OnUpdate();
				}
			}
		}

		private void playEffect()
		{
			string[] beginEffectArray = m_skillCfg.EffectBeginName.Split(',');
			string[] bindPointArray = m_skillCfg.EffectBeginBindPoint.Split(',');
			float duration = m_skillCfg.EffectBeginDuration;

			for (int i = 0; i < beginEffectArray.Length; i++)
			{
				string beginEffect = beginEffectArray[i];
				string bindPoint = i >= bindPointArray.Length ? null : bindPointArray[i];

				playSingleEffect(m_attacker, m_target, beginEffect, duration, bindPoint);
			}
		}

        private void playSingleEffect(Character attacker, Character target, string beginHandEffect, float duration, string Bindpoint)
        {
            GameObject beginObject = EffectPrefabLoader.Load(attacker, m_skillCfg.Id, beginHandEffect);
            if (beginObject != null)
            {
                EffectObjectWraper beginObjectWraper = new EffectObjectWraper(m_owner, attacker, beginObject, duration,m_skillCfg);
                beginObject.name = beginHandEffect;
                beginObject.SetActiveRecursively(true);

                //多个effect同时播放逻辑
                m_effectObjectList.Add(beginObjectWraper);
                
                EffectPrefabLoader.InitBindInfo(attacker, attacker, beginObject, Bindpoint);
                
                // 改变层，实现描边
                beginObject.layer = LayerMask.NameToLayer("HighLight");
                // The hierarchy was just activated recursively, so the default active-only search
                // reaches every child. The root's own Transform is included too.
                foreach (var trans in beginObject.gameObject.GetComponentsInChildren<Transform>())
                {
                    trans.gameObject.layer = LayerMask.NameToLayer("HighLight");
                }
            }

        }
    }                        
}
