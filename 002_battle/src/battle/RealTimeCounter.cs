/*
 * Timer on unscaled real time: isTimesUP is true once more real seconds have passed since the last
 * reset than the delta accumulated through addDelta.
 */
using UnityEngine;

namespace battle
{
    public class RealTimeCounter
    {
        private float deltaTime = 0;
        private float lastTime = Time.realtimeSinceStartup;

        public RealTimeCounter()
        {
            lastTime = Time.realtimeSinceStartup;
        }

        public void Reset()
        {
            lastTime = Time.realtimeSinceStartup;
            deltaTime = 0;
        }

        /// <summary>
        /// Restarts the clock but keeps the accumulated delta, unlike Reset.
        /// </summary>
        public void ResetCount()
        {
            lastTime = Time.realtimeSinceStartup;
        }

        public void addDelta(float delta)
        {
            deltaTime += delta;
        }

        public bool isTimesUP()
        {
            return (Time.realtimeSinceStartup - lastTime) > deltaTime;
        }
    }
}
