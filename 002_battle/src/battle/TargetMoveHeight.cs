/*
 * Height-over-time curve for a hop: it rises from 0 to height by accTime, then falls from height
 * back to 0 at totalTime, each phase under a constant acceleration.
 */
using UnityEngine;

namespace battle
{
    public class TargetMoveHeight
    {
        private float acc;
        private float acc2;
        private float m_t1;
        private float m_height;

        public TargetMoveHeight(float height, float totalTime, float accTime)
        {
            Init(height, totalTime, accTime);
        }

        public void Init(float height, float totalTime, float accTime)
        {
            float t1 = accTime;
            float t2 = totalTime - t1;//休息阶段
            acc = 2 * height / (t1 * t1);
            // Example: height 1, total 0.5 and accTime 0.3 give acc about 22.2 and acc2 50, so the
            // height is 0.25 at 0.15 and 0.75 at 0.4.
            acc2 = 2 * height /(t2 * t2);

            m_t1 = t1;
            m_height = height;
        }


        public float GetMoveHeight(float elapseTime)
        {
            float height = 0;
            if (elapseTime < m_t1)
            {
                height = acc * elapseTime * elapseTime / 2;
            }
            else
            {
                float x2 = elapseTime - m_t1;
                height = m_height - acc2 * x2 * x2 / 2;
            }

            return height;
        }

    }
}
