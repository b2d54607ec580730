/*
 * Popup for the group secret rules; it offers only a close button, whose handler the caller sets
 * through SetBtnCloseDelegate.
 */
using System;
using GameFramework;
using UnityEngine;

public class GroupSecretRuleView : UIBaseView
{
    private UIButton btnClose;


    /// <summary>
    /// initViewFuncP runs directly on the returned view and again from activeEvent whenever it is
    /// raised with a view, so close-button setup may be applied more than once.
    /// </summary>
    public static GroupSecretRuleView Show(Action<GroupSecretRuleView> initViewFuncP)
	{
		UIActiveEvent activeEvent = delegate(View activeView)
		{
			if (activeView)
			{
				initViewFuncP(activeView as GroupSecretRuleView);
			}
		};
		GroupSecretRuleView groupSecretMainView = UIManager.Instance.ShowView<GroupSecretRuleView>(ViewID.UI_GroupSecretRule, activeEvent);
		initViewFuncP(groupSecretMainView);
		return groupSecretMainView;
    }

    #region View Override
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        btnClose = gameObject.FindCom("offset/Btn_Close").GetComponent<UIButton>();
    }
    #endregion

    public void SetBtnCloseDelegate(EventDelegate.Callback callback) {
        UIUtility.SetButtonEventDelegate(btnClose, callback, true);
    }
}
