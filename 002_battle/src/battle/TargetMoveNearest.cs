/*
 * Moves the character at the root of the prefab toward a target set through SetTarget, stopping
 * Difference short of their distance. The motion follows a TargetMoveForward curve driven by a
 * MoveWraper. The owner and the motion are resolved lazily on the first update after a resume.
 * OnPause clears owner and target, so SetTarget has to be called again before the next use for any
 * motion to happen. Updates stall while the linked effect is not RUNNING or the owner is paused.
 */
using System;
using UnityEngine;

namespace battle
{
    class TargetMoveNearest : PrefabEvent
    {
        public float DelayTime = 0.2f;
        public float TotalTime = 0.25f;
        public float XAccTime = 0.2f;
        public float Difference = 0.25f;

        private Character m_Owner;
        private Character m_Target;
        private BaseEffect m_BaseEffect;

        private float m_DelayTime;
        private float m_ElapseTime;

        //私有属性
        private MoveWraper m_MoveWraper;  //运动封装

        public void SetTarget(Character target,BaseEffect baseEffect)
        {
            m_Target = target;
            m_BaseEffect = baseEffect;
        }

        protected override void OnResume()
        {
            m_DelayTime = 0;
            m_ElapseTime = 0;
        }

        protected override void OnPause()
        {
            m_Owner = null;
            m_Target = null;
        }

        private void initMove()
        {
            Transform moveTarget = FindRoot();
            if (moveTarget)
            {
                m_Owner = moveTarget.gameObject.GetComponent<Character>();
            }            

            if (!m_Owner)
            {
                Deactive();
                return;
            }

            if (m_Owner && m_Target)
            {
                Vector3 distancePos = m_Target.transform.position - m_Owner.transform.position;
                float realDistance = BattleUtil.GetCharacterDistance(m_Owner, m_Target);
                // With a distance of 3 and the default Difference of 0.25, the move covers 2.75;
                // the curve and the end point both use this reduced distance.
                realDistance -= Difference;
                Vector3 realMoveOffset = realDistance * distancePos.normalized;

                TargetMoveForward targetMoveForward = new TargetMoveForward(realDistance, TotalTime, XAccTime);
                Vector3 realPos = m_Owner.transform.position + realMoveOffset;
                m_MoveWraper = new MoveWraper(realPos, m_Owner, targetMoveForward);
            }
        }

        protected override void OnUpdate()
        {
            if (m_BaseEffect != null && m_BaseEffect.EffectState != EffectState.RUNNING)
                return;

            if (!m_Owner)
            {
                initMove();
            }

            if (CharacterStatusPool.Instance.GetStatus(m_Owner, CharacterStatus.Paused) || m_MoveWraper == null)
            {
                return;
            }
            Single deltaTime = TimeHelper.GetSystemDeltaTime();
            m_DelayTime += TimeHelper.GetSystemDeltaTime();
            // Motion starts after DelayTime has strictly passed and steps for TotalTime; with the
            // defaults that is 0.2 s of wait, then 0.25 s of motion.
            if (DelayTime < m_DelayTime && m_ElapseTime < TotalTime)
            {
                m_MoveWraper.OnUpdate(deltaTime, m_ElapseTime);
                m_ElapseTime += deltaTime;
            }
        }

    }
}
