/*
 * A pop-up with a background collider. It binds a close button and the apple payment button when
 * its elements are bound. Callers then attach purchase actions through the setters.
 */
using System;
using UnityEngine;
using GameFramework;

public class IOSPaymentView : UIBaseView
{
    private UIButton 	_closeBtn; //关闭

    private UIButton _applePayment;         //apple自有支付
    private UIButton _otherPayment;         //支付宝

    //==================== 构造函数 ==========================
    public IOSPaymentView()
    {

    }

    public static IOSPaymentView Show()
    {
        IOSPaymentView view = UIManager.Instance.ShowView<IOSPaymentView> (ViewID.UI_IOSPAYMENTVIEW, null, null);

        return view;
    }

    //==================== 方法 ==========================
    //View的属性
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        // PopUp type and WithBg collider mode make this a modal dialog. A null ColliderEvent means
        // tapping the background does nothing.
        ViewType = UIViewType.PopUp;
        ColliderMode = UIViewColliderMode.WithBg;
        ShowMode = UIViewShowMode.DoNothing;
        ColliderEvent = null;
    }

    //显示界面
    protected override void OnBindViewElements()
    {
        // Both buttons are looked up under "offset". SetApplyPaymentCallback relies on
        // _applePayment being assigned here, so the view must be bound before that setter is
        // called.
        _closeBtn = gameObject.FindCom("offset/CloseBtn").GetComponent<UIButton>();

        _applePayment = transform.Find("offset/apple").GetComponent<UIButton>();

        enableClose();
    }

    private void enableClose() 
    {
        UIEventListener.Get(_closeBtn.gameObject).onClick    = delegate(GameObject obj) 
        {         
            // Closing goes through UIManager rather than deactivating the object, so the manager's
            // view bookkeeping stays consistent.
            UIManager.Instance.CloseView(this, null);
        };
    }

    public void SetApplyPaymentCallback(Action callback)
    {
        // Registered on the same button every time, so the latest callback is the one that runs on
        // click.
        _applePayment.SetClickEvent (callback);
    }

    public void SetOtherPaymentCallback(Action callback)
    {
    }
}
