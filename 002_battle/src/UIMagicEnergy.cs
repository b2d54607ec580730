/*
 * Plays the magic-energy pickup effect. A pooled effect starts at the screen point of a battle
 * unit and tweens to the magic item on the battle HUD; on arrival it leaves a second effect there
 * and passes the main player's receive value to UpdateMagic. ShowEnergy computes the start
 * position before creating the MagicPoint objects, whose Init reads it, so that order matters.
 * Each point then runs on its own tween callbacks, while the owner keeps the list, clears it in
 * OnUpdate once m_Finish is set, and returns the pooled objects in Destroy.
 */
using UnityEngine;
using System.Collections.Generic;
using GameFramework;

public class UIMagicEnergy
{
	#region 内部类

	private enum PointdStatus
	{
		SPURT,	// 散开
		GATHER	// 聚集

	}

	private class MagicPoint
	{
		private GameObject	m_Point;
		private GameObject	m_Gether;
		private UIMagicEnergy	m_Parent;
		public float speed;
		public float accelerate;
		public float dir;

		public MagicPoint()
		{
		}

		/// <summary>
		/// Returns false when the pool yields nothing, and ShowEnergy then leaves the point out of
		/// its list. The parent's m_StartPosition must already be set.
		/// </summary>
		public bool Init(UIMagicEnergy magicParent)
		{
			m_Point = Pools.CreateFromBattlePool(FlyPath, GameFramework.UIManager.Instance.UIRoot.gameObject, true, true);
			if (m_Point == null)
			{
				return false;
			}
			m_Point.name = "MagicPoint";

			m_Point.transform.position = magicParent.m_StartPosition;
			speed = Speed;
			dir = Rotate;
			accelerate = Accelerate;

			m_Parent = magicParent;

			gather();

			return true;
		}

		private void spurt()
		{
			// Duration is speed / accelerate and distance is duration times speed: with the
			// constants, 2400 / 3000 gives 0.8 s over 1920 units. The direction is dir degrees
			// about z, applied on top of the current rotation, and the z coordinate is left
			// unchanged.
			float t = speed / accelerate;
			float length = t * speed;
			Transform tm = m_Point.transform;
			Quaternion rot = Quaternion.Euler(0, 0, dir) * tm.rotation;
			Vector3 pos = rot * new Vector3(length, 0, 0);
			pos.x = pos.x + tm.position.x;
			pos.y = pos.y + tm.position.y;

			TweenPosition tweenPos = TweenPosition.Begin(m_Point, t, pos);
			tweenPos.animationCurve = new AnimationCurve(
				new Keyframe(0, 0, 2, 2),
				new Keyframe(2, 1, 0, 0));
			EventDelegate.Set(tweenPos.onFinished, onSpurtFinish);
		}

		private void onSpurtFinish()
		{
			gather();
		}

		private void gather()
		{
			// Zeroing z keeps depth out of the distance. Duration is distance / speed, so 1200
			// units at 2400 take 0.5 s.
			Vector3 pos = m_Point.transform.localPosition;
			pos.z = 0;
			m_Point.transform.localPosition = pos;

			Vector3 endPos = battle.UIBattleMgr.instance.GetUIItemMagic().transform.localPosition;

			float t = Vector3.Distance(pos, endPos) / speed;

			TweenPosition tweenPos = TweenPosition.Begin(m_Point, t, endPos);
			// The curve starts flat and ends with slope 2, so the point speeds up into the target.
			tweenPos.animationCurve = new AnimationCurve(
				new Keyframe(0, 0, 0, 0),
				new Keyframe(1, 1, 2, 2));
			EventDelegate.Set(tweenPos.onFinished, onGatherFinish);
		}

