/*
 * The world boss result panel. ShowView opens it through UIManager and passes it straight to the
 * caller's init callback, which must call SetBtnNextEvt before UpdateView because the auto loop
 * invokes the stored Next callback. UpdateView cancels any earlier loop, fills the damage and
 * reward labels from WBUserDataHolder and starts PlayAction. PlayAction hides the content for 3.5
 * seconds and then plays the scale tween. When the tween finishes and auto-fight is on, a
 * one-second loop counts down from setting CountDownTime and presses Next at zero.
 */
using UnityEngine;
using GameFramework;
using System.Collections;
using System;

using MultiTasks;
using WorldBoss;

public class WBFightEndView : UIBaseView, IViewAnimation
{
    /// <summary>
    /// Child paths under the view's root object, resolved once in OnBindViewElements.
    /// </summary>
    private const string TotalHarmPath = "Win/TotalHarm/Harm";
    private const string CurHarmPaht = "Win/CurHarm/Harm";
    private const string RewardPath = "Win/Reward";

    private const string BtnBattleDataPath = "Win/hurtValuButton";
    private const string BtnNextPath = "Win/ToIndex";
    private const string NextLabelPath = "Win/ToIndex/Label";
    private const string tweenStr = "Win/BG";
    private const string Offset = "Win";

    private UILabel m_TotalHarm;
    private UILabel m_CurHarm;
    private UILabel m_Reward;
    private UIButton m_BtnBattleData;
    private UIButton m_BtnNext;
    private UILabel m_NextLabel;
    /// <summary>
    /// Handle that stops the running AsynUITask loop; DoOnceNull calls it and clears it, so it runs
    /// at most once.
    /// </summary>
    private Action cancel;
    private TweenScale m_TweenScale;
    private Action animationFinishAction;
    private GameObject m_offset;

    /// <summary>
    /// Seconds left before Next fires on its own; -1 means no countdown has started.
    /// </summary>
    private float loopTime;

    private Action onNextBtnCallback;

    public WBFightEndView()
    {
    }
    
    public static void ShowView(Action<WBFightEndView> InitFunP)
    {
        InitFunP(UIManager.Instance.ShowView<WBFightEndView>(ViewID.WB_FightEndView));
    }

    protected override void OnBindViewElements()
    {
        m_TotalHarm = gameObject.FindThenScript<UILabel>(TotalHarmPath);
        m_CurHarm = gameObject.FindThenScript<UILabel>(CurHarmPaht);
        m_Reward = gameObject.FindThenScript<UILabel>(RewardPath);
        m_BtnBattleData = gameObject.FindThenScript<UIButton>(BtnBattleDataPath);
        m_BtnNext = gameObject.FindThenScript<UIButton>(BtnNextPath);
        m_TweenScale = gameObject.FindThenScript<TweenScale>(tweenStr);
        m_NextLabel = gameObject.FindThenScript<UILabel>(NextLabelPath);
        m_offset = gameObject.FindCom(Offset);
    }


    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        ViewType = UIViewType.Normal;
        ShowMode = UIViewShowMode.ExtenalStandalone;
        ColliderMode = UIViewColliderMode.WithBg;
        ColliderEvent = null;
    }

    protected override void ResetView()
    {
        // The tween is rewound so the next EnterAnimation plays from its first frame.
        base.ResetView();
        ResetAnimation();
    }

    public void SetBtnBattleDataEvt(Action CallBack)
    {
        m_BtnBattleData.SetClickEvent(CallBack);
    }

    public void SetBtnNextEvt(Action CallBack)
    {
        // Binding a new callback also resets the countdown, so a later loop starts from a known
        // state.
        loopTime = -1;
        onNextBtnCallback = CallBack;
        m_BtnNext.SetClickEvent(CallBack);
    }

    public void UpdateView()
    {
        // The old loop is cancelled first, so a reused panel never runs two countdowns at once.
        CancelRunLoop();
        var data = WBUserDataHolder.Instance.Get();
        m_TotalHarm.text = data.TotalHurt.ToString();
        m_CurHarm.text = data.LastHurt.ToString();
        m_Reward.text = data.LastAwardCoin.ToString();

        StartCoroutine(PlayAction());
    }

    void UpdateNextBtnInternal()
    {
        var isAutoFight = WBBattleReadyViewLogic.Instance.IsAutoFight();
        if (isAutoFight)
        {
            var setCfg = WBSettingCfgHelper.instance.GetCfg("1");
            loopTime = setCfg.CountDownTime;
            // Example with CountDownTime 5: the label shows 4, 3, 2 and 1. On 0 the loop is
            // cancelled before Next runs, and the label switches to text "705".
            AsynUITask.RunLoop(this, 1f,
                () => 
                {
                    loopTime--;
                    if (loopTime == 0)
                    {
                        cancel = cancel.DoOnceNull();
                        onNextBtnCallback();
                    }
                    UpdateNextBtnText((int)loopTime);
                }, out cancel);
        }
    }

    void CancelRunLoop()
    {
        if (cancel != null)
        {
            cancel = cancel.DoOnceNull();
        }
    }

    void UpdateNextBtnText(int t)
    {
        if (t > 0)
        {
            // The label is text "1058" followed by the seconds left and a closing bracket.
            m_NextLabel.text = CodeChineseHelper.instance.GetCfg("1058").Text + t + ")";
        }
        else
        {
            m_NextLabel.text = CodeChineseHelper.instance.GetCfg("705").Text;
        }
    }

    IEnumerator PlayAction()
    {
        m_offset.SetActive(false);
        // The content stays hidden for 3.5 seconds, which covers the 2-second battle tip that
        // WBFightEndLogic shows before opening the panel.
        yield return new WaitForSeconds(3.5f);
        m_offset.SetActive(true);
        EnterAnimation(() => 
        {
            animationFinishAction.DoOnceNull();
            // The auto countdown starts only after the enter animation ends, or at once when there
            // is no tween.
            UpdateNextBtnInternal();
        });
    }

    public void EnterAnimation(EventDelegate.Callback onComplete)
    {
        if (m_TweenScale)
        {
            m_TweenScale.PlayForward();
            // EventDelegate.Set replaces any earlier onFinished handlers, so only this completion
            // callback runs.
            if (onComplete != null)
                EventDelegate.Set(m_TweenScale.onFinished, onComplete);
        }
        else
        {
            if (onComplete != null)
            {
                onComplete();
            }
        }
    }

    public void QuitAnimation(EventDelegate.Callback onComplete)
    {
        // With a tween present, only the reverse play starts and onComplete is not called here.
        if (m_TweenScale)
        {
            m_TweenScale.PlayReverse();
        }
        else
        {
            if (onComplete != null)
            {
                onComplete();
            }
        }
    }

    public void ResetAnimation()
    {
        if (m_TweenScale)
        {
            m_TweenScale.ResetToBeginning();
        }
    }
}
