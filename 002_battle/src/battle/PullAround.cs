/*
 * Pulls nearby units toward the character that owns the effect prefab. On resume it finds the root
 * character and collects the non-pet units in PlayerMgr's alliance list that lie within m_range at
 * a nonzero distance. Each collected unit gets a MoveWraper that moves it a fraction of its
 * distance toward the center. OnUpdate waits m_move_delay, then advances every wrapper for
 * m_move_time. It holds still whenever a linked BaseEffect is not RUNNING.
 */
using System.Collections.Generic;
using battle;
using UnityEngine;

namespace battle
{
	/// <summary>
	/// 吸引一段距离内的怪
	/// </summary>
	public class PullAround : PrefabEvent
	{
		private Character m_center;
		public float m_move_delay;
		public float m_move_time;
		public float m_move_percent;
		public float m_range;
		public float m_acc_time = 0.3f;

		private List<MoveWraper> m_pullList = new List<MoveWraper>();
		private float delay_timeCount = 0;
		private float elapse_time = 0;
		private BaseEffect m_BaseEffect;
		private float moveDirect = 1f;


		protected override void OnResume()
		{
			m_center = null;
			m_BaseEffect = null;
			m_pullList.Clear();

			Transform root = FindRoot();
			if (root != null)
			{
				m_center = root.gameObject.GetComponent<Character>();
			}
			if (GameObjectHelper.notNull(m_center))
			{
				// m_pullList is cleared and rebuilt on every resume, so each activation captures
				// current positions.
				SetPullList(m_center, m_range);
			}
			delay_timeCount = 0;
			elapse_time = 0;
		}

		private void SetPullList(Character center, float range)
		{
			List<Character> all_unitlist = new List<Character>();
			List<Character> unitlist = PlayerMgr.Instance.GetAllianceUnitList(center, false);
			all_unitlist.AddRange(unitlist);

			for (int i = 0; i < all_unitlist.Count; i++)
			{
				Character character = all_unitlist[i];
				if (!GameObjectHelper.notNull(character) || character.m_playerType == BattleCommon.ePlayerType.PET)
				{
					continue;
				}

				float distance = Vector3.Distance(character.transform.position, center.transform.position);
				// A zero distance is excluded, which leaves out the center itself and any unit on
				// its exact spot. With m_range 5 and m_move_percent 0.5, a unit 4 away moves 2.
				if (0 < distance && distance < range)
				{
					float move_distance = distance * m_move_percent;
					TargetMoveForward targetMoveForward = new TargetMoveForward(move_distance, m_move_time, m_acc_time);
					// The direction uses the center's position at resume time, so the pull does
					// not follow a center that moves later.
					m_pullList.Add(new MoveWraper(m_center.transform.position, character, targetMoveForward));
				}
			}
		}

		protected override void OnUpdate()
		{
			// With no linked effect (null), the pull runs unconditionally.
			if (m_BaseEffect != null && m_BaseEffect.EffectState != EffectState.RUNNING)
				return;
			float deltaTime = battle.TimeHelper.GetSystemDeltaTime();
			delay_timeCount += deltaTime;
			//延迟之后并且在时间内进行移动
			if (m_move_delay < delay_timeCount && elapse_time < m_move_time)
			{
				for (int i = 0; i < m_pullList.Count; i++)
				{
					MoveWraper moveWraper = m_pullList[i];
					moveWraper.OnUpdate(deltaTime, elapse_time);
				}
				// Elapsed time advances after the wrappers run, so the first moving frame uses an
				// elapsed time of 0.
				elapse_time += deltaTime;
			}

		}

		public void SetTarget(BaseEffect baseEffect)
		{
			this.m_BaseEffect = baseEffect;
		}
	}


	public class MoveWraper
	{
		Character m_moveTarget;
		TargetMoveForward m_targetMoveForward;
		Vector3 m_ori_position= Vector3.zero;
		Vector3 m_dirction = Vector3.zero;

		public MoveWraper(Vector3 toTarget, Character moveTarget, TargetMoveForward targetMoveForward)
		{
			m_moveTarget = moveTarget;
			m_targetMoveForward = targetMoveForward;
			// The start position and the unit direction are fixed at creation, and OnUpdate sets
			// an absolute position from them rather than adding steps.
			m_ori_position = m_moveTarget.transform.position;
			m_dirction = (toTarget - moveTarget.transform.position).normalized;
		}

		public void OnUpdate(float deltaTime, float elapseTime)
		{
			if (m_moveTarget == null)
			{
				return;
			}

			// The mover's distance for the elapsed time is applied along the fixed direction,
			// replacing whatever position the unit had this frame.
			Vector3 move_distance = m_targetMoveForward.GetMoveDistance(elapseTime) * m_dirction;
			m_moveTarget.transform.position = m_ori_position + move_distance;
		}

	}
}
