/*
 * Gives an EffectMgr a lifetime. Each OnUpdate updates it and adds the system delta time to a
 * counter, and the first OnUpdate after the counter passes the duration destroys it. Example: a
 * duration of 1 at 0.4 per frame updates it three times and destroys it on the fourth call.
 */
namespace battle
{
    public class EffectMgrWraper
    {
        public EffectMgrWraper(EffectMgr effectMgr, float durationP)
        {
            m_effectMgr = effectMgr;
            m_duration = durationP;
        }

        public bool IsExpired()
        {
            return m_timeCount > m_duration;
        }

        public void OnUpdate()
        {
            if (m_effectMgr != null)
            {
                if (IsExpired())
                {
                    m_effectMgr.Destroy();
                    m_effectMgr = null;
                }
                else
                {
                    float deltaTime = TimeHelper.GetSystemDeltaTime();
                    m_effectMgr.OnUpdate();

                    m_timeCount += deltaTime;
                }
            }
        }

        /// <summary>
        /// Calling again after destruction does nothing, since the reference has been cleared.
        /// </summary>
        public void Destroy()
        {
            if (m_effectMgr != null)
            {
                m_effectMgr.Destroy();
                m_effectMgr = null;
            }
        }
        
        private EffectMgr m_effectMgr;

        private float m_duration;
        private float m_timeCount;
    }
}
