/*
 * Loops an entry animation: heroes play on a table, a chest opens to reveal a reward icon, and
 * then the heroes resume. StartPlayAnim loads the icon, stores the callbacks and hero count, and
 * starts a real-time timer. Update fires after speedTime seconds and starts the PlayBoxEffect
 * coroutine. That coroutine stops the heroes, calls the stop callback and plays the chest effect
 * and icon tweens. It then restarts the heroes, calls the replay callback and rearms the timer.
 * ResetPlayAnim stops the timer and hides the chest effect.
 */
using UnityEngine;
using System.Collections;
using System;

public class GroupSecretEntryHeroPlay : MonoBehaviour
{
    private GameObject boxEffect;

    private UITexture boxTexture;

    /// <summary>
    /// Seconds of hero animation before each chest reveal.
    /// </summary>
    private int speedTime = 10;

    private Animator[] heroAnim = new Animator[3];
    private float startTime;

    private bool isPlay;

    private Animator tableAnim;

    private int heroCount;

    private Action animStop;
    private Action animReplay;

    private UITexture resTex;

    private string closePath = "Assets/Textures/UI/SmallTex/BlendTex/ChestClose_01.png";
    private string openPath = "Assets/Textures/UI/SmallTex/BlendTex/ChestOpen_01.png";

    private TweenScale tweenScale;
    private TweenPosition tweenPosition;
    private TweenAlpha[] tweenAlpha;
    void Awake()
    {
        // Three hero slots; heroCount decides which of them are shown.
        heroAnim[0] = gameObject.FindCom("HeadTable/Hero_01").GetComponent<Animator>();
        heroAnim[1] = gameObject.FindCom("HeadTable/Hero_02").GetComponent<Animator>();
        heroAnim[2] = gameObject.FindCom("HeadTable/Hero_03").GetComponent<Animator>();
        tableAnim = gameObject.FindCom("HeadTable").GetComponent<Animator>();
        boxEffect = gameObject.FindCom("fx_Openchest");
        boxTexture = gameObject.FindThenScript<UITexture>("Sprite");

        resTex = gameObject.FindThenScript<UITexture>("fx_Openchest/Explore");
        tweenScale = resTex.GetComponent<TweenScale>();
        tweenPosition = resTex.GetComponent<TweenPosition>();
        tweenAlpha = resTex.GetComponents<TweenAlpha>();

        // Loads the closed chest image, then hides it until the reveal.
        SetBoxTexture(false);
        boxTexture.gameObject.SetActive(false);


    }

    void Update()
    {
        if (isPlay)
        {
            // Uses real time since startup, so Time.timeScale does not stretch the wait. isPlay is
            // cleared before the coroutine starts, so the reveal fires once per cycle.
            float nowTime = Time.realtimeSinceStartup;
            if (nowTime - startTime >= speedTime)
            {
                isPlay = false;
                PlayAnimFunc();
            }
        }
    }

    private void PlayAnimFunc()
    {
        StartCoroutine(PlayBoxEffect());
    }

    /// <summary>
    /// Timeline: heroes stop at 0 s, the chest effect restarts at 1 s, the icon tweens and open
    /// chest appear at 1.5 s, and everything is hidden with the heroes resumed at 3.5 s. With
    /// speedTime 10, a full cycle takes about 13.5 s.
    /// </summary>
    private IEnumerator PlayBoxEffect()
    {
        SetBoxTexture(false);
        SetHeroAnim(false);
        if (animStop != null)
        {
            animStop();
        }

        yield return new WaitForSeconds(1);
        // Turned off and then on so the effect object is reactivated on every cycle.
        boxEffect.SetActive(false);
        boxEffect.SetActive(true);

        yield return new WaitForSeconds(0.5f);
        PlayTexTween();
        SetBoxTexture(true);

        yield return new WaitForSeconds(2);
        boxEffect.SetActive(false);
        boxTexture.gameObject.SetActive(false);

        SetHeroAnim(true);
        startTime = Time.realtimeSinceStartup;
        if (animReplay != null)
        {
            animReplay();
        }
        isPlay = true;
    }

