/*
 * Maps battle-grid coordinates to world positions. Grid x is scaled by 0.5 and grid z by -0.5,
 * then added to an origin set with SetOriginal, and the TransferTo methods undo that scaling. It
 * also derives attack ranges by formation row, mirrors positions across world x = 12 for PVP, and
 * averages character positions.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace battle
{
    public class BattlePositionHelper
    {
	    //屏幕外的第三点 避免第一点第二点有角色移动的时候产生不必要的震动
		public static Vector3 m_manShowSpace = new Vector3(0,1000,0);
		public static bool m_inManShowSpace = false;
		
		private static Vector3 m_Original = Vector3.zero;
		//战斗方向
		private static Vector3 battleXDeriction = new Vector3(1.0f, 0.0f, 0.0f) ;
		// 战斗方向的h
		private static Vector3 battleYDeriction = new Vector3(0.0f, 1.0f, 0.0f) ;
		private static Vector3 battleZDeriction = new Vector3(0.0f, 0.0f, 1.0f) ;
		private static float m_Xstep = 0.5f;
		/// <summary>
		/// Because this is negative, grid z grows toward negative world z. For example,
		/// GetPosition(2, 4) with a zero origin gives (1, 0, -2).
		/// </summary>
		private static float m_Zstep = -0.5f;
		/// <summary>
		/// GetMutilPointXAxisCenter uses only the y and z of this value.
		/// </summary>
		private static Vector3 battleCenter = new Vector3(0.0f, 0, -3) ;
		public static void Clean()
		{
			// After this, grid positions are measured from the world origin until SetOriginal is
			// called again.
			m_Original = Vector3.zero;
		}

		public static void SetOriginal(Vector3 original)
		{
			m_Original = original;
		}

        public static float GetRange(float x)
        {
            return (m_Xstep * x);
        }

        public static Vector3 GetPosition(float x ,float z)
        {
            Vector3 offset = new Vector3(m_Xstep * x, 0, m_Zstep * z);
            return (m_Original + offset);
        }

		public static Vector3 GetOffset(float xp)
		{
			Vector3 offset = new Vector3(m_Xstep*xp,0,0);
			   return offset;
		}

		/// <summary>
		/// Undoes GetRange. A world x of 3 becomes grid x 6, and TransferToBattleZp(1) gives -2.
		/// </summary>
		public static float TransferToBattleXp(float xp)
		{
			return xp / m_Xstep;
		}
		
		public static float TransferToBattleZp(float zp)
		{
			return zp / m_Zstep;
		}

        /// <summary>
        /// The base range is DistanceToEnemy in world units. The front row uses it alone, the
        /// middle row adds DistanceInFront, and any other position type adds DistanceInBack. For
        /// example, with DistanceToEnemy 4 and DistanceInFront 2, a middle unit gets 2 + 1 = 3.
        /// </summary>
        public static float GetAttackRange(int positionType)
        {
            float range = 0f;
            float normalRange = BattlePositionHelper.GetRange(BattleProperty.Instance.DistanceToEnemy);
            float offsetFrontDis = BattlePositionHelper.GetRange(BattleProperty.Instance.DistanceInFront);
            float offsetBackDis = BattlePositionHelper.GetRange(BattleProperty.Instance.DistanceInBack);
            if (EmbattlePositionHelper.IsFront(positionType))
            {
                range = normalRange;
            }
            else if (EmbattlePositionHelper.IsMiddle(positionType))
            {
                range = normalRange + offsetFrontDis;
            }
            else
            {
                range = normalRange + offsetBackDis;
            }
            
            return range;
        }

        public static float GetAttackRange(FightForce fightForce, int positionType)
        {
            return GetAttackRange(positionType) + fightForce.attackDistance;
        }
		
		public static Vector3 GetOffSetOnXDirection(int sourcePositionType, int targetPositionType)
		{
            // This is the target's range minus the source's range. A middle source with range 3
            // and a front target with range 2 gives (-1, 0, 0).
            float range = -(GetAttackRange(sourcePositionType) - GetAttackRange(targetPositionType));
            Vector3 offset = MutiBattleXDirection(range);
            return offset;
		}

        public static Vector3 GetXOffsetPositionWithRadius(Character target,float offsetX)
        {
            // Half the target's volume radius is added. A left-camp target gets the point on its
            // negative-x side, and any other camp on its positive-x side.
            offsetX += target.fightForceControl.Data.volumeRadius / 2;
            Vector3 targetPosition = target.transform.position;
            if (target.m_playerCamp == BattleCommon.ePlayerCamp.E_Left)
            {
                targetPosition = new Vector3(targetPosition.x - offsetX, targetPosition.y, targetPosition.z);
            }
            else
            {
                targetPosition = new Vector3(targetPosition.x + offsetX, targetPosition.y, targetPosition.z);
            }
            return targetPosition;
        }

        public static Vector3 GetXMirrorDiff(Vector3 position)
        {
            float axis = 12;
            float axisDot = Vector3.Dot(position, battleXDeriction);
            // Adding this diff reflects x about 12, and y and z stay unchanged. For x = 10 the
            // diff is 4, which moves the unit to 14.
            Vector3 diff = (2 * axis - 2 * axisDot) * battleXDeriction;
            return diff;
        }

        public static Vector3 GetPVPMiddleOffset()
        {
            return battleXDeriction * 4.25f;
        }

        public static bool IsBattleDirection(Vector3 direction)
        {
            // True when the direction has a positive x component.
            return Vector3.Dot(battleXDeriction, direction) > 0;
        }

        public static float DotBattleXDirection(Vector3 position)
        {
            return Vector3.Dot(battleXDeriction, position);
        }

        public static float DotBattleZDirection(Vector3 position)
        {
            return Vector3.Dot(battleZDeriction, position);
        }


        public static Vector3 MutiBattleXDirection(float range)
        {
            return range * battleXDeriction;
        }

        public static Vector3 MutiBattleXDirection(Vector3 position)
        {
            // Keeps only the x component of the position.
            return DotBattleXDirection(position) * battleXDeriction;
        }

        /// <summary>
        /// Returns the plain average of all positions. A null or empty list logs an error and
        /// returns zero.
        /// </summary>
        public static Vector3 GetMutilPointCenter(List<Character> targets)
        {
            Vector3 ret = Vector3.zero;
            if (targets == null || targets.Count <= 0)
            {
                Debug.LogError("获取多个角色中心点坐标时传入的参数为空。");
                return ret;
            }
            for (int i = 0; i < targets.Count; i++)
            {
                ret += targets[i].transform.position;
            }
            ret = ret / targets.Count;
            return ret;
        }

		public static Vector3 GetMutilPointXAxisCenter(List<Character> targets)
		{
            Vector3 ret = Vector3.zero;
            if (targets == null || targets.Count <= 0)
            {
                Debug.LogError("获取多个角色X轴中心点坐标时传入的参数为空。");
                return ret;
            }
            for (int i = 0; i < targets.Count; i++)
            {
                ret += targets[i].transform.position;
            }
            ret = ret / targets.Count;
            // Same average as GetMutilPointCenter, but y and z are replaced with battleCenter's 0
            // and -3.
            ret.y = battleCenter.y;
            ret.z = battleCenter.z;
            return ret;
		}
		
	}
}
