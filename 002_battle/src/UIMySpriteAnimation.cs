/*
 * Plays a frame sequence as a crossfade between two child UI2DSprites, SpriteUp and SpriteDown,
 * each driven by a TweenAlpha. Start configures both tweens from the public fade settings. At each
 * interval, Update loads the next frame into the sprite that is not fully opaque, fades it in, and
 * fades the visible sprite out. After the last frame it either wraps to the first or, with loop
 * off, runs the onFinished delegates. Pause and ResetToBeginning only change the flag and index
 * that Update reads.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 功能：通过序列图片实现动画，挂在Sprite下
/// </summary>
public class UIMySpriteAnimation : MonoBehaviour
{
    /// <summary>
    /// 当前播放进度
    /// </summary>
    private int m_Index;
    /// <summary>
    /// 是否开始
    /// </summary>
    private bool bStart = true;
    /// <summary>
    /// 播放时间（单位：秒）
    /// </summary>
    public float PlayTime;
    /// <summary>
    /// 渐变时间（单位：秒）
    /// </summary>
    public float GradientTime;
    /// <summary>
    /// 渐变从
    /// </summary>
    public float GradualFrom;
    /// <summary>
    /// 渐变到
    /// </summary>
    public float GradualTo;
    /// <summary>
    /// 播放所有帧
    /// </summary>
    public Sprite[] frames;
    /// <summary>
    /// 计时器
    /// </summary>
    public float m_Timer;
    /// <summary>
    /// 开始是否会受Time.scale
    /// </summary>
    public bool ignoreTimeScale = true;
    /// <summary>
    /// 是否循环播放
    /// </summary>
    public bool loop = true;
    // 移动渐变
    private GameObject m_SpriteUp;
    private GameObject m_SpriteDown;
    /// <summary>
    /// Callbacks run through EventDelegate.Execute once a non-looping sequence steps past its last
    /// frame.
    /// </summary>
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    public bool isPlaying
    {
        get { return bStart; }
        set { bStart = value; }
    }
    /// <summary>
    /// Set replaces every callback in onFinished with the given one; Add appends it to the list.
    /// </summary>
    public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }
    public void SetOnFinished(EventDelegate del) { EventDelegate.Set(onFinished, del); }
    public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }
    public void AddOnFinished(EventDelegate del) { EventDelegate.Add(onFinished, del); }

    private void Start()
    {
        // Both children must exist with TweenAlpha and UI2DSprite components, or these lookups
        // throw.
        m_SpriteUp = transform.Find("SpriteUp").gameObject;
        m_SpriteUp.GetComponent<TweenAlpha>().duration = GradientTime;
        m_SpriteUp.GetComponent<TweenAlpha>().from = GradualFrom;
        m_SpriteUp.GetComponent<TweenAlpha>().to = GradualTo;
        m_SpriteDown = transform.Find("SpriteDown").gameObject;
        m_SpriteDown.GetComponent<TweenAlpha>().duration = GradientTime;
        m_SpriteDown.GetComponent<TweenAlpha>().from = GradualFrom;
        m_SpriteDown.GetComponent<TweenAlpha>().to = GradualTo;
        // Each interval includes the fade, e.g. PlayTime 2 and GradientTime 0.5 give a new frame
        // every 2.5 s.
        PlayTime = PlayTime + GradientTime;
        m_Timer = PlayTime;
    }

    private void Update()
    {
        if (bStart)
        {
            m_Timer -= Time.deltaTime;
            if (m_Timer < 0 && loop == true)
            {
                // The timer resets before the swap, so the next interval starts counting even when
                // no sprite is at full alpha.
                m_Timer = PlayTime;
                {
                    // Starting from the initial 0, the first step gives 1, so the first frame this
                    // code assigns is frames[1].
                    m_Index = ++m_Index;
                    // An exact alpha of 1 marks the sprite currently shown; if neither sprite is
                    // at 1 (mid-fade), the index still advances but nothing is swapped.
                    if (m_SpriteUp.GetComponent<UI2DSprite>().alpha == 1f)
                    {
                        if (m_Index < frames.Length && frames != null)
                        {
                            m_SpriteDown.GetComponent<UI2DSprite>().sprite2D = frames[m_Index];
                            m_SpriteUp.GetComponent<TweenAlpha>().PlayReverse();
                            m_SpriteDown.GetComponent<TweenAlpha>().PlayForward();
                        }
                        else
                        {
                            // Past the last frame, e.g. index 4 with 4 frames, looping wraps to
                            // frames[0], and the next step gives 1.
                            m_Index = 0;
                            m_Timer = PlayTime;
                            m_SpriteDown.GetComponent<UI2DSprite>().sprite2D = frames[m_Index];
                            m_SpriteUp.GetComponent<TweenAlpha>().PlayReverse();
                            m_SpriteDown.GetComponent<TweenAlpha>().PlayForward();
                        }
                    }
                    else if (m_SpriteDown.GetComponent<UI2DSprite>().alpha == 1f)
                    {
                        if (m_Index < frames.Length && frames != null)
                        {
                            m_SpriteUp.GetComponent<UI2DSprite>().sprite2D = frames[m_Index];
                            m_SpriteDown.GetComponent<TweenAlpha>().PlayReverse();
                            m_SpriteUp.GetComponent<TweenAlpha>().PlayForward();
                        }
                        else
                        {
                            m_Index = 0;
                            m_Timer = PlayTime;
                            m_SpriteUp.GetComponent<UI2DSprite>().sprite2D = frames[m_Index];
                            m_SpriteDown.GetComponent<TweenAlpha>().PlayReverse();
                            m_SpriteUp.GetComponent<TweenAlpha>().PlayForward();
                        }
                    }
                }
            }
            else if (m_Timer < 0 && loop == false)
            {
                m_Timer = PlayTime;
                {
                    m_Index = ++m_Index;
                    if (m_SpriteUp.GetComponent<UI2DSprite>().alpha == 1f)
                    {
                        if (m_Index < frames.Length && frames != null)
                        {
                            m_SpriteDown.GetComponent<UI2DSprite>().sprite2D = frames[m_Index];
                            m_SpriteUp.GetComponent<TweenAlpha>().PlayReverse();
                            m_SpriteDown.GetComponent<TweenAlpha>().PlayForward();
                        }
                        else
                        {
                            // With loop off the index keeps rising, so each later interval lands
                            // here again and reruns onFinished while isPlaying stays true.
                            EventDelegate.Execute(onFinished);
                        }
                    }
                    else if (m_SpriteDown.GetComponent<UI2DSprite>().alpha == 1f)
                    {
                        if (m_Index < frames.Length && frames != null)
                        {
                            m_SpriteUp.GetComponent<UI2DSprite>().sprite2D = frames[m_Index];
                            m_SpriteDown.GetComponent<TweenAlpha>().PlayReverse();
                            m_SpriteUp.GetComponent<TweenAlpha>().PlayForward();
                        }
                        else
                        {
                            EventDelegate.Execute(onFinished);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 暂停播放
    /// </summary>
    public void Pause()
    {
        bStart = false;
    }

    /// <summary>
    /// 回到动画开始
    /// </summary>
    public void ResetToBeginning()
    {
        // Set to -1 so the next Update step increments it to 0 and shows frames[0].
        m_Index = -1;
        bStart = true;
    }
}
