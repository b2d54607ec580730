/*
 * Launches an effect in a straight line through the target. The direction is fixed at launch from
 * the bind point to the target's end point, and the effect keeps going past that point for a fixed
 * 10 time units. Hits are left to a BulletPassThrough component given the skill's bullet target
 * list. Once the time runs out, FlyCallback is invoked on every further update.
 */
using UnityEngine;

namespace battle
{
    public class PassThrough : BaseFlyController
    {
        private Transform m_flyObjectTransform;
        private Vector3 m_targetPosition;
        private float m_flySpeed;
        private Character m_owner;
        private Character m_attacker;
        private Character m_target;
        private Vector3 m_dir;
        private float m_elapseTime;
        private float m_flightDuration;
        private SkillCfgWraper m_skillCfgWraper;


        public PassThrough(GameObject flyObject, Character owner, Character attacker, Character target, SkillCfgWraper skillCfgWraper, CallbackDelegate flyCallBack)
        {
            m_owner = owner;
            m_attacker = attacker;
            m_target = target;
            m_skillCfgWraper = skillCfgWraper;
            var skillCfg = skillCfgWraper.GetEffectCfg();
            EffectPrefabLoader.InitFlyBindInfo(attacker, flyObject, skillCfg.EffectFlyStartPoint);
            Vector3 attEnd = FlyEffectHelper.GetEndPostion(target, skillCfg, flyObject.transform.position);

            // Lifetime does not depend on distance; at speed 8 the effect travels 80 units.
            m_flightDuration = 10f;
            m_elapseTime = 0f;
            m_flyObjectTransform = flyObject.transform;
            FlyCallback = flyCallBack;

            m_targetPosition = attEnd;
            m_flySpeed = skillCfg.EffectFlySpeed;
            initBullet(flyObject, target, skillCfgWraper);
            m_dir = m_targetPosition - m_flyObjectTransform.position;
            
        }

        private void initBullet(GameObject flyObject, Character targetP, SkillCfgWraper skillCfgWraperP)
        {
            BulletPassThrough bullet = flyObject.GetComponent<BulletPassThrough>();
            if (bullet == null)
            {
                bullet = flyObject.AddComponent<BulletPassThrough>();
            }

            // Gets or adds the pass-through bullet and initialises it with the list selected for
            // this skill and target.
            bullet.Init(m_attacker, skillCfgWraperP, SkillBulletTargetSelector.Instance.FindBulletTargetList(skillCfgWraperP.GetEffectCfg(), m_attacker, targetP));

        }

        public override void OnUpdate()
        {
            if (m_elapseTime < m_flightDuration)
            {
                var deltaTime = TimeHelper.GetSystemDeltaTime();
                m_elapseTime += deltaTime;
                // m_dir is never updated, so a target that moves after launch does not change the
                // path.
                m_flyObjectTransform.position += m_dir.normalized * deltaTime * m_flySpeed;
            }
            else
            {
                FlyCallback();
            }
        }
    }
}
