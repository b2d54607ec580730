/*
 * Shakes this object's transform in place. Shake sets the parameters, ProcessShake splits the
 * curve's length into shakeCount equal cycles, and Update then moves rotation and position each
 * frame by only the change since the previous frame. The offset applied so far is kept in
 * distanceCacheRotation and distanceCachePosition, so Reset can take it off at the end of each
 * cycle; position therefore returns to where it started, and so does rotation when shakeRotation
 * has a single non-zero axis. Each cycle's amplitude is scaled by the curve's value at the start
 * of that cycle.
 */
using UnityEngine;
using System.Collections.Generic;
[RequireComponent(typeof(Transform))]
public class ShakeTransformHandler : MonoBehaviour
{
    public float delay = 0;
    float delayTimer = 0;

    public int shakeCount = 4;
    //四分一到二分又一四分自减，剩四分之一自加
    float timeStage1;
    float timeStage2;
    float timeStage3;

    public Vector3 shakeRotation = new Vector3(0.5f, 0, 0);
    public Vector3 shakePosition = Vector3.zero;
    public AnimationCurve shakeCurve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1));

    int currentShakeCount = 0;
    float shakeTimePerCount;
    float oneShakeTime;
    float finishTime = 0.3f;

    Vector3 shakeSpeedRotation = Vector3.zero;
    Vector3 shakeSpeedPosition = Vector3.zero;

    private Vector3 distanceCacheRotation = new Vector3(0, 0, 0);
    private Vector3 distanceCachePosition = new Vector3(0, 0, 0);
    bool isShaking = false;
    float shakingTime = 0;
    float timeCache = 0;
    List<float> listScale = new List<float>();
    Vector3 distanceTmp = Vector3.zero;
    /// <summary>
    /// Worked example: Shake with a curve keyed at times 0 and 1, four cycles and shakeRotation
    /// (0.5, 0, 0) gives cycles of 0.25 s, stage ends at 0.0625, 0.1875 and 0.25 s, and a speed of
    /// 8 degrees per second, so the x rotation goes from 0 up to 0.5, down to -0.5 and back to 0 in
    /// each cycle. Time comes from TimeHelper.GetSystemDeltaTime, so the shake follows
    /// Time.timeScale.
    /// </summary>
    void Update()
    {
        
        if (isShaking)
        {
            // The frame on which the delay runs out still returns, so the first movement happens
            // on the frame after it.
            if (delayTimer < delay)
            {
                delayTimer += battle.TimeHelper.GetSystemDeltaTime();
                return;
            }
            
            shakeTimePerCount += battle.TimeHelper.GetSystemDeltaTime();

            shakingTime += battle.TimeHelper.GetSystemDeltaTime();
            {
                Vector3 speedR = shakeSpeedRotation * listScale[currentShakeCount];
                Vector3 speedP = shakeSpeedPosition * listScale[currentShakeCount];
                if (shakeTimePerCount <= timeStage1)
                {
                    Vector3 currentR = shakeTimePerCount * speedR;
                    Vector3 distanceR = currentR - distanceCacheRotation;
                    Quaternion intervalR = Quaternion.Euler(distanceR);
                    distanceCacheRotation = currentR;
                    transform.rotation = transform.rotation * intervalR;

                    Vector3 currentP = shakeTimePerCount * speedP;
                    Vector3 distanceP = currentP - distanceCachePosition;
                    distanceCachePosition = currentP;
                    // Position deltas are applied with x and y swapped, so a shakePosition of (1,
                    // 0, 0) moves the object along y.
                    transform.position += new Vector3(distanceP.y, distanceP.x, distanceP.z);
                    distanceTmp += distanceP;
                }
                else if (shakeTimePerCount > timeStage1 && shakeTimePerCount <= timeStage2)
                {
                    // Stage two goes from plus the scaled amplitude down to minus it over half a
                    // cycle, at the same speed as stage one.
                    Vector3 currentR = shakeRotation * listScale[currentShakeCount] - (shakeTimePerCount - timeStage1) * speedR;
                    Vector3 distanceR = currentR - distanceCacheRotation;
                    // The step applied is the inverse of Euler(-delta); for a single-axis delta
                    // this equals Euler(delta), the same form that stages one and three use.
                    Quaternion intervalR = Quaternion.Euler(-distanceR);
                    intervalR = Quaternion.Inverse(intervalR);
                    distanceCacheRotation = currentR;
                    transform.rotation = transform.rotation * intervalR;

                    currentR = shakePosition * listScale[currentShakeCount] - (shakeTimePerCount - timeStage1) * speedP;
                    distanceR = currentR - distanceCachePosition;
                    distanceCachePosition = currentR;
                    transform.position += new Vector3(distanceR.y, distanceR.x, distanceR.z);

                    distanceTmp += distanceR;
                }
                else if (shakeTimePerCount > timeStage2 && shakeTimePerCount <= timeStage3)
                {

                    // Stage three climbs from minus the scaled amplitude back to zero over the
                    // last quarter cycle.
                    Vector3 currentR = -shakeRotation * listScale[currentShakeCount] + (shakeTimePerCount - timeStage2) * speedR;
                    Vector3 distanceR = currentR - distanceCacheRotation;
                    Quaternion intervalR = Quaternion.Euler(distanceR);
                    distanceCacheRotation = currentR;
                    transform.rotation = transform.rotation * intervalR;

                    currentR = -shakePosition * listScale[currentShakeCount] + (shakeTimePerCount - timeStage2) * speedP;
                    distanceR = currentR - distanceCachePosition;
                    distanceCachePosition = currentR;
                    transform.position += new Vector3(distanceR.y, distanceR.x, distanceR.z);

                    distanceTmp += distanceR;
                }
                else if (shakeTimePerCount > timeStage3)
                {
                    // Reset takes off the leftover offset and advances currentShakeCount; Clean
                    // stops the shake only after shakeCount cycles, which also keeps the listScale
                    // index within range.
                    Reset();
                    if (currentShakeCount >= shakeCount)
                    {
                        Clean();
                    }
                }

            }


        }
    }
    void Reset()
    {
        // Subtracting the cached offset takes off what the cycle still has applied, since a frame
        // seldom lands exactly on timeStage3.
        Vector3 currentExtra = Vector3.zero - distanceCacheRotation;
        Quaternion intervalR = Quaternion.Euler(currentExtra);

        transform.rotation = transform.rotation * intervalR;
        currentExtra = Vector3.zero - distanceCachePosition;
        transform.position += new Vector3(currentExtra.y, currentExtra.x, currentExtra.z);

        shakeTimePerCount = 0;
        currentShakeCount++;//min 1
        distanceTmp += currentExtra;
        distanceCacheRotation = Vector3.zero;
        distanceCachePosition = Vector3.zero;
    }

    public void Clean()
    {
        isShaking = false;
        distanceCacheRotation = Vector3.zero;
        distanceCachePosition = Vector3.zero;
        currentShakeCount = 0;
        delayTimer = 0;
        shakingTime = 0;
        distanceTmp = Vector3.zero;
    }


    /// <summary>
    /// Reset runs first so that any offset left by a shake still in progress is taken off the
    /// transform before the new parameters replace it; its count change is then cleared by Clean
    /// inside ProcessShake.
    /// </summary>
    public void Shake(float pdelay, int pshakeCount, Vector3 pshakeRotation, Vector3 pshakePosition, AnimationCurve pshakeCurve)
    {
        Reset();
        delay = pdelay;
        shakeCount = pshakeCount;
        shakeRotation = pshakeRotation;
        shakePosition = pshakePosition;
        shakeCurve = pshakeCurve;
        ProcessShake();
    }

    /// <summary>
    /// shakeCurve needs at least one key, and shakeCount must be above 0: with 0 the float division
    /// does not throw, but listScale stays empty and the next Update fails on listScale[0]. The
    /// speed is the amplitude divided by a quarter cycle, so stage one reaches full amplitude
    /// exactly at timeStage1.
    /// </summary>
    void ProcessShake()
    {
        Clean();
        finishTime = shakeCurve.keys[shakeCurve.keys.Length - 1].time;
        oneShakeTime = finishTime / shakeCount;
        shakeSpeedRotation = shakeRotation / (oneShakeTime / 4);
        shakeSpeedPosition = shakePosition / (oneShakeTime / 4);
        timeStage1 = 0.25f * oneShakeTime;
        timeStage2 = timeStage1 + 0.5f * oneShakeTime;
        timeStage3 = timeStage2 + 0.25f * oneShakeTime;
        isShaking = true;
        listScale.Clear();
        // Cycle i uses the curve value at finishTime / shakeCount * i; with a 0.3 s curve and 3
        // cycles that samples 0, 0.1 and 0.2, never the last key.
        for (var i = 0; i < shakeCount; i++)
        {
            var curentProcess = finishTime / shakeCount * i;
            listScale.Add(shakeCurve.Evaluate(curentProcess));
        }
    }
}
