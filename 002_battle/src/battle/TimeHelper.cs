/*
 * Supplies frame time: GetSystemDeltaTime returns Unity's scaled Time.deltaTime, while
 * GetFixDeltaTime always returns the constant 0.0333.
 */
namespace battle
{
    public class TimeHelper
    {
        /// <summary>
        /// 固定的每帧时间
        /// </summary>
        private const float m_DeltaTimePerFrame = 0.0333f;

        public static float GetSystemDeltaTime()
        {
            return UnityEngine.Time.deltaTime;
        }

        public static float GetFixDeltaTime()
        {
            return m_DeltaTimePerFrame;
        }
    }
}
