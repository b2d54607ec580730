/*
 * Flies an effect as a chain, first from the attacker to the initial target, then hop by hop to
 * each character the LinkTargetFinder returns from the skill's bullet target list. reset rebinds
 * the effect's start, computes the next end point and a hop duration from the configured speed,
 * and narrows the Bullet to that single target. OnUpdate moves the effect toward the current end
 * point until the duration elapses. It then starts the next hop or, when the targets run out,
 * calls CheckEnd.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    public class Link : BaseFlyController
    {
        private Vector3 m_targetPosition;
        private float m_flySpeed;
        private Character m_owner;
        private Character m_attacker;
        private Character m_target;
        private float flightDuration;
        private float elapse_time;
        private SkillCfgWraper m_skillCfgWraper;
        private LinkTargetFinder m_linkTargetFinder;
        private GameObject m_flyObject;
        private Character m_lastTarget;
        /// <summary>
        /// Number of hops started; zero selects the attacker bind point for the first hop, and any
        /// later value selects the character-to-character bind.
        /// </summary>
        private int linkedCount;

        public Link(GameObject flyObject, Character owner, Character attacker, Character target, SkillCfgWraper skillCfgWraper, CallbackDelegate flyCallBack)
        {
            m_owner = owner;
            m_attacker = attacker;
            m_target = target;
            m_skillCfgWraper = skillCfgWraper;
            var targetList = SkillBulletTargetSelector.Instance.FindBulletTargetList(skillCfgWraper.GetEffectCfg(),m_attacker,target);
            m_linkTargetFinder = new LinkTargetFinder(targetList);
            m_flyObject = flyObject;
            m_flySpeed = skillCfgWraper.GetEffectCfg().EffectFlySpeed;
            FlyCallback = flyCallBack;
            m_Bullet = flyObject.GetComponent<Bullet>();
            if (m_Bullet == null)
            {
                m_Bullet = flyObject.AddComponent<Bullet>();
            }
            reset(m_attacker, m_target);
        }

        private bool reset(Character fromObject, Character toObject)
        {
            bool result = false;
            // A null target leaves all state unchanged and returns false; linkedCount grows only
            // on success.
            if (toObject != null)
            {
                var skillCfg = m_skillCfgWraper.GetEffectCfg();
                if (linkedCount > 0)
                {
                    //from character to character
                    EffectPrefabLoader.InitLinkBindInfo(fromObject, m_flyObject);
                }
                else
                {
                    //from effect to character
                    EffectPrefabLoader.InitFlyBindInfo(fromObject, m_flyObject, skillCfg.EffectFlyStartPoint);
                }
                Vector3 attEnd = FlyEffectHelper.GetEndPostion(toObject,skillCfg,fromObject.transform.position);
              
                m_targetPosition = attEnd;

                float distance = Vector3.Distance(m_flyObject.transform.position, m_targetPosition);
                // Hop time is distance over speed; for example, 6 units at speed 12 give 0.5.
                flightDuration = distance / skillCfg.EffectFlySpeed;
                // Each hop re-initialises the Bullet with a one-element list, so it reacts only to
                // the current hop's target.
                resetBulletTarget(m_flyObject, toObject, m_skillCfgWraper);
                m_lastTarget = toObject;
                result = true;
                linkedCount++;
            }
            return result;
        }

        private void resetBulletTarget(GameObject flyObject, Character targetP, SkillCfgWraper skillCfgWraperP)
        {
            List<Character> targetList = new List<Character>();
            targetList.Add(targetP);
            m_Bullet.Init(m_attacker, targetP, skillCfgWraperP,targetList);
        }

        public override void OnUpdate()
        {
            if (elapse_time < flightDuration)
            {
                Vector3 direction = m_targetPosition - m_flyObject.transform.position;
                // Direction is recomputed from the current position each frame, so the effect
                // heads for the fixed end point; the timer, not arrival, ends the hop.
                m_flyObject.transform.position += direction.normalized * TimeHelper.GetSystemDeltaTime() * m_flySpeed;
                elapse_time += TimeHelper.GetSystemDeltaTime();
            }
            else
            {
                Character target = m_linkTargetFinder.GetNext();
                if (target != null)
                {
                    // The next hop starts from the character just reached.
                    reset(m_lastTarget, target);
                    elapse_time = 0f;
                }
                else
                {
                    CheckEnd();
                }
            }
        }
    }
}
