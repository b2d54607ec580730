/*
 * A passive treasure-box dialog whose content and button actions are pushed in by its logic class
 * through the setters. Each setter relies on the fields bound in OnBindViewElements, so it can
 * only be used after binding. The handler given to SetOnHideViewAction is passed to the base hide
 * in place of the caller's callback, and it is run again when the view is destroyed.
 */
using System;
using UnityEngine;
using GameFramework;

internal class UIUseTreasureBoxView : UIBaseView
{
    private UITexture ds_icon;
    private UILabel ds_boxName;
    private UILabel ds_boxCount;
    private UILabel ds_boxDesc;

    private UILabel ds_autoUseLabel;
    private UIButton ds_autoUseBtn;
    private UIButton ds_useBtn;

    /// <summary>
    /// Set by the logic class. It replaces any callback given to OnHideView and also runs in
    /// ViewWillDestroy.
    /// </summary>
    private Action onHideViewAction;

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        ShowMode = UIViewShowMode.DoNothing;
        ColliderMode = UIViewColliderMode.WithBg;
        ViewType = UIViewType.Normal;
    }

    protected override void OnBindViewElements()
    {
        ds_icon = gameObject.FindThenScript<UITexture>("offset/icon_chest");
        ds_boxName = gameObject.FindThenScript<UILabel>("offset/name");
        ds_boxCount = gameObject.FindThenScript<UILabel>("offset/number");
        ds_boxDesc = gameObject.FindThenScript<UILabel>("offset/bg/Describe");

        ds_autoUseLabel = gameObject.FindThenScript<UILabel>("offset/Btn_OneKey/Label");
        ds_autoUseBtn = gameObject.FindThenScript<UIButton>("offset/Btn_OneKey");
        ds_useBtn = gameObject.FindThenScript<UIButton>("offset/Btn_Open");
    }

    public void SetTreasureBoxIcon(string icon)
    {
        GameUtil.LoadHeadIcon(ds_icon, icon);
    }

    public void SetTreasureBoxName(string name)
    {
        ds_boxName.text = name;
    }

    public void SetTreasureBoxCount(string countLabel)
    {
        ds_boxCount.text = countLabel;
    }

    public void SetTreasureBoxDesc(string desc)
    {
        ds_boxDesc.text = desc;
    }

    public void SetAutoUseBtnLabel(string autoUseLabel)
    {
        ds_autoUseLabel.text = autoUseLabel;
    }

    public void SetAutoUseBtnAction(Action action)
    {
        // The button runs DoOnceNull on the action captured when this setter is called. A later
        // call hands a new delegate to SetButtonEventDelegate.
        UIUtility.SetButtonEventDelegate(ds_autoUseBtn, new EventDelegate.Callback(delegate() { DelegateExtension.DoOnceNull(action); }));
    }

    public void SetOnHideViewAction(Action onHideViewAction)
    {
        this.onHideViewAction = onHideViewAction;
    }

    public void SetUseBtnAction(Action action)
    {
        UIUtility.SetButtonEventDelegate(ds_useBtn, new EventDelegate.Callback(delegate() { DelegateExtension.DoOnceNull(action); }));
    }

    protected override void OnHideView(Action callbackAction = null)
    {
        // The callbackAction argument is ignored, and the stored handler goes to the base hide
        // instead. That handler is null if it was never set.
        base.OnHideView(onHideViewAction);
    }

    protected override void ViewWillDestroy()
    {
        // The stored handler runs here on destroy as well as on hide.
        onHideViewAction.DoOnceNull();
    }
}
