/*
 * Fades out the AudioSource on this object by lowering its volume every 0.1 s until it reaches
 * zero, then stops repeating and runs the optional end action. FadeOut does nothing if no
 * AudioSource is attached.
 */
using System;
using UnityEngine;

/// <summary>
/// 音频淡化
/// </summary>
public class SoundFadeOut : MonoBehaviour {
    // 需要淡化的音频资源
    AudioSource audioSource;

    // 持续的时间
    float passTime;

    // 根据配置得到的重复速率(时间间隔，每次间隔之后，执行一次动作)
    float repeatedRate=0.1f;

    // 每次间隔之后，改变的音频时间
    float timeInterval;

    // 每次间隔之后,改变的音量大小
    float volumeInterval;

    // 结束之后，需要执行的动作
    Action EndAction;

    // 指定总共的时间
    public void FadeOut(float totalTime,Action endAction=null) {
        audioSource = gameObject.GetComponent<AudioSource>();
        if (audioSource == null) {
            return ;
        }

        // 初始化相关参数
        InitArguments(totalTime, endAction);

        // 每过一个间隔时间就执行声音变化一次
        InvokeRepeating("SoundDown", 0.0f, repeatedRate);
    }

    void InitArguments(float totalTime, Action endAction) {
        this.EndAction = endAction;
        passTime = 0.0f;
        timeInterval = repeatedRate;
        // The step per tick is volume × 0.1 / totalTime; for example, volume 1 over 2 s drops 0.05
        // per tick for 20 ticks. A zero or negative time uses the whole volume, so the sound mutes
        // on the first tick.
        volumeInterval = totalTime > 0.0f ? audioSource.volume * repeatedRate / totalTime : audioSource.volume;
    }

    void SoundDown() {
        passTime += timeInterval;
        audioSource.volume -= volumeInterval;
        if (audioSource.volume<=0.0f) {
            // CancelInvoke with no name stops every pending Invoke on this component, not just
            // SoundDown.
            CancelInvoke();
            if (EndAction!=null) {
                EndAction();
            }

        }
    }


}
