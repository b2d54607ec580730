/*
 * Static target selectors that each build a list of Character candidates for one camp. All of them
 * share one signature (camp, attacker, target, params object[]) and ignore any argument they don't
 * use. Ranked selectors pass a comparison and targetParams[0] to PlayerMgr.Instance. Most use
 * GetAliveTargetsWithCamp; the two nearest-distance selectors use GetTargetsWithCamp with an extra
 * filter that drops dead and non-attackable units. Range selectors instead collect visible units
 * and keep those within a radius of the attacker or the target. GetXDistance and GetDistance
 * supply the distances the comparisons use.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle {
    /// <summary>
    /// 目标选择器工具
    /// </summary>
    public class TargetSelectorUtil {

        #region 全体单位

        /// <summary>
        /// 找到范围内目标 
        /// </summary>
        /// <param name="targetCamp"></param>
        /// <param name="attacker"></param>
        /// <param name="target"></param>
        /// <param name="targetParams"></param>
        /// <returns></returns>
        public static List<Character> GetAllUnitsTarget(BattleCommon.ePlayerCamp targetCamp, Character attacker, Character target, params object[] targetParams)
        {
            // The lambda rejects only null and hidden units, so dead or non-attackable units are
            // not excluded by it; anything further depends on GetUnitListByCamp and its true flag.
            return PlayerMgr.Instance.GetUnitListByCamp(targetCamp, true, (unit) => 
            {
                if (unit == null) { return false; }
                if (unit.IsHide) { return false; }
                return true;
            });
        }

        #endregion

        #region 找目标:X轴距离最近的人

        /// <summary>
        /// 找到目标范围目标 
        /// </summary>
        /// <param name="targetCamp"></param>
        /// <param name="attacker"></param>
        /// <param name="target"></param>
        /// <param name="targetParams"></param>
        /// <returns></returns>
        public static List<Character> GetXAxisNearTarget(BattleCommon.ePlayerCamp targetCamp, Character attacker, Character target, params object[] targetParams) {
            // targetParams[0] must be a boxed int, because (int) on an object is an unboxing cast;
            // a boxed float or long throws InvalidCastException.
            List<Character> backValue = new List<Character>();
            PlayerMgr.Instance.GetTargetsWithCamp(targetCamp, ref backValue, (int)targetParams[0],
                (a, b) => {
                    //按X轴距离由近到远排序
                    float acheckDistance = GetXDistance(attacker, a);
                    // Ascending by X-axis gap: units 2 and 5 away along X sort as 2 then 5,
                    // whatever their depth.
                    float bcheckDistance = GetXDistance(attacker, b);
                    if (acheckDistance < bcheckDistance) {
                        return -1;
                    } else if (acheckDistance > bcheckDistance) {
                        return 1;
                    } else {
                        return 0;
                    }
                },
                (unit) => {
                    // Dead units and units the status pool reports as not attackable are rejected
                    // by this filter.
                    if (unit.IsDie()) {
                        return false;
                    }
                    if (!CharacterStatusPool.Instance.IsAttackable(unit)) { 
                        return false;
                    }
                    return true;
                }
            );
            return backValue;
        }

        #endregion

        #region 最小血量百分比优先目标

        /// <summary>
        /// 找到血量最小百分比目标 
        /// </summary>
        /// <param name="targetCamp"></param>
        /// <param name="attacker"></param>
        /// <param name="target"></param>
        /// <param name="targetParams"></param>
        /// <returns></returns>
        public static List<Character> GetMinHpPercentTarget(BattleCommon.ePlayerCamp targetCamp, Character attacker, Character target, params object[] targetParams) {
            List<Character> backValue = new List<Character>();
            // As in every ranked selector, targetParams[0] must be a boxed int for this unboxing
            // cast to succeed.
            PlayerMgr.Instance.GetAliveTargetsWithCamp(targetCamp, ref backValue, (int)targetParams[0],
                (a, b) => {
                    // Ascending by HpPercent, so the unit with the lowest share of its life left
                    // comes first.
                    if (a.fightForceControl.Data.HpPercent > b.fightForceControl.Data.HpPercent)
                    {
                        return 1;
                    }
                    else if (a.fightForceControl.Data.HpPercent < b.fightForceControl.Data.HpPercent)
                    {
                        return -1;
                    }
                    else
                    { 
                        return 0;
                    }
                }
            );
            return backValue;
        }

        #endregion

        #region 最小当前血量

        /// <summary>
        /// GetMinHpTarget
        /// </summary>
        /// <param name="targetCamp"></param>
        /// <param name="attacker"></param>
        /// <param name="target"></param>
        /// <param name="targetParams"></param>
        /// <returns></returns>
        public static List<Character> GetMinHpTarget(BattleCommon.ePlayerCamp targetCamp, Character attacker, Character target, params object[] targetParams)
        {
            List<Character> backValue = new List<Character>();
            // Absolute life is compared, not the share of maximum life left.
            PlayerMgr.Instance.GetAliveTargetsWithCamp(targetCamp, ref backValue, (int)targetParams[0],
                (a, b) =>
                {
                    // Ascending by curLife: a unit with 120 life sorts ahead of one with 500,
                    // whatever their maximum life.
                    if (a.fightForceControl.Data.curLife > b.fightForceControl.Data.curLife)
                    {
                        return 1;
                    }
                    else if (a.fightForceControl.Data.curLife < b.fightForceControl.Data.curLife)
                    {
                        return -1;
                    }
                    else {
                        return 0;
                    }
                }
            );
            return backValue;
        }

        #endregion

        #region 最大当前血量

        /// <summary>
        /// GetMaxHpTarget
        /// </summary>
        /// <param name="targetCamp"></param>
        /// <param name="attacker"></param>
        /// <param name="target"></param>
        /// <param name="targetParams"></param>
        /// <returns></returns>
        public static List<Character> GetMaxHpTarget(BattleCommon.ePlayerCamp targetCamp, Character attacker, Character target, params object[] targetParams)
        {
            List<Character> backValue = new List<Character>();
            PlayerMgr.Instance.GetAliveTargetsWithCamp(targetCamp, ref backValue, (int)targetParams[0],
                (a, b) =>
                {
                    // The signs are reversed from GetMinHpTarget, giving a descending order: 500
                    // sorts ahead of 120.
                    if (a.fightForceControl.Data.curLife < b.fightForceControl.Data.curLife)
                    {
                        return 1;
                    }
                    else if (a.fightForceControl.Data.curLife > b.fightForceControl.Data.curLife)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            );

            return backValue;
        }

        #endregion

        #region 找目标:X轴最大距离的人

        public static List<Character> GetFarDistanceTarget(BattleCommon.ePlayerCamp targetCamp, Character attacker,
                                                           Character target, params object[] targetParams)
        {
            List<Character> backValue = new List<Character>();
            // Uses GetAliveTargetsWithCamp without the attackability filter that
            // GetXAxisNearTarget adds.
            PlayerMgr.Instance.GetAliveTargetsWithCamp(targetCamp, ref backValue, (int)targetParams[0],
                (a, b) => {
                    //按X轴距离由远到近排序
                    float acheckDistance = GetXDistance(attacker, a);
                    float bcheckDistance = GetXDistance(attacker, b);
                    // Descending X-axis gap, the mirror of GetXAxisNearTarget: a unit 9 away sorts
                    // ahead of one 3 away.
                    if (acheckDistance < bcheckDistance)
                    {
                        return 1;
                    }
                    else if (acheckDistance > bcheckDistance)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            );
            return backValue;
        }

        #endregion

        #region 最大攻击力目标

        /// <summary>
        /// 最大攻击力目标
        /// </summary>
        /// <param name="targetCamp"></param>
        /// <param name="attacker"></param>
        /// <param name="target"></param>
        /// <param name="targetParams"></param>
        /// <returns></returns>
        public static List<Character> GetMaxAttackTarget(BattleCommon.ePlayerCamp targetCamp, Character attacker, Character target, params object[] targetParams)
        {
            List<Character> backValue = new List<Character>();
            PlayerMgr.Instance.GetAliveTargetsWithCamp(targetCamp, ref backValue, (int)targetParams[0],
                (a, b) => {
                    // Each unit is ranked by the larger of its two attack values, so physique 80
                    // and spirit 120 rank as 120; on a tie the spirit value is taken, which is the
                    // same number.
                    int aAttackValue = a.fightForceControl.Data.physiqueAttack <= a.fightForceControl.Data.spiritAttack ? a.fightForceControl.Data.spiritAttack : a.fightForceControl.Data.physiqueAttack;
                    int bAttackValue = b.fightForceControl.Data.physiqueAttack <= b.fightForceControl.Data.spiritAttack ? b.fightForceControl.Data.spiritAttack : b.fightForceControl.Data.physiqueAttack;
                    // Returning 1 when a is smaller puts higher values first, in descending order.
                    if (aAttackValue < bAttackValue)
                    {
                        return 1;
                    }
                    else if (aAttackValue > bAttackValue)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            );

            return backValue;
        }

        /// <summary>
        /// 最大物理攻击力目标
        /// </summary>
        /// <param name="targetCamp"></param>
        /// <param name="attacker"></param>
        /// <param name="target"></param>
        /// <param name="targetParams"></param>
        /// <returns></returns>
        public static List<Character> GetMaxPhysicsAttackTarget(BattleCommon.ePlayerCamp targetCamp, Character attacker, Character target, params object[] targetParams)
        {
            List<Character> backValue = new List<Character>();
            PlayerMgr.Instance.GetAliveTargetsWithCamp(targetCamp, ref backValue, (int)targetParams[0],
                (a, b) => {
                    // Only physiqueAttack is compared, descending; spiritAttack plays no part
                    // here.
                    int aAttackValue = a.fightForceControl.Data.physiqueAttack;
                    int bAttackValue = b.fightForceControl.Data.physiqueAttack;
                    if (aAttackValue < bAttackValue)
                    {
                        return 1;
                    }
                    else if (aAttackValue > bAttackValue)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            );

            return backValue;
        }

        /// <summary>
        /// 最大法术攻击力目标
        /// </summary>
        /// <param name="targetCamp"></param>
        /// <param name="attacker"></param>
        /// <param name="target"></param>
        /// <param name="targetParams"></param>
        /// <returns></returns>
        public static List<Character> GetMaxSpiritAttackTarget(BattleCommon.ePlayerCamp targetCamp, Character attacker, Character target, params object[] targetParams)
        {
            List<Character> backValue = new List<Character>();
            PlayerMgr.Instance.GetAliveTargetsWithCamp(targetCamp, ref backValue, (int)targetParams[0],
                (a, b) => {
                    // Only spiritAttack is compared, descending; physiqueAttack plays no part
                    // here.
                    int aAttackValue = a.fightForceControl.Data.spiritAttack;
                    int bAttackValue = b.fightForceControl.Data.spiritAttack;
                    if (aAttackValue < bAttackValue)
                    {
                        return 1;
                    }
                    else if (aAttackValue > bAttackValue)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            );

            return backValue;
        }

        #endregion

        #region 最大防御力目标

        /// <summary>
        /// 最大防御力目标
        /// </summary>
        /// <param name="targetCamp"></param>
        /// <param name="attacker"></param>
        /// <param name="target"></param>
        /// <param name="targetParams"></param>
        /// <returns></returns>
        public static List<Character> GetMaxDefenseTarget(BattleCommon.ePlayerCamp targetCamp, Character attacker, Character target, params object[] targetParams)
        {
            List<Character> backValue = new List<Character>();
            PlayerMgr.Instance.GetAliveTargetsWithCamp(targetCamp, ref backValue, (int)targetParams[0],
                (a, b) => {
                    // Ranked by the larger of the two defense values, as in GetMaxAttackTarget:
                    // physique 50 and spirit 70 rank as 70.
                    int aAttackValue = a.fightForceControl.Data.physiqueDef <= a.fightForceControl.Data.spiritDef ? a.fightForceControl.Data.spiritDef : a.fightForceControl.Data.physiqueDef;
                    int bAttackValue = b.fightForceControl.Data.physiqueDef <= b.fightForceControl.Data.spiritDef ? b.fightForceControl.Data.spiritDef : b.fightForceControl.Data.physiqueDef;
                    // Descending: a unit with a higher combined rank value comes first.
                    if (aAttackValue < bAttackValue)
                    {
                        return 1;
                    }
                    else if (aAttackValue > bAttackValue)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            );
            return backValue;
        }

        /// <summary>
        /// 最大物防力目标
        /// </summary>
        /// <param name="targetCamp"></param>
        /// <param name="attacker"></param>
        /// <param name="target"></param>
        /// <param name="targetParams"></param>
        /// <returns></returns>
        public static List<Character> GetMaxPhysiqueDefenseTarget(BattleCommon.ePlayerCamp targetCamp, Character attacker, Character target, params object[] targetParams)
        {
            List<Character> backValue = new List<Character>();
            PlayerMgr.Instance.GetAliveTargetsWithCamp(targetCamp, ref backValue, (int)targetParams[0],
                (a, b) => {
                    // Only physiqueDef is compared, descending.
                    int aAttackValue = a.fightForceControl.Data.physiqueDef;
                    int bAttackValue = b.fightForceControl.Data.physiqueDef;
                    if (aAttackValue < bAttackValue)
                    {
                        return 1;
                    }
                    else if (aAttackValue > bAttackValue)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            );
            return backValue;
        }

        /// <summary>
        /// 最大法防力目标
        /// </summary>
        /// <param name="targetCamp"></param>
        /// <param name="attacker"></param>
        /// <param name="target"></param>
        /// <param name="targetParams"></param>
        /// <returns></returns>
        public static List<Character> GetMaxSpiritDefenseTarget(BattleCommon.ePlayerCamp targetCamp, Character attacker, Character target, params object[] targetParams)
        {
            List<Character> backValue = new List<Character>();
            PlayerMgr.Instance.GetAliveTargetsWithCamp(targetCamp, ref backValue, (int)targetParams[0],
                (a, b) => {
                    // Only spiritDef is compared, descending.
                    int aAttackValue = a.fightForceControl.Data.spiritDef;
                    int bAttackValue = b.fightForceControl.Data.spiritDef;
                    if (aAttackValue < bAttackValue)
                    {
                        return 1;
                    }
                    else if (aAttackValue > bAttackValue)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            );
            return backValue;
        }

        #endregion

        #region 找目标:实际距离最近的目标

        /// <summary>
        /// 找目标:实际距离最近的目标 
        /// </summary>
        /// <param name="targetCamp"></param>
        /// <param name="attacker"></param>
        /// <param name="target"></param>
        /// <param name="targetParams"></param>
        /// <returns></returns>
        public static List<Character> GetRealNearDistanceTarget(BattleCommon.ePlayerCamp targetCamp, Character attacker,
                                                                Character target, params object[] targetParams)
        {
            List<Character> backValue = new List<Character>();
            PlayerMgr.Instance.GetTargetsWithCamp(targetCamp, ref backValue, (int)targetParams[0],
                (a, b) => {
                    //按实际距离由近到远排序
                    float acheckDistance = GetDistance(attacker, a);
                    // Ascending: a unit 2.5 away sorts ahead of one 4 away.
                    float bcheckDistance = GetDistance(attacker, b);
                    if (acheckDistance < bcheckDistance)
                    {
                        return -1;
                    }
                    else if (acheckDistance > bcheckDistance)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                },
                (unit) =>
                {
                    if (unit.IsDie())
                    {
                        return false;
                    }
                    if (!CharacterStatusPool.Instance.IsAttackable(unit))
                    {
                        return false;
                    }
                    return true;
                }
            );
            return backValue;
        }

        #endregion

        /// <summary>
        /// 攻击者当前范围内的人
        /// </summary>
        /// <param name="targetCamp"></param>
        /// <param name="attacker"></param>
        /// <param name="target"></param>
        /// <param name="targetParams">参数0：范围</param>
        /// <returns></returns>
        public static List<Character> GetAttackerRangeUnitTarget(BattleCommon.ePlayerCamp targetCamp, Character attacker,
                                                                 Character target, params object[] targetParams)
        {
            List<Character> unitList = new List<Character>();
            // The list query handles null and hidden units; attackability is checked for each unit
            // in the loop below.
            List<Character> allUnit = PlayerMgr.Instance.GetUnitListByCamp(targetCamp, true,
                (unit) => {
                    if (unit == null) { return false; }
                    if (unit.IsHide) { return false; }
                    return true;
                }
            );
            for (int i = 0; i < allUnit.Count; i++)
            {
                Character unit = allUnit[i];
                // Distance is measured from the attacker, and the target argument is not used.
                float distance = Vector3.Distance(attacker.transform.position, unit.transform.position);
                // targetParams[0] must be a boxed float here, unlike the boxed int the ranked
                // selectors expect; a boxed int or double fails the unboxing cast. The bound is
                // inclusive: with radius 5, a unit exactly 5 away is kept.
                if (distance <= (float)targetParams[0]
                    && CharacterStatusPool.Instance.IsAttackable(unit)
                   )
                {
                    unitList.Add(unit);
                }
            }

            // Units come back in the order GetUnitListByCamp gave them, with no sorting.
            return unitList;
        }

        /// <summary>
        /// 获取目标targetId范围内unitList中的ROLE
        /// </summary>
        /// <param name="targetCamp"></param>
        /// <param name="attacker"></param>
        /// <param name="target"></param>
        /// <param name="targetParams"></param>
        /// <returns></returns>
        public static List<Character> GetRangeUnitTarget(BattleCommon.ePlayerCamp targetCamp, Character attacker, Character target,
                                                         params object[] targetParams)
        {
            List<Character> unitList = new List<Character>();
            //找到该阵营的所有单位List
            List<Character> allUnit = PlayerMgr.Instance.GetUnitListByCamp(targetCamp, true,
                (unit) => {
                    if (unit == null) { return false; }
                    if (unit.IsHide) { return false; }
                    return true;
                }
            );
            //计算距离
            for (int i = 0; i < allUnit.Count; i++)
            {
                Character unit = allUnit[i];
                // Centered on the target instead of the attacker; a null target throws
                // NullReferenceException here.
                float distance = Vector3.Distance(target.transform.position, unit.transform.position);

                // Same inclusive radius and boxed-float requirement as GetAttackerRangeUnitTarget.
                if (distance <= (float)targetParams[0]
                    && CharacterStatusPool.Instance.IsAttackable(unit)
                   )
                {
                    unitList.Add(unit); 
                }
            }

            return unitList;
        }

        /// <summary>
        /// 获取两个单位在战场X方向上的距离绝对值
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        private static float GetXDistance(Character source, Character target) {
            // The offset from source to target goes through
            // BattlePositionHelper.DotBattleXDirection, and its absolute value is taken so the gap
            // is the same on either side of the source.
            return Mathf.Abs(BattlePositionHelper.DotBattleXDirection(target.transform.position - source.transform.position));
        }

        /// <summary>
        /// 获取距离 
        /// </summary>
        /// <param name="src"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        private static float GetDistance(Character src, Character target) {
            // Full 3D Euclidean distance between the two transform positions.
            return Mathf.Abs(Vector3.Distance(src.transform.position, target.transform.position)); 
        }
    }
}