		private void onGatherFinish()
		{
			// The arrival effect is kept in m_Gether, where only DesPoint returns it. Finish
			// returns only the flying point.
			m_Gether = Pools.CreateFromBattlePool(GainPath, GameFramework.UIManager.Instance.UIRoot.gameObject, true, true);
			m_Gether.transform.localPosition = battle.UIBattleMgr.instance.GetUIItemMagic().transform.localPosition;

			battle.Character unit = battle.PlayerMgr.Instance.GetMainPlayer();
			if (unit != null)
			{
				unit.fightForceControl.UpdateMagic(unit.fightForceControl.Data.MagicReceiveValue);
			}

			Finish();
		}

		public void Finish()
		{
			if (m_Point != null)
			{
				Pools.DeleteFromBattlePool(m_Point);
				m_Point = null;
			}
		}

		/// <summary>
		/// Unlike Finish, this also returns the arrival effect; both null their fields, so repeated
		/// calls are harmless.
		/// </summary>
		public void DesPoint()
		{
			if (m_Point != null)
			{
				Pools.DeleteFromBattlePool(m_Point);
				m_Point = null;
			}

			if (m_Gether != null)
			{
				Pools.DeleteFromBattlePool(m_Gether);
				m_Gether = null;
			}
		}
	}

	#endregion

	#region 常量

	/// <summary>
	/// How many points each ShowEnergy creates.
	/// </summary>
	private const int Numbers = 1;

	private const int Speed = 800 * 3;

	private const int Rotate = 90;

	private const int Accelerate = 1000 * 3;

	public const string FlyPath = "Assets/Effect/Prefab/Common/fx_magic_power_receive.prefab";

	public const string GainPath = "Assets/Effect/Prefab/Common/fx_magic_power_receive_end.prefab";

	#endregion

	#region 变量
	/// <summary>
	/// Set when ShowEnergy could create no point; OnUpdate then empties the list.
	/// </summary>
	public bool		m_Finish = false;

	protected int	m_RunCount = 0;

	/// <summary>
	/// Static and filled on first use only, so every instance keeps the first cameras found, even
	/// if a later call passes another UI camera.
	/// </summary>
	protected static Camera				m_3DCamera;

	protected static Camera				m_UICamera;

	protected Vector3				m_StartPosition = Vector3.zero;

	private List<MagicPoint>		m_PointList	= new List<MagicPoint>();

	#endregion

	#region 方法

	/// <summary>
	/// If the unit is null or has no GameObject, the start position keeps its last value, which is
	/// zero at first.
	/// </summary>
	public void ShowEnergy(battle.Character unit)
	{
		m_PointList.Clear();

		if (unit && unit.gameObject)
		{
			initEnergyPointStartPosition(unit.gameObject, battle.UIBattleMgr.instance.GetUICamera());
		}

		for (int i = 0; i < Numbers; ++i)
		{
			MagicPoint point = new MagicPoint();
			if (point.Init(this))
			{
				m_PointList.Add(point);
			}
		}

		if (m_PointList.Count > 0)
		{
			m_RunCount = m_PointList.Count;
			m_Finish = false;
		}
		else
		{
			m_Finish = true;
		}
	}

	private void initEnergyPointStartPosition(GameObject model, Camera uiCamera)
	{
		if (m_3DCamera == null)
		{
			m_3DCamera = NGUITools.FindCameraForLayer(model.layer);
		}

		if (m_UICamera == null)
		{
			m_UICamera = uiCamera;
		}

		// Maps the world position to viewport coordinates of the 3D camera, then to world space of
		// the UI camera, so the effect appears over the unit.
		Vector3 pos = m_3DCamera.WorldToViewportPoint(model.transform.position);
		pos = m_UICamera.ViewportToWorldPoint(pos);
		pos.z = 0;

		m_StartPosition = pos;
	}

	public void OnUpdate()
	{
		if (m_PointList.Count == 0)
		{
			return;
		}

		if (m_Finish)
		{
			m_PointList.Clear();
		}
	}

	public void Destroy()
	{
		for (int i = 0; i < m_PointList.Count; ++i)
		{
			m_PointList[i].DesPoint();
		}

		m_PointList.Clear();
	}

	#endregion

}
