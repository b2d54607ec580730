/*
 * Calls a callback once, on the first OnUpdate whose accumulated delta time exceeds the delay;
 * later updates do nothing.
 */
namespace battle
{
    public class DelayExecuter
    {
        private float m_timeCount = 0f;
        private float m_dalayTime = 0f;
        private bool m_isFired = false;
        private DelayCallBack m_callBack;
        public DelayExecuter(DelayCallBack callBack, float delayTime)
        {
            m_dalayTime = delayTime;
            m_callBack = callBack;
        }

        public void OnUpdate(float deltaTime)
        {
            if (m_isFired == true)
                return;
            m_timeCount += deltaTime;
            // The comparison is strictly greater, so a delay of 0 fires on the first update with a
            // positive delta.
            if (m_timeCount > m_dalayTime)
            {
                m_isFired = true;
                m_callBack();
            }

        }
    }
}
