/*
 * Popup that shows the rule text in a scrolling label. show hands the setup callback to
 * UIManager.ShowView and also calls it directly with the returned view, so the logic guards
 * against a null view. InitViewProperty applies popup settings and the background collider mode.
 * OnBindViewElements caches the close button and label that SetViewHideEvent and UpdateView need,
 * and OnShowView forwards to any stored show callback.
 */
using System;
using GameFramework;
using UnityEngine;

/// <summary>
/// 组队战玩法界面
/// </summary>
public class TeamBattleRuleView : UIBaseView
{
    private Action<TeamBattleRuleView> onShowViewEvent = null;

    private GameObject hideViewBtn = null;

    private UILabel ruleDes;

    public static void show(Action<TeamBattleRuleView> viewEvent)
    {
        TeamBattleRuleView view =
            UIManager.Instance.ShowView<TeamBattleRuleView>(ViewID.UI_TeamBattleRuleView,
                (baseView) => { viewEvent(baseView as TeamBattleRuleView); });
        //兼容lua时机问题
        viewEvent(view);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();


        SetPopupViewProperty();
        //点击空白 返回
        ColliderMode = UIViewColliderMode.WithBg;
        ShowMode = UIViewShowMode.DoNothing;
    }

    public void SetShowViewEvent(Action<TeamBattleRuleView> action)
    {
        onShowViewEvent = action;
    }

    public void SetViewHideEvent(Action<TeamBattleRuleView> action)
    {
        UIEventListener.Get(hideViewBtn).onClick = (GameObject a) => { action(this); };
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        hideViewBtn = gameObject.FindCom("offset/BtnClose");
        ruleDes = gameObject.FindThenScript<UILabel>("offset/Scroll View/Label");
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        if (onShowViewEvent != null)
        {
            onShowViewEvent(this);
        }
    }

    /// <summary>
    /// The label text is replaced with RuleDes on each Fire.
    /// </summary>
    public void UpdateView(TeamBattleRuleViewData data)
    {
        ruleDes.text = data.RuleDes;
    }
}
