/*
 * Dashes the character at the root of the prefab in a straight line toward a target at a constant
 * velocity, clamped to the battle walls. It then raises a finished event and, after jumpDelay, a
 * jump event. initMove runs lazily on the first update after a resume and turns the clamped end
 * point into a per-second velocity. OnUpdate applies that velocity inside the rush window and
 * sends each event once. The events are gated by rushing and haveSendJumpTime, which OnResume
 * resets.
 */
using UnityEngine;
/// <summary>
/// 角色几个方向上的线性突进
/// 1. 传入参数
///     移动速度
///     移动时间
///     延迟时间
///     角色
///     目标
/// </summary>

namespace battle
{
    public class TargetRushAllDirection :  PrefabEvent
    {
        public float rushSpeed=1.0f;
        public float rushTime=1.0f;
        public float jumpDelay;
        public float rushDelay;

        private Character m_Owner;
        private Character m_target;
        private float timeCal;
        private Vector3 vectorSpeed;
        private BaseEffect m_BaseEffect;
        private bool rushing;
        private bool haveSendJumpTime;


        protected override void OnResume()
        {
            
            timeCal = 0;
            rushing = true;
            haveSendJumpTime = false;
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
                Vector3 realMoveOffset = rushSpeed * rushTime * distancePos.normalized;
                
                // The x clamp keeps half of both colliders' z depths, plus the target collider's z
                // centre, between the end point and the wall.
                float radiusDistance =
                    m_Owner.ModelBoxCollider.size.z / 2
                    + m_target.ModelBoxCollider.size.z / 2
                     + m_target.ModelBoxCollider.center.z;

                float xRadiusDistance = m_Owner.ModelBoxCollider.size.x / 2 + m_target.ModelBoxCollider.size.x / 2;

                bool sameXDirect = distancePos.x > 0;	
                Vector3 wallMid = CameraMgr.Instance.GetBattleWall(sameXDirect);
                Vector2 wallZ = CameraMgr.Instance.GetBattleWallZ();

                Vector3 realPos = m_Owner.transform.position + realMoveOffset;//轨迹上x坐标
                if (sameXDirect && realPos.x > wallMid.x - radiusDistance)
                {
                    realPos.x = wallMid.x - radiusDistance;
                }

                if (!sameXDirect && realPos.x < wallMid.x + radiusDistance)
                {
                    realPos.x = wallMid.x + radiusDistance;
                }

                // wallZ.x acts as the upper z limit and wallZ.y as the lower one.
                if (realPos.z > wallZ.x)
                {
                    realPos.z = wallZ.x;
                }

                if (realPos.z < wallZ.y)
                {
                    realPos.z = wallZ.y;
                }

                // The velocity reaches the clamped end point in rushTime, and y is zeroed so the
                // dash stays level. Example: speed 1 and time 1 give an unclamped offset of length
                // 1 and a velocity of 1 per second toward the target.
                vectorSpeed = (realPos- m_Owner.transform.position)/ rushTime;
                vectorSpeed.y = 0;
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
                if (m_Owner == null)
                    return;
            }

            // Once both events are sent, the update ends here with no further motion or events.
            if (!rushing && haveSendJumpTime)
            {
                return;
            }

            if (CharacterStatusPool.Instance.GetStatus(m_Owner, CharacterStatus.Paused))
            {
                return;
            }
            timeCal += TimeHelper.GetSystemDeltaTime();

            // The bounds are strict: with rushDelay 0.2, rushTime 1 and jumpDelay 0.3, motion runs
            // between 0.2 and 1.2. Finished fires on the first frame past 1.2 and jump on the
            // first frame past 1.5. Because the branches chain, jump comes at least one frame
            // after finished, even when jumpDelay is 0.
            if (timeCal > rushDelay && timeCal < rushDelay+rushTime)
            {
                m_Owner.transform.position += vectorSpeed * TimeHelper.GetSystemDeltaTime();
            }
            else if (timeCal > rushDelay + rushTime && rushing)
            {
                rushing = false;
                UIEventSystem.UIEventMgr.Raise(TargetRushEvent.finished.ToString(), m_Owner);
            }
            else if (timeCal > rushDelay + rushTime + jumpDelay && !haveSendJumpTime)
            {
                haveSendJumpTime = true;
                UIEventSystem.UIEventMgr.Raise(TargetRushEvent.jump.ToString(), m_Owner);
            }
        }

        protected override void OnPause()
        {
            if (m_Owner == null)
            {
                return;
            }
            m_Owner = null;
        }
    }
}
