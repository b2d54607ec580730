/*
 * Popup view that shows the boss rules text. It closes through the close button, which calls back
 * into RBRuleLogic, or by a click on the background collider.
 */
using System;
using UnityEngine;
using GameFramework;

public class RBRuleView : UIBaseView
{

    Action<RBRuleView> onShowViewEvent;
    GameObject hideViewBtn;
    UILabel ruleDes;

    /// <summary>
    /// Like RBMainView.show, hands the view to viewEvent from the ShowView callback and again
    /// directly.
    /// </summary>
    public static void show(System.Action<RBRuleView> viewEvent)
    {
        var view = UIManager.Instance.ShowView<RBRuleView>(ViewID.RBRuleView, (baseView) =>
        {
            viewEvent(baseView as RBRuleView);
        });
        viewEvent(view);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
        ColliderMode = UIViewColliderMode.WithBg;
        ColliderEvent = () => { uiManager.CloseView(ID); };
    }

    public void SetShowViewEvent(Action<RBRuleView> action)
    {
        onShowViewEvent = action;
    }
    /// <summary>
    /// Depends on hideViewBtn being bound by OnBindViewElements; assignment replaces any earlier
    /// click handler.
    /// </summary>
    public void SetViewHideEvent(Action<RBRuleView> action)
    {

        UIEventListener.Get(hideViewBtn).onClick = (GameObject a) =>
        {

            action(this);
        };
    }
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        // Both paths are relative to this view's root object.
        ruleDes = this.gameObject.FindThenScript<UILabel>("offset/Scroll View/Label");
        hideViewBtn = this.gameObject.FindCom("offset/Btn_Close");
    }
    protected override void OnShowView()
    {
        base.OnShowView();
        if (onShowViewEvent != null)
        {
            onShowViewEvent(this);
        }
    }
    public void UpdateView(RBRuleViewData data)
    {

        ruleDes.text = data.RuleString;

    }

}
