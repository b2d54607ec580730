/*
 * Revive countdown panel. It binds its labels and button by child path and shows the revive cost
 * when bound. It also exposes setters for the countdown, the button text and the button click,
 * which WBReAliveLogic drives. Hiding the view notifies WBBattleReadyViewLogic.
 */
using System;
using UnityEngine;
using GameFramework;
using WorldBoss;
/// <summary>
/// 世界BOSS运维界面
/// </summary>
public class WBReAliveView : UIBaseView
{
    private static Action<WBReAliveView> initFun;
    private UILabel m_TimeLabel;
    private UILabel m_Diamonds;
    private UIButton m_BtnRelive;
    private UILabel m_BtnLabel;
    public static WBReAliveView ShowView(Action<WBReAliveView> initFunc)
    {
        // initFunc runs right after the view is shown, so the click handler is wired before the
        // caller sets the countdown.
        initFun = initFunc;
        WBReAliveView ruleView = UIManager.Instance.ShowView<WBReAliveView>(ViewID.WB_ReAliveView);
        initFunc(ruleView);
        return ruleView;
    }
    #region 按鈕响应

    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
        // The ready view logic is notified after the base hide has run.
        WBBattleReadyViewLogic.Instance.ReliveNotify();
    }
    #endregion
    private const string TimeLabelPath = "Time";
    private const string DiamondsPath = "Diamonds";
    private const string BtnRelivePath = "BtnReAlive";
    private const string BtnLabelPath = "BtnReAlive/Label";

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        m_TimeLabel = gameObject.FindThenScript<UILabel>(TimeLabelPath);
        m_Diamonds = gameObject.FindThenScript<UILabel>(DiamondsPath);
        m_BtnRelive = gameObject.FindThenScript<UIButton>(BtnRelivePath);
        m_BtnLabel = gameObject.FindThenScript<UILabel>(BtnLabelPath);
        // The cost is read once, at bind time, from WBFightHelper; this class sets m_Diamonds
        // nowhere else.
        SetReAliveCost();
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        m_ViewProperty.viewType = UIViewType.Normal;
        m_ViewProperty.showMode = UIViewShowMode.NeedBackgroundView;
        m_ViewProperty.colliderMode = UIViewColliderMode.None;
        // The collider event is an empty handler.
        m_ViewProperty.colliderEvent = () => { return; };
    }
    
    public void SetBtnAliveEvt(Action CallBack)
    {
        m_BtnRelive.SetClickEvent(CallBack);
    }
    private void SetReAliveCost()
    {
        m_Diamonds.text = WBFightHelper.GetHelper().GetReliveCost().ToString();
    }
    /// <summary>
    /// 设置倒计时文字
    /// </summary>
    public void SetCountDownText(int time)
    {
        m_TimeLabel.text = time.ToString();
    }

    public void SetReliveBtnText(int autoReliveTime)
    {
        // Above zero, the label is code text 1072 followed by the seconds and a closing
        // parenthesis (5 → text + "5)"); zero or less shows code text 1073.
        if (autoReliveTime > 0)
        {
            m_BtnLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1072").Text + (autoReliveTime) + ")";
        }
        else
        {
            m_BtnLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1073").Text;
        }
    }

}
