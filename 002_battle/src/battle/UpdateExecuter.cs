/*
 * Runs a callback once per OnUpdate call, optionally for a limited time measured with
 * GetSystemDeltaTime. Pausing skips both the callback and the time count. Once the time runs out,
 * the callback reference is cleared for good, so later Resume or Expire calls cannot bring it
 * back. VectorWraper holds a Vector3 inside a class, so holders of one wrapper see each other's
 * changes to it.
 */
namespace battle
{
    public class VectorWraper
    {
        public UnityEngine.Vector3 m_vector;
        public VectorWraper(UnityEngine.Vector3 vectorP)
        {
            m_vector = vectorP;
        }
    }

    /// <summary>
    /// 更新方法逻辑执行。
    /// 持有一个UpdateCallBack回调函数。执行逻辑由OnUpdate驱动，Pause暂停，Resume继续。
    /// 可以设置Update的执行时间，时间到自动停止。
    /// </summary>
    public class UpdateExecuter
    {
        /// <summary>
        /// 函数执行的时间
        /// </summary>
        private float m_duration = NeverExpiredTime;
        /// <summary>
        /// -1 marks no limit; any other negative duration expires on the first OnUpdate, because a
        /// count of 0 is already at or above it.
        /// </summary>
        public const int NeverExpiredTime = -1;
        /// <summary>
        /// 函数执行总时间，若时间到，则停止
        /// </summary>
        private float m_timeCount;

        private UpdateCallBack m_callBack;

        /// <summary>
        /// 是否停止，暂停
        /// </summary>
        public bool m_IsPause = false;


        public UpdateExecuter(UpdateCallBack callBack, float duration)
        {
            m_duration = duration;
            m_callBack = callBack;
            m_timeCount = 0.0f;
            m_IsPause = false;
        }

        public UpdateExecuter(UpdateCallBack callBack)
        {
            m_callBack = callBack;
            neverExpired();
        }

        /// <summary>
        /// 暂停，不会设置执行总时间
        /// </summary>
        public void Pause()
        {
            m_IsPause = true;
        }

        /// <summary>
        /// 继续执行
        /// </summary>
        public void Resume()
        {
            m_IsPause = false;
        }

        /// <summary>
        /// Update执行
        /// </summary>
        public void OnUpdate()
        {

            if (m_IsPause)
            {
                return;
            }
            if (m_duration >= 0.0f)
            {
                // Time is added before the expiry check, so the frame on which the total reaches
                // the duration runs no callback: with a duration of 0.1 and frames of 0.05 s, the
                // callback runs once.
                m_timeCount += TimeHelper.GetSystemDeltaTime();
            }
            if (IsExpired())
            {
                m_callBack = null;
            }
            if (m_callBack != null)
            {
                m_callBack();
            }

        }


        /// <summary>
        /// 是否执行超时
        /// </summary>
        /// <returns></returns>
        public bool IsExpired()
        {
            if (m_duration == NeverExpiredTime)
            {
                return false;
            }
            return m_timeCount >= m_duration;
        }

        /// <summary>
        /// 永不超时
        /// </summary>
        public void neverExpired()
        {
            m_duration = NeverExpiredTime;
        }

        /// <summary>
        /// 指定超时时间，在时间内为执行状态，超时后则停止执行
        /// </summary>
        /// <param name="delayTime"></param>
        public void Expire(float delayTime)
        {
            // Expire keeps the time already counted, so setting a limit below that count stops the
            // callback on the next OnUpdate.
            m_duration = delayTime;
        }
    }
}
