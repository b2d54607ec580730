/*
 * Finds live opponents for a unit. HasMoreEnemy checks whether any opposing unit is still alive.
 * FindViewRangeNearestTarget picks the closest attackable unit by X gap and breaks near-ties by Z
 * gap. FindLaughedBuffTarget returns the unit itself when it has the LAUGHED status and otherwise
 * calls FindViewRangeNearestTarget.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace battle {

    public class UnitTargetSelector {

        public static bool HasMoreEnemy(Character m_role) {
            List<Character> enemyUintList = PlayerMgr.Instance.GetOpposeUnitList(m_role);
            bool hashasMoreEnemy = false;
            // An empty opposing list and a list where every unit is dead both give false; the loop
            // stops at the first living unit.
            if (enemyUintList.Count != 0)
            {
                for (int i = 0; i < enemyUintList.Count; i++)
                {
                    if (!enemyUintList[i].IsDie())
                    {
                        hashasMoreEnemy = true;
                        break;
                    }
                }
            }
            return hashasMoreEnemy;
        }

        /// <summary>
        /// 找到视野范围内最近的目标
        /// </summary>
        /// <returns></returns>
        public static Character FindViewRangeNearestTarget(Character unit, Func<Character, bool> filterFunc = null)
        {
            Character nearestRole = null;
            float nearestRoleX = 0;
            List<Character> tempList = new List<Character>();
            //敌方列表
            List<Character> allyList = (unit.statusControl.IsPuzzle()) ? PlayerMgr.Instance.GetAllianceUnitList(unit, false) : PlayerMgr.Instance.GetOpposeUnitList(unit);
            for (int i = 0; i < allyList.Count; i++)
            {
                Character target = allyList[i];
                if (!CharacterStatusPool.Instance.IsAttackable(target))
                { continue; }
                if (target.IsDie() || target==unit)
                {
                    continue;
                }
                // This first pass compares X coordinates only.
                float xDirection = Mathf.Abs(unit.transform.position.x - target.transform.position.x);
                if (nearestRole == null)
                {
                    nearestRole = target;
                    nearestRoleX = xDirection;
                    tempList.Add(target);
                }
                else
                {
                    //如果dir - targetDir 大于1,改为离自己最近的对象
                    if ((nearestRoleX - xDirection) >= 1)
                    {
                        // A unit at least 1 closer on X starts a new group: with the current best
                        // at 6 and a new unit at 4.5, the group becomes that unit alone. A unit
                        // within 1 in either direction joins the group without moving the
                        // reference X, and a unit 1 or more farther is ignored.
                        tempList.Clear();
                        nearestRole = target;
                        nearestRoleX = xDirection;
                        tempList.Add(target);
                    }
                    else if (Mathf.Abs(nearestRoleX - xDirection) < 1)
                    {
                        //如果差值小于1,则目标为同纵队人。
                        tempList.Add(target);
                    }
                }
            }

            //寻找目标距离自己最近的类
            if (tempList.Count > 1)
            {
                // With more than one candidate, the winner is the one with the smallest Z gap, and
                // nearestRoleX is reused to hold that gap. A candidate for which filterFunc
                // returns true is skipped, and if every candidate is skipped the result is null. A
                // single candidate is returned without consulting filterFunc.
                nearestRole = null;
                for (int i = 0; i < tempList.Count; i++)
                {
                    Character buff = tempList[i];
                    if (filterFunc != null && filterFunc(buff)) { continue; }
                    float buffZ = Mathf.Abs(unit.transform.position.z - buff.transform.position.z);
                    if (nearestRole == null)
                    {
                        nearestRole = buff;
                        nearestRoleX = buffZ;
                    }
                    else if (nearestRoleX > buffZ)
                    {
                        nearestRole = buff;
                        nearestRoleX = buffZ;
                    }

                }
            }
            return nearestRole;
        }

        /// <summary>
        /// 寻找
        /// </summary>
        /// <param name="role"></param>
        /// <param name="filterFunc"></param>
        /// <returns></returns>
        public static Character FindLaughedBuffTarget(Character role, Func<Character, bool> filterFunc = null)
        {
            // Returns null at once when role fails its implicit bool test.
            if (!role) { return null; }
            Character targetObj = null;
            // A role with the LAUGHED status gets itself back as its target, and filterFunc is not
            // consulted.
            if (role.statusControl.IsContainStatus(RoleStatusEnum.LAUGHED))
            {
                targetObj = role;
            }
            else
            {
                targetObj = UnitTargetSelector.FindViewRangeNearestTarget(role, filterFunc);
            }

            return targetObj;
        }
    }
}
