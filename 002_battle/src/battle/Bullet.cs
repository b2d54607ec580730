/*
 * Handles collision for a bullet aimed at one chosen target. Init stores the attacker, the target,
 * the skill data and the list of characters to damage. The first trigger contact with the target's
 * object then settles damage for the whole list through BulletUtil.HitResult. AllTrigger then
 * blocks every later contact, so each Init allows at most one settlement.
 */
using System.Collections.Generic;
using battle;
using UnityEngine;

namespace battle
{
    //子弹受击的类，挂在ColiderObject，碰撞检测,实现
    public class Bullet : MonoBehaviour
    {
        private Character m_attacker;
        private Character m_target;    //子弹攻击目标
        public List<Character> m_targetList;
        private SkillCfgWraper m_skillCfgWraper;

        /// <summary>
        /// 受击处理的标记，当为 true 时表示该子弹已经完成受击处理，此后触碰不再处理
        /// </summary>
        public bool AllTrigger { get; set; }

        public void Init(Character attackerP, Character targetP, SkillCfgWraper SkillCfgWraperP, List<Character> targetListP)
        {
            // d is the target's offset along the battle X direction. When it is not below
            // BattleFieldLength, the fields stay null and the bullet can never hit.
            float d = BattlePositionHelper.DotBattleXDirection(targetP.transform.position - attackerP.transform.position);
            // Clears everything left from an earlier use first, so a reused bullet starts clean
            // even when the range check below fails.
            m_attacker = null;
            m_target = null;
            m_skillCfgWraper = null;
            AllTrigger = false;
            if (null != m_targetList)
            {
                m_targetList.Clear();
            }
            if (d < BattleProperty.Instance.BattleFieldLength)
            {
                m_attacker = attackerP;
                m_target = targetP;
                m_targetList = targetListP;
                m_skillCfgWraper = SkillCfgWraperP;
            }
            AllTrigger = false;
        }

        void OnTriggerEnter(Collider collision)
        {
            // 已经受击处理过，忽略
            if (AllTrigger)
            {
                return;
            }
            // 取碰撞的第一个防御体
            GameObject collisionObject;
            // A collider may sit on a child of the character, so the parent object is the one
            // compared with the target's GameObject.
            if (collision.transform.parent != null)
            {
                collisionObject = collision.transform.parent.gameObject;
            }
            else
            {
                collisionObject = collision.gameObject;
            }

            if (m_target && collisionObject == m_target.gameObject && m_attacker)
            {
                if (null != m_targetList && m_targetList.Count > 0)
                {
                    BulletUtil.HitResult(m_attacker, m_skillCfgWraper, m_targetList);
                }
                else
                {
                    GameDebug.LogError("[Bullet] OnTriggerEnter can not found the target list, Target:" + m_target.ModelId + ", ColliderObject:" + collisionObject.name + ", list" + (null == m_targetList ? " is null!" : " is empty!"));
                }

                // Set even when the list was missing or empty, so a hit that failed is not tried
                // again on a later contact.
                AllTrigger = true;
            }
        }
    }
}
