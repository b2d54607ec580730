/*
 * Teleports the character at the root of the prefab next to its target, or to the centre of
 * several targets, after a delay; it can then glide the character back to where it started.
 * SetTarget must supply the target list before OnResume, which reads its count to compute the
 * destination. OnUpdate runs a small state machine: FlashInto, StartGoBack, GoingBack, Finish.
 * Each step waits on delay_timeCount, which resets at every transition. The machine stalls
 * whenever the linked effect is not RUNNING.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    public class TargetMoveFlashInto : PrefabEvent
    {
        public float FlashIntoDelay;
        public bool NeedGoBackStartPosition;
        public float GoBackDelay;
        public float GoBackDuration;

        private float delay_timeCount;
        private Vector3 m_targetPos = Vector3.zero;
        private Vector3 m_OriginalPos = Vector3.zero;

        private Character m_Owner;
        private List<Character> m_Target;
        private TargetMoveForward m_targetMoveForward;
        private BaseEffect m_BaseEffect;
        private FlashState m_FlashState;
        private Vector3 velocity = Vector3.zero;

        protected override void OnResume()
        {
            var flashIntoObject = FindRoot();
            m_FlashState = FlashState.FlashInto;
            delay_timeCount = 0;
            if (flashIntoObject != null)
            {
                m_Owner = flashIntoObject.gameObject.GetComponent<Character>();               
            }

            if (m_Owner)
            {
                m_OriginalPos = m_Owner.transform.position;
                if (m_Target.Count == 1)
                {
                    // The owner stops short of a single target by 1 plus the contact distance. At
                    // 5 units apart with volume radii 2 and 1, the gap kept is 1 + 1.5 = 2.5, so
                    // the offset is 2.5 along the direction before MutiBattleXDirection adjusts
                    // it.
                    Vector3 distancePos = m_Target[0].transform.position - m_Owner.transform.position;
                    float totalDistance = 1 + EffectHelper.GetUnitDistance(m_Owner, m_Target[0]);
                    Vector3 DistanceSubtraction = totalDistance * distancePos.normalized;
                    Vector3 realMoveOffset = BattlePositionHelper.MutiBattleXDirection(distancePos - DistanceSubtraction);
                    m_targetPos = m_Owner.transform.position + realMoveOffset;
                }
                else if (m_Target.Count > 1)
                {
                    m_targetPos = BattlePositionHelper.GetMutilPointCenter(m_Target);
                }
            }

            // A destination equal to Vector3.zero is treated as nothing to do, so the sequence
            // ends at once.
            if (m_targetPos == Vector3.zero)
            {
                m_FlashState = FlashState.Finish;
            }
                  
        }

        public void SetTarget(List<Character> targets,BaseEffect baseEffect)
        {
            m_Target = targets;
            m_BaseEffect = baseEffect;
        }

        protected override void OnUpdate()
        {
            if (m_FlashState == FlashState.Finish)
            {
                return;
            }

            if (m_BaseEffect != null && m_BaseEffect.EffectState != EffectState.RUNNING)
                return;

            switch (m_FlashState)
            {
                case FlashState.FlashInto:
                    Single deltaTime = TimeHelper.GetSystemDeltaTime();
                    delay_timeCount += deltaTime;
                    if (FlashIntoDelay < delay_timeCount)
                    {
                        // The state advances even when the owner is missing or dead; only the
                        // teleport itself is skipped.
                        if (m_Owner && !m_Owner.IsDie())
                        {
                            m_Owner.transform.position = m_targetPos;
                        }
                        
                        if (NeedGoBackStartPosition)
                        {
                            m_FlashState = FlashState.StartGoBack;
                        }
                        else
                        {
                            m_FlashState = FlashState.Finish;
                        }
                        delay_timeCount = 0;
                        
                    }
                    break;
                case FlashState.StartGoBack:

                    delay_timeCount += TimeHelper.GetSystemDeltaTime();

                    if (GoBackDelay < delay_timeCount)
                    {
                        m_FlashState = FlashState.GoingBack;
                        delay_timeCount = 0;
                    }
                    break;
                case FlashState.GoingBack:
                    // SmoothDamp's overload without a deltaTime argument advances by Unity's
                    // Time.deltaTime, while the exit timer uses TimeHelper. After GoBackDuration
                    // the owner snaps to its start, so it ends there however far the damping got.
                    m_Owner.transform.position = Vector3.SmoothDamp(m_Owner.transform.position, m_OriginalPos, ref velocity, GoBackDuration); 
                    delay_timeCount += TimeHelper.GetSystemDeltaTime();
                    if (GoBackDuration < delay_timeCount)
                    {
                        m_Owner.transform.position = m_OriginalPos;
                        m_FlashState = FlashState.Finish;
                        delay_timeCount = 0;
                    }
                    break;
                default:
                    break;

            }


            
        }

        /// <summary>
        /// The states are numbered from 1, so the default value 0 matches no state; OnResume sets
        /// FlashInto explicitly.
        /// </summary>
        enum FlashState
        {
            FlashInto = 1,
            StartGoBack,
            GoingBack,
            Finish
        }
    }
}
