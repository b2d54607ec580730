/*
 * Distance-over-time curve for a move that speeds up evenly for accTime, then slows evenly to rest
 * at exactly the requested distance at totalTime.
 */
using UnityEngine;

namespace battle
{
    public class TargetMoveForward
    {
        private float acc;
        private float acc2;
        private float m_t1;

        public TargetMoveForward(float distance, float totalTime, float accTime)
        {
            Init(distance, totalTime, accTime);
        }

        public void Init(float distance,float totalTime, float accTime)
        {
            float t1 = accTime;
            float t2 = totalTime - t1;//休息阶段
            // Example: distance 2, total 0.5 and accTime 0.3 give acc about 26.67 and acc2 40; the
            // point is 1.2 at 0.3 and 2.0 at 0.5. accTime must be positive and shorter than
            // totalTime.
            acc = 2 * distance / (t1 * t1 + t1 * t2);
            acc2 = acc * t1 / t2;

            m_t1 = t1;
        }


        public float GetMoveDistance(float elapseTime)
        {
            float point = 0;
            if (elapseTime < m_t1)
            {
                point = acc * elapseTime * elapseTime / 2;
            }
            else
            {
                float x2 = elapseTime - m_t1;
                point = acc * m_t1 * m_t1 / 2 + acc * m_t1 * x2 - acc2 * x2 * x2 / 2;
            }

            return point;
        }

    }
}
