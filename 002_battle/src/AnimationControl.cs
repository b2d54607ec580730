/*
 * Drives an Animator by hand while PlotAnimationManager is not in play mode. Awake freezes the
 * animator, Update learns the named animation's length once that animation is current, and callers
 * then seek it by elapsed time or by progress. Until the length is known, both update methods only
 * start the named state, so its length can be read on a later frame.
 */
using System;
using UnityEngine;

public class AnimationControl : MonoBehaviour
{
    public bool isCycle = false;
    public Action<float> animationLengthGotCallback;
    /// <summary>
    /// Zero means the length is still unknown, which sends both update methods down their
    /// start-only path.
    /// </summary>
    public float oneAnimationTime = 0f; // 总共的时间
    private float timeCal = 0; // 动作过了多久了
    private Animator animator;

    private string m_animationName;
    bool haveTransfer;

    void Awake()
    {
        animator = GetComponent<Animator>();
        if (!PlotAnimationManager.Instance.isPlayMode)
        {
            // With speed zero the animator never advances by itself, so its position changes only
            // through Play with a normalized time.
            animator.speed = 0;
        }
    }

	// Update is called once per frame
	void Update () {
        if (!PlotAnimationManager.Instance.isPlayMode)
        {
            // The length is looked up only while it is still zero, so the first match is kept.
            if (oneAnimationTime == 0f)
            {
                var state = animator.GetCurrentAnimatorClipInfo(0);
                if (state.Length > 0 && state[0].clip.name.Equals(m_animationName))//动画名
                {
                    oneAnimationTime = state[0].clip.length;
                    if (animationLengthGotCallback != null)
                    {
                        animationLengthGotCallback(oneAnimationTime);
                    }
                }
            }
            // Falls back to matching the state name when no clip of that name is current.
            if (oneAnimationTime == 0f)
            {
                var state = animator.GetCurrentAnimatorStateInfo(0);
                if (state.IsName(m_animationName))
                {
                    oneAnimationTime = state.length;
                    if (animationLengthGotCallback != null)
                    {
                        animationLengthGotCallback(oneAnimationTime);
                    }
                }
            }
        }

	}

    /// <summary>
    /// 设置动画名字，用于检查评率动画的各部分总长
    /// </summary>
    public void SetAnimationName(string name)
    {
        m_animationName = name;
    }

    /// <summary>
    /// 通过流逝时间来计算
    /// </summary>
    public bool UpdateByExcuteTime(float time, string animationName = "Play", bool cycle = false)
    {
        bool isComplete = false;
        m_animationName = animationName;

        // Before the length is known, this returns false and just starts the state.
        if (oneAnimationTime == 0)
        {
            TransferToAnimation(animationName);
            return isComplete;
        }

        float progress = 0;
        if (cycle)
        {
            // Looping wraps the time, for example time 2.5 and length 1 gives progress 0.5.
            progress = (time % oneAnimationTime) / oneAnimationTime;
        }
        else
        {
            progress = time / oneAnimationTime;
            // Clamped, for example time 2.5 and length 2 gives 1.25, which is held at 1 and
            // reported as complete.
            if (progress > 1f)
            {
                progress = 1f;
            }
        }
        Debug.LogError("animator  "+animator.name+"  animationName  " + animationName+ "  progress  " + progress);
        animator.Play(animationName, 0, progress);
        if (progress == 1 && !cycle)
        {
            isComplete = true;
            return isComplete;
        }
        return isComplete;
    }

    /// <summary>
    /// 通过进度
    /// </summary>
    public void UpdateByProgress(float progress, string animationName = "Play")
    {
        m_animationName = animationName;

        if (oneAnimationTime != 0)
        {

            // Progress goes straight to Play as normalized time, without clamping.
            animator.Play(animationName, 0, progress);
            Debug.LogError("---------1");

        }
        else
        {
            TransferToAnimation(animationName);
            Debug.LogError("---------2");
        }
        
    }

    public void TransferToAnimation(string clipName)
    {
        animator.Play(clipName, 0);
    }
}
