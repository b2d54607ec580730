/*
 * Knocks the character at the root of this prefab back along the battle X axis, with an optional
 * hop of its model. OnResume resets the timers and calls initMove. initMove finds the owner, skips
 * guide-battle and airborne characters, records the start position and picks a direction from the
 * owner's facing. It also zeroes the move when the owner is already past the wall, and sets up the
 * forward and height curves. OnUpdate samples those curves each frame; OnPause drops the model
 * height back to zero and releases the references.
 */
using System;
using UnityEngine;

namespace battle
{
    public class TargetMove : PrefabEvent
    {
        //时间控制
        public float m_x_acc_time = 0.3f;
        public float m_h_acc_time = 0.3f;

        public float m_move_delay;
        public float m_move_time;
        public float m_move_x;
        public float m_move_height;

        private float delay_timeCount;
        private float elapse_time;

        private Vector3 m_OriPosition = Vector3.zero;

        private Transform m_MoveObject;
        private Character m_Owner;

        private TargetMoveForward m_ucurveVelocity;
        private TargetMoveHeight m_targetMoveHeight;

        private float moveDirect = 1;
        public bool stopMove = false;
        bool heightReseted = false;

        protected override void OnResume()
        {
            delay_timeCount = 0;
            elapse_time = 0;
            heightReseted = false;
            initMove();
        }

        private void initMove()
        {
            m_MoveObject = FindRoot();
            if (m_MoveObject)
            {
                m_Owner = m_MoveObject.gameObject.GetComponent<Character>();
                if (m_Owner)
                {
                    // A guide-battle player never moves. stopMove is reassigned on each resume
                    // that finds an owner.
                    stopMove = m_Owner.m_playerType == BattleCommon.ePlayerType.PLAYER_BATTLE_NEW_GUIDE;

                    //腾空状态不动
                    if (m_Owner.ModelObject.transform.localPosition.y != 0)
                    {
                        stopMove = true;
                    }
                }
                else
                {
                    m_MoveObject = null;
                }
            }

            if (stopMove || m_MoveObject == null)
            {
                Deactive();
                return;
            }

            m_OriPosition = m_MoveObject.position;

            // When BattlePositionHelper reports the owner facing the battle direction, the offsets
            // are negated; otherwise they are applied as they are.
            if (BattlePositionHelper.IsBattleDirection(m_MoveObject.forward))
            {
                moveDirect = -1;
            }
            else
            {
                moveDirect = 1;
            }


            float realMoveX = adjustMoveX(m_MoveObject, m_move_x,moveDirect >0 );

            if (m_move_height > 0)
            {
                // The curve objects are reused across resumes and only re-initialised, so each is
                // allocated at most once per TargetMove.
                if (m_targetMoveHeight == null)
                {
                    m_targetMoveHeight = new TargetMoveHeight(m_move_height, m_move_time, m_h_acc_time);
                }
                else
                {
                    m_targetMoveHeight.Init(m_move_height, m_move_time, m_h_acc_time);
                }
            }

            if (m_ucurveVelocity == null)
            {
                m_ucurveVelocity = new TargetMoveForward(realMoveX, m_move_time, m_x_acc_time);
            }
            else
            {
                m_ucurveVelocity.Init(realMoveX, m_move_time, m_x_acc_time);
            }
        }

        protected override void OnPause()
        {
            // Puts the model back on the ground, so a pause mid-hop does not leave it raised.
            if (m_Owner)
            {
                Vector3 pos = m_Owner.ModelObject.transform.localPosition;
                pos.y = 0;
                m_Owner.ModelObject.transform.localPosition = pos;
                m_Owner = null;
            }

            m_MoveObject = null;
        }

     
        /// <summary>
        /// Looks up the wall on the side the move heads to and measures, along the battle X
        /// direction, where the owner stands relative to it. A negative dot means the owner already
        /// stands beyond that wall, so the knockback distance becomes 0 and only the hop remains.
        /// </summary>
        float adjustMoveX(Transform moveObject,float moveX, bool sameXDirect)
        {
            float realMoveX = moveX;

            Vector3 wallMid = CameraMgr.Instance.GetBattleWall(sameXDirect);
      
            float dotWall = 0;
            if (sameXDirect)
            {
                dotWall = BattlePositionHelper.DotBattleXDirection(wallMid - moveObject.position);
            }
            else
            {
                dotWall = BattlePositionHelper.DotBattleXDirection(moveObject.position - wallMid);
            }
            

            if (dotWall < 0)
            {
                realMoveX = 0;
            }
            
            return realMoveX;
        }

        protected override void OnUpdate()
        {
            // The owner's paused status freezes the motion without advancing either timer.
            if (m_MoveObject == null || CharacterStatusPool.Instance.GetStatus(m_Owner, CharacterStatus.Paused) || stopMove)
            {
                return;
            }

            Single deltaTime = TimeHelper.GetSystemDeltaTime();
            delay_timeCount += deltaTime;
            // Nothing moves until the accumulated time strictly exceeds m_move_delay. elapse_time
            // starts at 0, so the first sample is the curve's start.
            if (m_move_delay < delay_timeCount)
            {
                if (elapse_time < m_move_time)
                {
                    float xMove = moveDirect * m_ucurveVelocity.GetMoveDistance(elapse_time);//轨迹上x坐标
                    float hMove = 0;
                    if (m_targetMoveHeight != null)
                    {
                        hMove = m_targetMoveHeight.GetMoveHeight(elapse_time);//轨迹上y坐标
                    }

                    //不移动
                    if (hMove < 0.2f)
                    {
                        hMove = 0;
                    }

                    // Only nonzero offsets are applied, in either direction.
                    if (xMove != 0)
                    {
                        Vector3 pos = m_OriPosition;
                        // The offset is applied to the recorded start position, not the current
                        // one, so each frame sets an absolute position on the curve.
                        pos.x += xMove;//轨迹上x坐标
                        m_MoveObject.position = pos;
                    }

                    // Heights below 0.2 are zeroed and zero is never written. The model therefore
                    // stays at its last written height during the tail of the fall, until the
                    // reset below.
                    if (hMove > 0)
                    {
                        Vector3 pos2 = m_Owner.ModelObject.transform.localPosition;
                        pos2.y = hMove;
                        m_Owner.ModelObject.transform.localPosition = pos2;
                    }

                    elapse_time += deltaTime;
                }
                else if (!heightReseted)
                {
                    heightReseted = true;
                    // This runs once after the move time, and it clears the model's whole local
                    // position, not just its height.
                    m_Owner.ModelObject.transform.localPosition = Vector3.zero;
                }
            }
        }
    }
}
