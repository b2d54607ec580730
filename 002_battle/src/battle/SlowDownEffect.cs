/*
 * Slows the game for a set time by setting Time.timeScale to a rate, then restores the scale that
 * was in place when it started. The duration is counted in unscaled time, so the slow rate does
 * not lengthen it. Requests made while it is running are ignored.
 */
using UnityEngine;

namespace battle
{
    public class SlowDownEffect : IStageEffectInterface
    {
        private float _totalTime = 0.0f;
        private float _time = 0.0f;
        private bool _isActive = false;

        private float _rate = 1.0f;
        private float _oldRate = 1.0f;

        public void SetTimeAndRate(float time, float rate)
        {
            if (_isActive == true)
            {
                return;
            }
            _totalTime = time;
            _rate = rate;
            Began();
        }

        public void Update()
        {
            if (_isActive == false)
            {
                return;
            }
            if (_time > _totalTime)
            {
                Ended();
                return;
            }

            _time += Time.unscaledDeltaTime;
        }

        private void Began()
        {
            _oldRate = Time.timeScale;
            Time.timeScale = _rate;

            _isActive = true;
            _time = 0.0f;
        }

        private void Ended()
        {
            _isActive = false;
            // Restores the value captured in Began, replacing any scale set by other code during
            // the slow-down.
            Time.timeScale = _oldRate;
        }
    }
}
