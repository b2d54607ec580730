/*
 * Rule popup that shows one rule text inside a scroll view. The owner must set the data function
 * through GetViewDataFunc before UpdateView runs. The owner must also call BtnCloseClick so that
 * the close button closes this view.
 */
using System;
using GameFramework;
using UnityEngine;

public class GCompRuleView : GameFramework.UIBaseView
{
  UIButton btnClose;
  UILabel labelText;
  UIScrollView scrollView;

  Func<GCompRuleViewData> GetViewData;

  public static new void ShowView(GameFramework.UIActiveEvent activeEvent)
  {
    uiManager.ShowView<GCompRuleView>(ViewID.GCompRule, activeEvent);
    if (uiManager.GetView(ViewID.GCompRule) is GCompRuleView view)
    {
      activeEvent(view);
    }
  }

  public void UpdateView()
  {
    GCompRuleViewData viewData = GetViewData();
    // The label's box collider is set to resize with the widget before the text changes, and the
    // scroll view is reset afterwards so a new text opens at its start.
    labelText.gameObject.GetComponent<UIWidget>().autoResizeBoxCollider = true;
    labelText.text = viewData.Text;

    scrollView.ResetPosition();
  }

  protected override void InitViewProperty()
  {
    base.InitViewProperty();
    SetPopupViewProperty();
  }

  protected override void OnBindViewElements()
  {
    base.OnBindViewElements();
    btnClose = gameObject.FindCom("offset/Btn_Close").GetComponent<UIButton>();
    scrollView = gameObject.FindCom("offset/Scroll View").GetComponent<UIScrollView>();
    labelText = gameObject.FindCom("offset/Scroll View/Label").GetComponent<UILabel>();
  }

  public void GetViewDataFunc(Func<GCompRuleViewData> aFunc)
  {
    this.GetViewData = aFunc;
  }

  public void BtnCloseClick()
  {
    UIUtility.SetButtonEventDelegate(this.btnClose, () =>
    {
      uiManager.CloseView(ID);
    });
  }
}
