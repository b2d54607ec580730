/*
 * Makes a hit character follow the character pushing it. Each frame it moves its root by the
 * source's position change since the previous frame, clamped inside the battle walls, until a
 * rush-finished event for that source arrives. Source and skill data come from a HitDataCache on
 * the same object, read on the first update. A jump event for the source starts a rise and fall of
 * jumpHigh over jumpTime. On destroy, the raised height is subtracted and the event registrations
 * are released.
 */
using System;
using battle;
using UnityEngine;

namespace battle
{
	public class TargetBeenPushed : PrefabEvent
	{
		private const int stopMaxCount = 3;//跟随最大的停顿帧数，如果超过了就不用跟随目标了

		[SerializeField]
		public float jumpTime = 0.3f;//上下跳的时间
		[SerializeField]
		public float jumpHigh = 1f;//上跳高度

		private float jumpV;
		private float jumpDistanceCache;
		private float jumpTimeCal;
		private bool jumping;

		private Vector3 sourceVectorCache = Vector3.zero;
		private Character source;
		private CONFIG_battle.skillEffect skillEffect;

		private Transform m_MoveObject;
		private Character m_Owner;

		private int stopFrameCount;
		private bool haveStop;


		private Action cancelAction;

		protected override void OnResume()
		{
			base.OnResume();

			sourceVectorCache = Vector3.zero;
			haveStop = false;
			stopFrameCount = 0;

			jumping = false;
			// The rise speed puts the apex at half the jump time; jumpHigh 1 over jumpTime 0.3
			// gives about 6.67 units per second.
			jumpV = jumpHigh / (jumpTime / 2);
			jumpDistanceCache = 0;
			jumpTimeCal = 0;

			m_Owner = null;
		}

		private void Init()
		{
			// Init runs on every update while m_Owner is null, so the cache is read once the owner
			// is found.
			var hitDataCache = GetComponent<HitDataCache>();
			if (hitDataCache != null)
			{
				source = hitDataCache.source;
				skillEffect = hitDataCache.skillEffect;
			}
			else
			{
				Debug.LogError("请在预设件一并挂上 HitDataCache 脚本！");
				return;
			}
			m_MoveObject = FindRoot();
			m_Owner = m_MoveObject.GetComponent<Character>();
			// Pets are not pushed; the component deactivates itself for them.
			if (m_Owner.m_playerType == BattleCommon.ePlayerType.PET)
				Deactive();
		}

		protected override void OnAwake()
		{
			base.OnAwake();
			// The cancel actions of both registrations are combined so OnDestory can release them
			// together.
			cancelAction += UIEventSystem.UIEventMgr.Register(TargetRushEvent.finished.ToString(), TargetRushFinished);

			cancelAction += UIEventSystem.UIEventMgr.Register(TargetRushEvent.jump.ToString(), JumpStart);
		}

		protected override void OnDestory()
		{
			// Lowers the object by the last jump height, so destroying it mid-jump does not leave
			// the character raised.
			cancelAction = DelegateExtension.DoOnceNull(cancelAction);
			//还原跳起的高度
			var tmp = m_MoveObject.position;
			tmp.y -= jumpDistanceCache;
			m_MoveObject.position = tmp;

			base.OnDestory();
		}

		protected override void OnReActive()
		{
			base.OnReActive();
			sourceVectorCache = Vector3.zero;
			haveStop = false;
			stopFrameCount = 0;

			jumping = false;
			jumpV = jumpHigh / (jumpTime / 2);
			// Unlike OnResume, this keeps jumpDistanceCache, so OnDestory still subtracts the last
			// recorded height.
			jumpTimeCal = 0;
		}


		protected override void OnUpdate()
		{
			base.OnUpdate();

			if (m_Owner == null)
			{
				Init();
			}

			if (jumping)
			{
				// Piecewise height with the defaults: at 0.1 s it is about 0.67, it peaks at 1 at
				// 0.15 s, and it falls back toward 0. After 0.3 s, y is set to 0 and the jump
				// ends; the timer advances after each position update.
				if (jumpTimeCal <= jumpTime / 2)
				{
					jumpDistanceCache = jumpV * jumpTimeCal;

					var tmp = m_MoveObject.position;
					// y is set absolutely, not offset from the height the object started at.
					tmp.y = jumpDistanceCache;
					m_MoveObject.position = tmp;
				}
				else if (jumpTimeCal > jumpTime / 2 && jumpTimeCal <= jumpTime)
				{
					jumpDistanceCache = jumpHigh - (jumpV * (jumpTimeCal - jumpTime / 2));
					if (jumpDistanceCache < 0)
					{
						jumpDistanceCache = 0;
					}

					var tmp = m_MoveObject.position;
					tmp.y = jumpDistanceCache;
					m_MoveObject.position = tmp;
				}
				else if (jumpTimeCal > jumpTime)
				{
					jumping = false;
					var tmp = m_MoveObject.position;
					tmp.y = 0;
					m_MoveObject.position = tmp;
				}

				jumpTimeCal += TimeHelper.GetSystemDeltaTime();
			}

			if (haveStop)
				return;
			if (m_Owner.IsDie())
				return;

			if (source == null)
			{
				return;
			}
			if (m_MoveObject == null)
			{
				return;
			}
			if (CameraMgr.Instance == null)
			{
				return;
			}

			// A zero vector marks that there is no previous sample, so the first frame after a
			// reset only records the source position.
			if (sourceVectorCache != Vector3.zero)
			{
				Vector3 deltaMoveVector = source.transform.position - sourceVectorCache;
				bool isMoveRight = deltaMoveVector.x > 0 ? true : false;
				Vector3 setPos = m_MoveObject.position + deltaMoveVector;
				//不能移出墙体
				Vector3 battleRightWall = CameraMgr.Instance.GetBattleWall(isMoveRight);
				if (isMoveRight && setPos.x > battleRightWall.x)
				{
					setPos.x = battleRightWall.x;
				}
				if (!isMoveRight && setPos.x < battleRightWall.x)
				{
					setPos.x = battleRightWall.x;
				}
				// For the Z bounds, x is the upper limit and y the lower limit.
				Vector2 battleWallZ = CameraMgr.Instance.GetBattleWallZ();
				if (setPos.z > battleWallZ.x)
				{
					setPos.z = battleWallZ.x;
				}
				if (setPos.z < battleWallZ.y)
				{
					setPos.z = battleWallZ.y;
				}
				m_MoveObject.position = setPos;
			}


			sourceVectorCache = source.transform.position;
		}

		private void TargetRushFinished(string type, object arg)
		{
			Character c = (Character)arg;
			// Only events about this component's source stop the following or start the jump.
			if (c == source)
				haveStop = true;
		}

		private void JumpStart(string type, object arg)
		{
			Character c = (Character)arg;
			if (c == source)
				jumping = true;
		}
	}
}