    private void PlayTexTween()
    {
        //播放【Tween Scale】组件
        tweenScale.enabled = false;
        // Each tween is disabled, re-enabled, reset and played forward, so it replays from its
        // start on every reveal.
        tweenScale.enabled = true;
        tweenScale.ResetToBeginning();
        tweenScale.PlayForward();
        //播放【Tween Position】组件
        tweenPosition.enabled = false;
        tweenPosition.enabled = true;
        tweenPosition.ResetToBeginning();
        tweenPosition.PlayForward();
        //播放【Tween Alpha】组件
        foreach (TweenAlpha ta in tweenAlpha)
        {
            ta.enabled = false;
            ta.enabled = true;
            ta.ResetToBeginning();
            ta.PlayForward();
        }
    }
    /// <summary>
    /// 控制Hero显示条目
    /// </summary>
    /// <param name="show"></param>
    private void ShowHeroItem(bool show)
    {
        // With one hero, only the middle slot (index 1) shows. Otherwise the first heroCount slots
        // follow show and the rest are hidden; for example, heroCount 2 shows slots 0 and 1.
        if (heroCount != 1)
        {
            for (int i = 0; i < heroCount; i++)
            {
                heroAnim[i].gameObject.SetActive(show);
            }
            for (int i = heroCount; i < heroAnim.Length; i++)
            {
                heroAnim[i].gameObject.SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < heroAnim.Length; i++)
            {
                if (i==1)
                {
                    heroAnim[i].gameObject.SetActive(true);
                }
                else
                {
                    heroAnim[i].gameObject.SetActive(false);
                }
            }
        }

    }

    /// <summary>
    /// 设置Hero动画
    /// </summary>
    /// <param name="isPlay"></param>
    private void SetHeroAnim(bool isPlay)
    {
        if (isPlay)
        {
            // The table object is toggled off and on before its Animator is enabled, so the
            // animation starts over.
            tableAnim.gameObject.SetActive(false);
            tableAnim.gameObject.SetActive(true);
        }
        tableAnim.enabled = isPlay;

        // Uses the same slot rule as ShowHeroItem. In the multi-hero case, slots beyond heroCount
        // keep their current enabled state.
        if (heroCount != 1)
        {
            for (int i = 0; i < heroCount; i++)
            {
                if (null == heroAnim[i])
                {
                    continue;
                }
                heroAnim[i].enabled = isPlay;
            }
        }
        else
        {
            for (int i = 0; i < heroAnim.Length; i ++)
            {
                if (null == heroAnim[i])
                {
                    continue;
                }

                if (i==1)
                {
                    heroAnim[i].enabled = true;
                }
                else
                {
                    heroAnim[i].enabled = false;
                }
            }
        }
    }
    /// <summary>
    /// 设置宝箱显示
    /// </summary>
    /// <param name="open"></param>
    private void SetBoxTexture(bool open)
    {
        // Shows the chest and swaps its image between the open and closed asset paths.
        boxTexture.gameObject.SetActive(true);
        string path = string.Empty;
        if (open)
        {
            path = openPath;
        }
        else
        {
            path = closePath;
        }
        GameUtil.SetTextureAndAlphaMask(boxTexture, path, ViewID.Invaild);
    }

    /// <summary>
    /// 开始动画
    /// </summary>
    /// <param name="resId"></param>
    /// <param name="heroNum"></param>
    /// <param name="start"></param>
    /// <param name="stop"></param>
    public void StartPlayAnim(int resId, int heroNum, Action start, Action stop)
    {
        // A missing resource row only logs an error; the rest of the setup still runs with resTex
        // unchanged.
        GroupSecretResourceCfg resCfg = GroupSecretResourceCfgHelper.instance.GetCfg(resId.ToString());
        if (resCfg != null)
        {
            GameUtil.LoadItemIcon(resTex, resCfg.Reward, ViewID.Invaild);
        }
        else
        {
            GameDebug.LogError(string.Format("GroupSecretResourceCfg 中不存在id为{0}的配置", resId));
        }

        animReplay = start;
        animStop = stop;
        heroCount = heroNum;
        // When there are more heroes than the three slots, the callbacks and heroCount are already
        // stored but the timer is never started, so nothing plays.
        if (heroNum > heroAnim.Length)
        {
            GameDebug.LogError(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("610").Text);
            return;
        }
        ShowHeroItem(true);
        SetHeroAnim(true);
        startTime = Time.realtimeSinceStartup;
        isPlay = true;

    }
    /// <summary>
    /// 结束动画
    /// </summary>
    public void ResetPlayAnim()
    {
        // Clears the timer and hides the chest effect; hero objects and animators are left as they
        // are.
        isPlay = false;
        startTime = 0;
        boxEffect.SetActive(false);
    }
}
