/*
 * Resolves the character at the root of the prefab as the mover, deactivating the event when there
 * is none. It keeps a running time total while the linked effect is RUNNING and the owner is not
 * paused. OnResume resets that total and the rushing flag. OnPause clears only the owner, so the
 * next update resolves it again, while the target and effect set through SetTarget remain.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    public class TargetMoveSeveralTimes :  PrefabEvent
    {
        public string delayString;
        public string speedString;
        public string timeString;

        private List<float> delays = new List<float>();
        private List<float> speeds = new List<float>();
        private List<float> times = new List<float>();
        private float timeCal;

       
        private Character m_Owner;
        private Character m_target;
        private BaseEffect m_BaseEffect;
        private bool rushing;

        protected override void OnResume()
        {
            
            timeCal = 0;
            rushing = true;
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
                Vector3 vector = (attacker.transform.position - m_Owner.transform.position).normalized;
 
            }
        }



        public void SetTarget(Character target,BaseEffect baseEffect)
        {
            m_target = target;
            m_BaseEffect = baseEffect;
        }

        protected override void OnUpdate()
        {
            // Neither the lazy owner lookup nor the timer advances while the effect is in any
            // state other than RUNNING.
            if (m_BaseEffect != null && m_BaseEffect.EffectState != EffectState.RUNNING)
                return;
            if (m_Owner == null)
            {
                initMove();
            }

            if (CharacterStatusPool.Instance.GetStatus(m_Owner, CharacterStatus.Paused))
            {
                return;
            }

            // timeCal grows with each unpaused frame and resets only on resume.
            timeCal += TimeHelper.GetSystemDeltaTime();

        }

        protected override void OnPause()
        {
            m_Owner = null;
        }
    }
}
