/*
 * Owns one flying skill effect. At construction it reads the effect's fly type from the skill
 * config, removes bullet components that clash with that type and creates the matching
 * BaseFlyController on the effect object. The owner drives it by calling OnUpdate each frame,
 * which forwards to the controller until destroy clears it. Controllers report their end through a
 * callback: some receive destroy directly, and others receive flyCallBack, which destroys only
 * when the controller's IsTrigger() is true.
 */
using System;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 特效飞行对象类，所有飞行对象都从它开始
    /// </summary>
    public class EffectFlyWings
    {
        private Character m_owner;
        private Character m_attacker;
        private Character m_target;
        /// <summary>
        /// Null when the fly type matches no case and again after destroy; OnUpdate and flyCallBack
        /// both check it.
        /// </summary>
        private BaseFlyController m_flyController;
        private EffectObjectWraper m_effectObjectWraper;
        private SkillCfgWraper m_skillCfgWraper;

        public EffectFlyWings(Character owner, Character attackerP, Character targetP, EffectObjectWraper effectObjectWraper, SkillCfgWraper skillCfgWraperP, int index)
        {
            m_owner = owner;
            m_attacker = attackerP;
            m_target = targetP;
            m_effectObjectWraper = effectObjectWraper;
            m_skillCfgWraper = skillCfgWraperP;
            initFlyController(index);
        }

        public void OnUpdate()
        {
            if (m_flyController != null)
            {
                m_flyController.OnUpdate();
            }
        }

        public void flyCallBack()
        {
          if (m_flyController != null && m_flyController.IsTrigger()) {
            destroy();
          }
        }

        public void destroy()
        {
            
            if (m_effectObjectWraper != null)
            {
              m_effectObjectWraper.Destroy();
            }
            // Clearing the controller makes later OnUpdate and flyCallBack calls do nothing.
            m_flyController = null;
        }

        private void initFlyController(int index)
        {
            // Enum.ToObject accepts any integer, so a config value with no matching case falls
            // through the switch and leaves the controller null.
            var flyType = (SkillEffectEnum.FlyType) Enum.ToObject(typeof(SkillEffectEnum.FlyType), m_skillCfgWraper.GetEffectCfg().EffectFlyType);
            // Only Curve receives index. Parabola and CountDown have both bullet component types
            // removed, PassThrough loses Bullet, and the rest lose BulletPassThrough.
            switch (flyType)
            {
                //直线
                case SkillEffectEnum.FlyType.StraightLine:
                    CheckConflict(m_effectObjectWraper.m_effectObject, typeof(BulletPassThrough));
                    m_flyController = new StraightLine(m_effectObjectWraper.m_effectObject, m_owner, m_attacker, m_target, m_skillCfgWraper,
                        new CallbackDelegate(flyCallBack));
                    break;
                //抛物线
                case SkillEffectEnum.FlyType.Parabola:
                    CheckConflict(m_effectObjectWraper.m_effectObject, typeof(BulletPassThrough));
                    CheckConflict(m_effectObjectWraper.m_effectObject, typeof(Bullet));
                    // Parabola, PassThrough and CountDown get destroy directly, so their end
                    // callback removes the effect without the IsTrigger check.
                    m_flyController = new Parabola(m_effectObjectWraper.m_effectObject, m_owner, m_attacker, m_target, m_skillCfgWraper,
                        new CallbackDelegate(destroy));
                    break;
                //跳跃
                case SkillEffectEnum.FlyType.Link:
                    CheckConflict(m_effectObjectWraper.m_effectObject, typeof(BulletPassThrough));
                    m_flyController = new Link(m_effectObjectWraper.m_effectObject, m_owner, m_attacker, m_target, m_skillCfgWraper,
                        new CallbackDelegate(flyCallBack));
                    break;
                //穿透
                case SkillEffectEnum.FlyType.PassThrough:
                    CheckConflict(m_effectObjectWraper.m_effectObject, typeof(Bullet));
                    m_flyController = new PassThrough(m_effectObjectWraper.m_effectObject, m_owner, m_attacker, m_target, m_skillCfgWraper,
                        new CallbackDelegate(destroy));
                    break;
                //弧线 
                case SkillEffectEnum.FlyType.Curve:
                  CheckConflict(m_effectObjectWraper.m_effectObject, typeof(BulletPassThrough));
                  m_flyController = new CurveFly(m_effectObjectWraper.m_effectObject, m_owner, m_attacker, m_target, m_skillCfgWraper,index,
                      new CallbackDelegate(flyCallBack));
                  break;
                //延时
                case SkillEffectEnum.FlyType.CountDown:
                    CheckConflict(m_effectObjectWraper.m_effectObject, typeof(BulletPassThrough));
                    CheckConflict(m_effectObjectWraper.m_effectObject, typeof(Bullet));
                    m_flyController = new CountDown(m_effectObjectWraper.m_effectObject, m_owner, m_attacker, m_target, m_skillCfgWraper,
                        new CallbackDelegate(destroy));
                    break;
            }
        }

        /// <summary>
        /// Removes an existing component of the given type so it cannot act alongside the chosen
        /// controller; in Unity, Destroy on a component takes effect after the current update loop.
        /// </summary>
        private void CheckConflict(GameObject obj, Type type)
        {
            var temp = obj.GetComponent(type);
            if (temp != null)
            {
                MonoBehaviour.Destroy(temp);
            }
        }
    }
}
