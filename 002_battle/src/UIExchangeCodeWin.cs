/*
 * Popup for entering a gift code. It binds its buttons and input on first bind, filters typed
 * characters to ASCII letters and digits, and sends a non-empty code to the server through
 * NetMsg_GiftCode. The most recently bound instance is kept in a static field, so HideView and
 * ClearInput can act on it from other code, but only while the manager reports the view as
 * showing. Hiding passes closeAction, the input-clearing lambda, to the base in place of any
 * callback the caller gave.
 */
using GameFramework;
using System;
using UnityEngine;

public class UIExchangeCodeWin : UIBaseView
{
    /// <summary>
    /// Set in OnBindViewElements; the static helpers check both this field and the manager's
    /// showing state before touching the view.
    /// </summary>
    private static UIExchangeCodeWin view = null;
    private GameObject goExchange;
    private GameObject goBtnCancel;
    private GameObject goBtnSure;
    private GameObject closeBtn;
    private UIInput uiInput;
    private Action closeAction;
    public UIExchangeCodeWin()
    {
    }
    public static UIExchangeCodeWin Show()
    {
        UIManager.Instance.ShowView<UIExchangeCodeWin>(ViewID.UIExchangeCodeWin);
        return uiManager.GetView(ViewID.UIExchangeCodeWin) as UIExchangeCodeWin;
    }

    public static void HideView()
    {
        if (view && UIManager.Instance.IsOnShowing(ViewID.UIExchangeCodeWin))
        {
            view.CloseView();
        }
    }
    public static void ClearInput()
    {
        if (view && UIManager.Instance.IsOnShowing(ViewID.UIExchangeCodeWin))
        {
            view.ClearViewInput();
        }
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        view = this;
        initView();
        closeAction = () =>
        {
            uiInput.value = string.Empty;
        };
        EventDelegate.Set(goBtnCancel.GetComponent<UIButton>().onClick, CloseView);
        EventDelegate.Set(goBtnSure.GetComponent<UIButton>().onClick, SendCDKey);
        EventDelegate.Set(closeBtn.GetComponent<UIButton>().onClick, CloseView);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
        ShowMode = UIViewShowMode.ExtenalStandalone;
    }

    private void initView()
    {
        goBtnCancel = transform.Find("offset/BtnCancel").gameObject;
        goBtnSure = transform.Find("offset/BtnSure").gameObject;
        closeBtn = transform.Find("offset/BtnClose").gameObject;
        uiInput = transform.Find("offset/Input").GetComponent<UIInput>();
        // Placeholder text comes from config "406".
        uiInput.defaultText = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("406").Text;
        uiInput.onValidate = CheckInput;
    }
    /// <summary>
    /// Returning (char)0 makes UIInput reject the character. For example, typing "Ab3-" keeps
    /// "Ab3", and any character outside 0-9, a-z and A-Z is dropped.
    /// </summary>
    private char CheckInput(string text, int charIndex, char ch)
    {
        if ((ch >= '0' && ch <= '9'))
        { return ch; }
        if ((ch >= 'a' && ch <= 'z'))
            return ch;
        if ((ch >= 'A' && ch <= 'Z'))
            return ch;
        return (char)0;
    }
    protected override void OnHideView(Action callbackAction = null)
    {
        // The callbackAction argument is ignored; the base always receives closeAction.
        base.OnHideView(closeAction);
    }

    private void CloseView()
    {
        UIManager.Instance.CloseView(ID);
    }

    private void ClearViewInput()
    {
        uiInput.value = string.Empty;
    }
    private void SendCDKey()
    {
        string code = uiInput.value;
        // An empty input only shows the config "407" tip and sends nothing.
        if (string.IsNullOrEmpty(code))
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("407").Text);
            return;
        }
        else
        {
            NetMsg_GiftCode.SendGiftCodeReqMsg(code);
        }
    }
}
