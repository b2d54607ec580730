/*
 * Shakes the attached transform with a series of small rotation and position oscillations, one per
 * shake count, each scaled by a sample of an AnimationCurve. Shake or ShakeNoParm clear any
 * partial offset, ProcessShake computes the phase timings and speeds, and isShaking is set. Update
 * then waits out delay and drives each oscillation from zero to +amplitude, through zero to
 * -amplitude, and back to zero. Each frame applies only the change from the last cached offset, so
 * other code can move the transform at the same time.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    public class CameraShakeHandler : MonoBehaviour
    {
        public int shakeCount = 4;

        // local rotation delta for one period
        public Vector3 shakeRotation = new Vector3(0.5f, 0, 0);
        public Vector3 shakePosition = Vector3.zero;

        public AnimationCurve shakeCurve = new AnimationCurve(new Keyframe[] { new Keyframe(0, 1), new Keyframe(1, 1) });
        /// <summary>
        /// Set in ProcessShake to the time of the curve's last key; excluding delay, the whole
        /// shake spans this many seconds.
        /// </summary>
        private float finishTime = 0.3f;
        public float delay;

        private float delayTimer;
        //每个阶段持续时间 共四个阶段
        private float timeStage1;
        /// <summary>
        /// Stage ends are cumulative times within one oscillation: 0.25, 0.75 and 1.0 of
        /// oneShakeTime.
        /// </summary>
        private float timeStage2;
        private float timeStage3;
        private int currentShakeCount;
        //当前阶段时间
        private float shakeTimePerCount;
        //单词震动持续时间
        private float oneShakeTime;
        /// <summary>
        /// 是否在震动中
        /// </summary>
        private bool isShaking;
        /// <summary>
        /// 震动总时间
        /// </summary>
        private float shakingTime;
        //速度
        private Vector3 shakeSpeedRotation = Vector3.zero;
        private Vector3 shakeSpeedPosition = Vector3.zero;

        //记录角度，根据每次的差值换算
        private Vector3 distanceCacheRotation = new Vector3(0, 0, 0);
        private Vector3 distanceCachePosition = new Vector3(0, 0, 0);
        //固定顺序表
        private List<float> listScale = new List<float>();
        //震动量值
        private Vector3 distanceTmp = Vector3.zero;


        void OnGUI()
        {
        }

        void Update()
        {
            if (isShaking)
            {
                if (delayTimer < delay)
                {
                    delayTimer += TimeHelper.GetSystemDeltaTime();
                }
                else
                {
                    shakeTimePerCount += TimeHelper.GetSystemDeltaTime();
                    shakingTime += TimeHelper.GetSystemDeltaTime();

                    // Amplitude and speed are scaled by the curve value sampled for this
                    // oscillation, so with the default flat curve every oscillation has the same
                    // size.
                    Vector3 speedRotation = shakeSpeedRotation * listScale[currentShakeCount];
                    Vector3 speedPosition = shakeSpeedPosition * listScale[currentShakeCount];

                    if (shakeTimePerCount <= timeStage1)
                    {
                        Vector3 distance = shakeTimePerCount * speedRotation;
                        Vector3 changeRotation = distance - distanceCacheRotation;
                        Quaternion includeQua = Quaternion.Euler(changeRotation);
                        distanceCacheRotation = distance;
                        this.transform.rotation *= includeQua;

                        //位移
                        distance = shakeTimePerCount * speedPosition;
                        changeRotation = distance - distanceCachePosition;
                        distanceCachePosition = distance;
                        // Position deltas are applied with x and y swapped, so shakePosition.x
                        // moves the transform along world y.
                        transform.position += new Vector3(changeRotation.y, changeRotation.x, changeRotation.z);

                        distanceTmp += changeRotation;
                    }
                    else if (shakeTimePerCount > timeStage1 && shakeTimePerCount <= timeStage2)
                    {
                        // Over the middle half, the offset runs linearly from +amplitude to
                        // -amplitude; e.g. with shakeRotation (0.5,0,0) and scale 1, x goes from
                        // 0.5 to -0.5 degrees.
                        Vector3 distance = shakeRotation * listScale[currentShakeCount] - (shakeTimePerCount - timeStage1) * speedRotation;
                        Vector3 changeRotation = distance - distanceCacheRotation;
                        Quaternion includeQua = Quaternion.Inverse(Quaternion.Euler(-changeRotation));
                        distanceCacheRotation = distance;
                        this.transform.rotation *= includeQua;
                        //位移
                        distance = shakePosition * listScale[currentShakeCount] - (shakeTimePerCount - timeStage1) * speedPosition;
                        changeRotation = distance - distanceCachePosition;
                        distanceCachePosition = distance;
                        transform.position += new Vector3(changeRotation.y, changeRotation.x, changeRotation.z);
                        distanceTmp += changeRotation;

                    }
                    else if (shakeTimePerCount > timeStage2 && shakeTimePerCount <= timeStage3)
                    {
                        Vector3 distance = -shakeRotation * listScale[currentShakeCount] + (shakeTimePerCount - timeStage2) * speedRotation;
                        Vector3 changeRotation = distance - distanceCacheRotation;
                        Quaternion includeQua = Quaternion.Euler(changeRotation);
                        distanceCacheRotation = distance;
                        this.transform.rotation *= includeQua;

                        //位移
                        distance = -shakePosition * listScale[currentShakeCount] + (shakeTimePerCount - timeStage2) * speedPosition;
                        changeRotation = distance - distanceCachePosition;
                        distanceCachePosition = distance;
                        transform.position += new Vector3(changeRotation.y, changeRotation.x, changeRotation.z);
                        distanceTmp += changeRotation;
                    }
                    else if (shakeTimePerCount > timeStage3)
                    {
                        // Reset removes whatever offset remains after the last stage-3 frame.
                        Reset();
                        // Reset has already incremented currentShakeCount, so after the final
                        // oscillation it equals shakeCount and Clean stops the shake; otherwise
                        // the next oscillation starts from 0.
                        if (currentShakeCount >= shakeCount)
                        {
                            Clean();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Undoes the rotation and position offset still cached, then moves on to the next
        /// oscillation.
        /// </summary>
        private void Reset()
        {
            Vector3 distance = Vector3.zero - distanceCacheRotation;
            Quaternion includeQua = Quaternion.Euler(distance);
            this.transform.rotation *= includeQua;
            //位移
            distance = Vector3.zero - distanceCachePosition;
            transform.position += new Vector3(distance.y, distance.x, distance.z);

            shakeTimePerCount = 0f;
            currentShakeCount++;
            distanceTmp += distance;
            distanceCacheRotation = Vector3.zero;
            distanceCachePosition = Vector3.zero;
        }

        public void Clean()
        {
            isShaking = false;
            distanceCacheRotation = Vector3.zero;
            distanceCachePosition = Vector3.zero;

            currentShakeCount = 0;
            delayTimer = 0f;
            shakingTime = 0f;
            distanceTmp = Vector3.zero;
        }

        /// <summary>
        /// Reset runs before ProcessShake's Clean zeroes the caches, so an offset left by an
        /// interrupted shake is removed from the transform instead of being lost.
        /// </summary>
        public void Shake(float pdelay, int pshakeCount, Vector3 pshakeRotation, Vector3 pshakePosition, AnimationCurve pshakeCurve)
        {
            Reset();
            this.delay = pdelay;
            this.shakeCount = pshakeCount;
            this.shakeRotation = pshakeRotation;
            this.shakePosition = pshakePosition;
            this.shakeCurve = pshakeCurve;

            ProcessShake();
        }
        public void ShakeNoParm()
        {
            Reset();
            ProcessShake();
        }
        private void ProcessShake()
        {
            this.Clean();
            // With the default curve (keys at 0 and 1) and shakeCount 4, oneShakeTime is 0.25,
            // timeStage1 0.0625, timeStage2 0.1875 and timeStage3 0.25. The curve needs at least
            // one key.
            finishTime = this.shakeCurve.keys[this.shakeCurve.keys.Length - 1].time;
            oneShakeTime = finishTime / shakeCount;

            // Speed is amplitude per quarter period, so stages 1 and 3 each cover one amplitude
            // and stage 2 covers two.
            shakeSpeedRotation = shakeRotation / (oneShakeTime / 4f);
            shakeSpeedPosition = shakePosition / (oneShakeTime / 4f);

            timeStage1 = 0.25f * oneShakeTime;
            timeStage2 = timeStage1 + 0.5f * oneShakeTime;
            timeStage3 = timeStage2 + 0.25f * oneShakeTime;

            isShaking = true;
            listScale.Clear();
            for (int i = 0; i < shakeCount; i++)
            {
                // Samples fall at i*finishTime/shakeCount, so the final key itself is never
                // sampled; e.g. 4 shakes over 1 second sample at 0, 0.25, 0.5 and 0.75.
                float time = finishTime / shakeCount * i;
                listScale.Add(shakeCurve.Evaluate(time));
            }
        }
    }
}
