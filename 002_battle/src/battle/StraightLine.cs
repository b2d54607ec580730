/*
 * Moves an effect in a straight line from its bind point to the target's end point at constant
 * speed, then hands over to CheckEnd. The constructor fixes the origin, direction and flight
 * duration and attaches a Bullet initialised with the skill's target list. OnUpdate recomputes the
 * position from the origin each frame.
 */
using UnityEngine;

namespace battle
{
    public class StraightLine : BaseFlyController
    {
        private Transform m_flyObjectTransform;
        private Vector3 m_targetPosition;
        private Vector3 m_oriPosition;
        private float m_flySpeed;
        private Character m_owner;
        private Character m_attacker;
        private Character m_target;

        private Vector3 flyDirction = Vector3.zero;
        private float flightDuration;
        private float elapse_time;
        private SkillCfgWraper m_skillCfgWraper;
        
        public StraightLine(GameObject flyObject, Character owner, Character attacker, Character target, SkillCfgWraper skillCfgWraper, CallbackDelegate flyCallBack)
        {
            m_owner = owner;
            m_attacker = attacker;
            m_target = target;

            elapse_time = 0f;
            m_skillCfgWraper = skillCfgWraper;
            var skillCfg = skillCfgWraper.GetEffectCfg();
            EffectPrefabLoader.InitFlyBindInfo(attacker, flyObject, skillCfg.EffectFlyStartPoint);
            Vector3 attEnd = FlyEffectHelper.GetEndPostion(target, skillCfg, flyObject.transform.position);

            m_flyObjectTransform = flyObject.transform;
            m_oriPosition = m_flyObjectTransform.position;
            m_targetPosition = attEnd;
            FlyCallback = flyCallBack;

            initBullet(flyObject, target, skillCfgWraper);
            
            float distance = Vector3.Distance(m_flyObjectTransform.position, m_targetPosition);
            // A positive speed sets the duration, so 12 units at speed 6 take 2; otherwise a
            // positive fly time sets the speed. If neither is positive, the duration stays 0 and
            // the first update goes straight to CheckEnd.
            if (skillCfg.EffectFlySpeed > 0)
            {
                m_flySpeed = skillCfg.EffectFlySpeed;
                flightDuration = distance / skillCfg.EffectFlySpeed;
            }
            else if(skillCfg.EffectFlyTime > 0)
            {
                m_flySpeed = distance / skillCfg.EffectFlyTime;
                flightDuration = skillCfg.EffectFlyTime;
            }

            flyDirction = (m_targetPosition - m_flyObjectTransform.position).normalized;
            // Points the effect along its flight direction once; it is not re-aimed later.
            m_flyObjectTransform.forward = flyDirction.normalized;
        }

        private void initBullet(GameObject flyObject, Character targetP, SkillCfgWraper skillCfgWraperP)
        {
            m_Bullet = flyObject.GetComponent<Bullet>();
            if (m_Bullet == null)
            {
                m_Bullet = flyObject.AddComponent<Bullet>();
            }
            m_Bullet.Init(m_attacker, targetP, skillCfgWraperP, SkillBulletTargetSelector.Instance.FindBulletTargetList(skillCfgWraperP.GetEffectCfg(), m_attacker, targetP));
        }
        
        public override void OnUpdate()
        {
            if (elapse_time < flightDuration)
            {
                var elapse = TimeHelper.GetSystemDeltaTime();
                elapse_time += elapse;
                // Position is the origin plus the direction times the total elapsed time, so
                // per-frame rounding does not build up. The end point is not read again, so a
                // moving target is not followed.
                Vector3 posOffset = flyDirction * elapse_time * m_flySpeed;
                m_flyObjectTransform.position = m_oriPosition + posOffset;
            }
            else
            {
                CheckEnd();
            }
        }
    }
}
