/*
 * Wraps one pooled effect GameObject with a lifetime, a playback speed and pause control. The
 * constructor caches every ParticleSystem, Animator and BattleDelay under the object, inactive
 * ones included, applies the speed to them and starts counting. OnUpdate adds frame time while not
 * paused and returns the object to the pool once that time exceeds m_duration. Destroy restores
 * the original particle lifetimes before pooling, because a reused object would otherwise keep the
 * scaled value.
 */
using GameFramework;
using UnityEngine;
using CONFIG_battle;

namespace battle
{
	public class EffectObjectWraper
	{
		private float m_timeCount = 0;
		public GameObject m_effectObject;
		private ParticleSystem[] m_particleSystemList;
		private Animator[] m_animatorList;
		private BattleDelay[] m_delayList;
		private EffectFlyWings m_effectFlyWings;

		private float m_timeAtLastFrame;
		private float m_timeDelta;
		private Character m_attacker;
		private Character m_owner;
		private skillEffect m_SkillEffectCfg;

		/// <summary>
		/// Playback rate. A value of 2 halves particle lifetime and doubles animator and delay
		/// speed.
		/// </summary>
		private float m_speed = 1;
		private float[] m_startLifetimeList;

		private bool m_paused = false;
		public bool m_IsIdle = false;
        public float m_duration = 2;

        public EffectObjectWraper(Character ownerP, Character attacker, GameObject effectObjectP, float durationP, skillEffect skillEffectCfg, float speed = 1)
		{
			m_owner = ownerP;
			m_attacker = attacker;
			m_duration = durationP;
			m_effectObject = effectObjectP;
			m_SkillEffectCfg = skillEffectCfg;
			m_particleSystemList = effectObjectP.GetComponentsInChildren<ParticleSystem>(true);
			m_animatorList = effectObjectP.GetComponentsInChildren<Animator>(true);
			m_delayList = effectObjectP.GetComponentsInChildren<BattleDelay>(true);
			m_timeDelta = 0;
			m_timeCount = 0;
			m_timeAtLastFrame = Time.realtimeSinceStartup;
			m_speed = speed;

			// When the owner has the HightLight status, the effect object is moved to the
			// highlight layer as well.
			bool highLight = CharacterStatusPool.Instance.GetStatus(m_owner, CharacterStatus.HightLight);
			if(highLight)
			{
				SkillMaskStatusMgr.Instance.SetObjectToHighLightLayer(effectObjectP);
			}
            InitEffectSpeed();
        }

		public bool isEqualSkill(skillEffect skillEffectCfg)
		{
			return skillEffectCfg.Equals(m_SkillEffectCfg);
		}

		public void Destroy()
		{
			// A null object means Destroy already ran, so a second call does nothing.
			if (m_effectObject != null)
			{
				for (int i = 0; i < m_particleSystemList.Length; ++i)
				{
					if (m_particleSystemList[i] != null)
					{
						m_particleSystemList[i].startLifetime = m_startLifetimeList[i];
					}
				}
				Pools.DeleteFromBattlePool(m_effectObject);
				m_effectObject = null;
				m_effectFlyWings = null;
				m_IsIdle = true;
			}
		}

		public void OnUpdate()
		{
			if (m_effectObject == null || m_paused)
			{
				return;
			}

			float deltaTime = TimeHelper.GetSystemDeltaTime();
			if(m_effectFlyWings != null)
			{
				m_effectFlyWings.OnUpdate();
			}

			m_timeCount += deltaTime;

			// Only unpaused frames count, so paused time does not use up the lifetime. For
			// example, a duration of 2 at 60 fps ends after about 120 unpaused frames.
			if (m_timeCount > m_duration)
            {
                Destroy();
            }
		}

		public void AddWings(EffectFlyWings wings)
		{
			m_effectFlyWings = wings;
		}

		public void Pause()
		{
			m_paused = true;

			if(m_effectObject == null)
			{
				return;
			}

			for (int i = 0; i < m_particleSystemList.Length; ++i)
			{
				ParticleSystem system = m_particleSystemList[i];
				// Only systems that are alive and emitting are paused. Resume uses the same test
				// before Play, so finished or non-emitting systems are not restarted.
				if (system != null && system.IsAlive() && system.enableEmission)
				{
					system.Pause();
				}
			}

			for (int i = 0; i < m_animatorList.Length; ++i)
			{
				m_animatorList[i].speed = 0;
			}

			for (int i = 0; i < m_delayList.Length; ++i)
			{
				m_delayList[i].Pause();
			}
		}

		public void Resume()
		{
			m_paused = false;
			if (m_effectObject == null)
			{
				return;
			}

			for (int i = 0; i < m_particleSystemList.Length; ++i)
			{
				ParticleSystem system = m_particleSystemList[i];
				if (system != null && system.IsAlive() && system.enableEmission)
				{
					system.Play();
				}
			}
			for (int i = 0; i < m_animatorList.Length; ++i)
			{
				// Animators return to the configured speed, not to 1.
				m_animatorList[i].speed = m_speed;
			}

			for (int i = 0; i < m_delayList.Length; ++i)
			{
				m_delayList[i].Resume();
			}
		}

		private void InitEffectSpeed()
		{
			m_startLifetimeList = new float[m_particleSystemList.Length];
			for (int i = 0; i < m_particleSystemList.Length; ++i)
			{
				ParticleSystem system = m_particleSystemList[i];
				if (system != null)
				{
					m_startLifetimeList[i] = system.startLifetime;
					// Lifetime is divided by speed; for example, 1.5 at speed 2 becomes 0.75. The
					// original value is stored at the same index so Destroy can restore it.
					system.startLifetime = system.startLifetime / m_speed;
				}
			}

			for (int i = 0; i < m_animatorList.Length; ++i)
			{
				m_animatorList[i].speed = m_speed;
			}

			for (int i = 0; i < m_delayList.Length; ++i)
			{
				m_delayList[i].SetSpeed(m_speed);
			}
		}
	}

}
