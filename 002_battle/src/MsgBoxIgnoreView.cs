/*
 * Popup view for the ignore message box. It binds its label, buttons and tick object by path and
 * redraws from the data held by MsgBoxIgnoreLogic whenever it is shown or UpdateView is called. It
 * also exposes setters that let the logic attach button callbacks.
 */
using GameFramework;
using System;
using UnityEngine;

public class MsgBoxIgnoreView : UIBaseView
{
    private UILabel content;

    private UIButton close;

    private UIButton sure;

    private UIButton cancel;

    private UIButton choice;

    private GameObject gou;

    public static void Show(System.Action<MsgBoxIgnoreView> initViewFunc)
    {
        UIActiveEvent activeCallBack = (activeView) =>
        {
            // Skips the init function when the callback delivers no usable view.
            if (activeView)
                initViewFunc(activeView as MsgBoxIgnoreView);
        };
        UIManager.Instance.ShowView<MsgBoxIgnoreView>(ViewID.UIMsgBoxIgnore, activeCallBack);

        // If the view already exists after ShowView, initViewFunc also runs here directly, so it
        // can run both here and from the activation callback.
        MsgBoxIgnoreView view = uiManager.GetView(ViewID.UIMsgBoxIgnore) as MsgBoxIgnoreView;

        if (view)
        {
            initViewFunc(view);
        }
    }

    public void UpdateView()
    {
        var viewData = MsgBoxIgnoreLogic.Instance.GetViewData();
        content.text = viewData.Tips;
        // The choice button appears only when an IgnoreAction is set, and the tick mirrors
        // UserChoice.
        choice.gameObject.SetActive(viewData.IgnoreAction != null);
        gou.gameObject.SetActive(viewData.UserChoice);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        ViewType = UIViewType.PopUp;
        ColliderMode = UIViewColliderMode.WithBg;
        ShowMode = UIViewShowMode.DoNothing;
        ColliderEvent = null;
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        content = gameObject.FindCom("offset/content").GetComponent<UILabel>();
        close = gameObject.FindCom("offset/CloseButton").GetComponent<UIButton>();
        cancel = gameObject.FindCom("offset/LeftButton").GetComponent<UIButton>();
        sure = gameObject.FindCom("offset/RightButton").GetComponent<UIButton>();
        choice = gameObject.FindCom("offset/btn_Choice").GetComponent<UIButton>();
        gou = gameObject.FindCom("offset/btn_Choice/gou");
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        // Redraws on every show, so a reopened dialog reflects the latest data stored by
        // MsgBoxIgnoreLogic.
        UpdateView();
    }

    public void SetCloseEvent(EventDelegate.Callback callback)
    {
        // Each setter binds through UIUtility.SetButtonEventDelegate; the button fields are only
        // assigned once OnBindViewElements has run.
        UIUtility.SetButtonEventDelegate(close, callback);
    }

    public void SetCancelEvent(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(cancel, callback);
    }

    public void SetSureEvent(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(sure, callback);
    }

    public void SetChoiceEvent(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(choice, callback);
    }
}
