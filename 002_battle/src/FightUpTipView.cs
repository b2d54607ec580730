/*
 * Shows a popup that counts a combat power figure up from its old value to its new one, then fades
 * out and closes. Show takes a list holding the final value and then the gain, and queues the
 * view. OnShowView reads both, picks a step size from the fightup config by the gain, starts the
 * label tweens and schedules refreshFight. refreshFight adds the step on each tick until the final
 * value is reached, then starts the root fade, whose finish closes the view.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class FightUpTipView : UIBaseView
{
    /// <summary>
    /// Total seconds the count-up is spread over; OnShowView divides it by the gain to get the tick
    /// interval.
    /// </summary>
    public const float time = 1.5f;
    [SerializeField]
    private UILabel addLabel;
    [SerializeField]
    private UILabel fightLabel;

    /// <summary>
    /// Filled by Show: index 0 is the final value and index 1 the gain; OnShowView reads both and
    /// then empties the list.
    /// </summary>
    private List<int> m_CurrentFights = new List<int>();
    private int currentFight;
    // 成功的战力
    public int maxFight;

    private TweenAlpha tweenAlpha;
    [SerializeField]
    private TweenPosition tweenPosition;

    [SerializeField]
    private TweenAlpha tweenAlpha2;
    [SerializeField]
    private TweenScale tweenScale;
    private int fightSpeed;

    private TweenAlpha mainViewAlpha;

    private GameObject effect;

    public static FightUpTipView Show(List<int> fights)
    {
        // A second entry of zero or less is rejected, since OnShowView divides by it.
        if (fights == null || fights.Count == 0 || (fights.Count >= 2 && fights[1] <= 0))
        {
            Debug.Log("<color=red>[FightUpTipView] Show error fights is null or empty !</color>");
            return null;
        }
        FightUpTipView fightUpView = UIManager.Instance.CreateViewToPopupList<FightUpTipView>(ViewID.FightUpTipView, null, null);
        fightUpView.m_CurrentFights.AddRange(fights);
        return fightUpView;
    }

    protected override void OnBindViewElements()
    {
        mainViewAlpha = transform.GetComponent<TweenAlpha>();
        // 战力增加label
        addLabel = gameObject.FindThenScript<UILabel>("offset/Label2");
        // 战力label
        fightLabel = gameObject.FindThenScript<UILabel>("offset/Label");

        effect = gameObject.FindCom("offset/fx_fight");

        tweenAlpha = gameObject.FindThenScript<TweenAlpha>(string.Empty);
        tweenAlpha2 = gameObject.FindThenScript<TweenAlpha>("offset/Label2");
        tweenScale = gameObject.FindThenScript<TweenScale>("offset/Label2");


        // Kept off until playTween resets and starts them.
        tweenAlpha2.enabled = false;
        tweenScale.enabled = false;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        ViewType = UIViewType.PopUp;
        ShowMode = UIViewShowMode.ExtenalStandalone;
        ColliderMode = UIViewColliderMode.None;
        LevelPriority = GameUtil.GetViewLevelPriority(ViewID.FightUpTipView);
    }

    protected override void OnShowView()
    {
        // Turning the effect off and then on makes it start again on every show.
        effect.SetActive(false);
        effect.SetActive(true);
        GetComponent<UIPanel>().alpha = 1;
        base.OnShowView();
        maxFight = m_CurrentFights[0];
        int up = m_CurrentFights[1];
        fightSpeed = 1;
        // Each row whose range holds the gain overwrites the step, so the last matching row wins;
        // with no match the step stays 1.
        foreach (var tables in global::CONFIG_fightup.fightup.Values())
        {
            if (up <= tables.fightingmax && up >= tables.fightingmin)
            {
                fightSpeed = tables.speed;
            }
        }
        currentFight = m_CurrentFights[0] - m_CurrentFights[1];
        addLabel.text = "+" + up;
        fightLabel.text = currentFight.ToString();
        playTween();
        // 动画效果
        var delay = time / up;
        if (delay <= 0.00001f) delay = 0.00002f;
        // Emptied so that an AddRange from a later Show on this instance starts at index 0 again.
        m_CurrentFights.Clear();
        // The method is named by a string, so renaming refreshFight means changing this call and
        // both CancelInvoke calls.
        InvokeRepeating("refreshFight", 0.5f, delay);
    }
    protected override void OnHideView(Action callbackAction = null)
    {
        base.OnHideView(callbackAction);
        // Stops the count if the view closes before it reaches the final value.
        CancelInvoke("refreshFight");
    }

    void refreshFight()
    {
        // A step of 0 from config ends the count at once. Example: final 1000, gain 300, step 10
        // takes 30 ticks from 700, and the next tick shows 1000 and starts the fade.
        if (currentFight >= maxFight || fightSpeed == 0)
        {
            fightLabel.text = maxFight.ToString();
            CancelInvoke("refreshFight");
            ShowHideTween();
        }
        else
        {
            currentFight += fightSpeed;
            fightLabel.text = currentFight.ToString();
        }
    }
    void ShowHideTween()
    {
        mainViewAlpha.enabled = true;
        mainViewAlpha.ResetToBeginning();
        mainViewAlpha.PlayForward();
        // The view closes only when the fade tween finishes.
        mainViewAlpha.SetOnFinished(HideView);
    }
    void HideView()
    {
        mainViewAlpha.enabled = false;
        uiManager.CloseView(ID);
    }

    void playTween()
    {
        tweenAlpha2.ResetToBeginning();
        tweenScale.ResetToBeginning();
        tweenScale.PlayForward();
        tweenAlpha2.PlayForward();

    }
}
