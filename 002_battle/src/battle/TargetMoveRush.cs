/*
 * Rushes the character at the root of the prefab a fixed RushDistance toward a target set through
 * SetTarget, keeping the end point on the near side of the battle wall it heads for. The owner and
 * the motion are built lazily on the first update after a resume. OnPause clears only the owner;
 * the target and effect survive, so a resumed rush restarts from the owner's current position.
 * Updates stall while the linked effect is not RUNNING or the owner is paused.
 */
using System;
using UnityEngine;

namespace battle
{
    public class TargetMoveRush :  PrefabEvent
    {
        //时间控制
        public float m_move_delay = 0.2f;
        public float m_move_time = 0.25f;
        public float m_x_acc_time = 0.2f;
        public float RushDistance = 1f;
        
        private float delay_timeCount;
        private float elapse_time;

        private Character m_Owner;
        private Character m_target;
        private BaseEffect m_BaseEffect;

        //私有属性
        private MoveWraper m_moveWraper;  //运动封装

        protected override void OnResume()
        {
            delay_timeCount = 0;
            elapse_time = 0;
        }

        private void initMove()
        {
            Transform moveTarget = FindRoot();
            if (moveTarget != null)
            {
                m_Owner = moveTarget.gameObject.GetComponent<Character>();
            }            

            if (m_Owner == null)
            {
                Deactive();
                return;
            }


            if (GameObjectHelper.notNull(m_Owner) && GameObjectHelper.notNull(m_target))
            {
                Character attacker = m_target;
                Vector3 distancePos = attacker.transform.position - m_Owner.transform.position;
                // The rush length is RushDistance however far away the target is; only the
                // direction comes from the target.
                Vector3 realMoveOffset = BattlePositionHelper.MutiBattleXDirection(RushDistance * distancePos.normalized);

                TargetMoveForward targetMoveForward = new TargetMoveForward(realMoveOffset.magnitude, m_move_time, m_x_acc_time);
                float difDistance = 0;
                // The wall side follows whether the target lies at greater x, and the end x is
                // clamped to that wall. For example, x 3.2 becomes 3.0 when the wall toward
                // greater x is at 3.0.
                bool sameXDirect = distancePos.x>0?true:false;
                
                Vector3 wallMid = CameraMgr.Instance.GetBattleWall(sameXDirect);
                
                Vector3 realPos = m_Owner.transform.position + realMoveOffset;//轨迹上x坐标
                if (sameXDirect && realPos.x > wallMid.x)
                {
                    realPos.x = wallMid.x;
                }

                if (!sameXDirect && realPos.x < wallMid.x)
                {
                    realPos.x = wallMid.x;
                }

                m_moveWraper = new MoveWraper(realPos, m_Owner, targetMoveForward);
            }

  

        }



        public void SetTarget(Character target,BaseEffect baseEffect)
        {
            m_target = target;
            m_BaseEffect = baseEffect;
        }

        protected override void OnUpdate()
        {
            if (m_BaseEffect != null && m_BaseEffect.EffectState != EffectState.RUNNING)
                return;
            if (m_Owner == null)
            {
                initMove();
            }

            if (CharacterStatusPool.Instance.GetStatus(m_Owner, CharacterStatus.Paused) || m_moveWraper == null)
            {
                return;
            }

           
            Single deltaTime = TimeHelper.GetSystemDeltaTime();

            delay_timeCount += deltaTime;
            // Motion runs once the delay has strictly passed and stops after m_move_time of
            // stepping; with the defaults that is 0.2 s, then 0.25 s.
            if (m_move_delay < delay_timeCount && elapse_time <m_move_time)
            {
                m_moveWraper.OnUpdate(deltaTime, elapse_time);

                elapse_time += deltaTime;
            }

        }


        protected override void OnPause()
        {
            m_Owner = null;
        }
    }
}
