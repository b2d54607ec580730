/*
 * Accumulates the time passed to Update against a maximum, for an attached target object.
 */
namespace battle
{
    public class LifeTimeCount
    {
        /// <summary>
        /// 当前时间
        /// </summary>
        private float m_timeCount;
        private float m_maxTime;

        public object m_target;

        public LifeTimeCount(object targetP, float maxTimeP)
        {
            this.m_target = targetP;
            this.m_maxTime = maxTimeP;
        }

        public void Update(float deltaTime)
        {
            m_timeCount += deltaTime;
        }

        public void setMaxTime(float maxTime)
        {
            this.m_maxTime = maxTime;
        }

        public bool timesUP()
        {
            // A negative maximum never times out; otherwise time is up once the count strictly
            // exceeds the maximum, e.g. max 2 with 2.1 s counted.
            if (m_maxTime >= 0f && m_timeCount > m_maxTime)
            {
                return true;
            }
            return false;
        }
    }
}
