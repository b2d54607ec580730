/*
 * Advances every particle system under the object by unscaled delta time each frame, including
 * inactive ones found at Start, so time scale does not slow them.
 */
using UnityEngine;

namespace battle
{
    public class UnscaledTimeParticleControl : MonoBehaviour {

        private ParticleSystem[] _particleArr;

        /// <summary>
        /// 特效启动的时候找到所有对应的Particle并缓存
        /// </summary>
        void Start()
        {
            _particleArr = transform.GetComponentsInChildren<ParticleSystem>(true);
        }

        /// <summary>
        /// 每帧使用不受缩放影响的时间模拟粒子运行
        /// </summary>
        void Update()
        {
            for (int i = 0; i < _particleArr.Length;i++ )
            {
                // With restart false, Simulate adds this step to the current state instead of
                // starting over from zero.
                _particleArr[i].Simulate(Time.unscaledDeltaTime,false,false);
            }
        }
    }
}
