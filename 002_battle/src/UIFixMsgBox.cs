/*
 * A reusable popup message box with left, middle and right buttons. The static Show opens the
 * single box through UIManager, then fills its text and button layout through the instance
 * ShowView. On a click the box closes first, and then the button's own handler and the general
 * result callback run. Hiding restores the default captions, so custom button text lasts for one
 * showing.
 */
using System;
using GameFramework;
using UnityEngine;

public class UIFixMsgBox : UIBaseView
{
    /// <summary>
    /// Button captions are read from the CodeChinese config when the class is first used. SureStr
    /// is the default for the middle and right buttons, and CancelStr for the left one.
    /// </summary>
    static public string SureStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("187").Text;
    static public string CancelStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("188").Text;
    /// <summary>
    /// Receives which button was pressed: MB_NO for left, MB_OK for middle, MB_YES for right.
    /// </summary>
    public delegate void FuncDelegate(eMsgBoxType nType);
    private FuncDelegate m_CallBackFunc;

    private UILabel m_Content;

    private GameObject m_btLeft;
    private GameObject m_btMiddle;
    private GameObject m_btRight;

    /// <summary>
    /// Per-button handlers are cleared by every ShowView call, so they must be set after Show.
    /// </summary>
    public delegate void OnBtnClickedDelegate(GameObject btn);
    private OnBtnClickedDelegate m_LeftCallBackFunc;
    private OnBtnClickedDelegate m_MidCallBackFunc;
    private OnBtnClickedDelegate m_RightCallBackFunc;

    public void SetLeftBtnClickedDelegate(OnBtnClickedDelegate func)
    {
        m_LeftCallBackFunc = func;
    }

    public void SetRightBtnClickedDelegate(OnBtnClickedDelegate func)
    {
        m_RightCallBackFunc = func;
    }

    public void SetMidBtnClickedDelegate(OnBtnClickedDelegate func)
    {
        m_MidCallBackFunc = func;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        ViewType = UIViewType.PopUp;
        ColliderMode = UIViewColliderMode.None;
        ShowMode = UIViewShowMode.DoNothing;
    }

    protected override void OnBindViewElements()
    {
        m_Content = base.gameObject.FindThenScript<UILabel>("offset/content");

        m_btLeft = base.gameObject.FindCom("offset/LeftButton");
        m_btRight = base.gameObject.FindCom("offset/RightButton");
        m_btMiddle = base.gameObject.FindCom("offset/MiddleButton");
        // Forces the box to local z = -800 whatever the prefab holds.
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -800);
        // All three buttons share one handler, which tells them apart by reference.
        UIEventListener.Get(m_btLeft).onClick = OnBtClick;
        UIEventListener.Get(m_btMiddle).onClick = OnBtClick;
        UIEventListener.Get(m_btRight).onClick = OnBtClick;
    }

    /// <summary>
    /// The odd default value is a marker meaning no text was given, and it is replaced by SureStr.
    /// Null or empty text also falls back to SureStr. Returns null when the manager holds no such
    /// view.
    /// </summary>
    static public UIFixMsgBox Show(string szContent, string midTxt = "!@#$%^&&*(", eMsgBoxType nType = eMsgBoxType.MB_OK, FuncDelegate callback = null)
    {
        
        if ("!@#$%^&&*(".Equals(midTxt) == true) midTxt = SureStr;

        UIManager.Instance.ShowView<UIFixMsgBox>(ViewID.UIFixMsgBox);
        var ID = ViewID.UIFixMsgBox;
        var script = UIBaseView.uiManager.GetView(ID) as UIFixMsgBox;
        if (script)
        {
            script.ShowView(szContent, midTxt, nType, callback);
            // SetMiddleText runs after ShowView, so this caption overrides whatever the label
            // held.
            midTxt = (!string.IsNullOrEmpty(midTxt)) ? midTxt : UIFixMsgBox.SureStr;
            script.SetMiddleText(midTxt);
        }
        return script;
    }

    public void ShowView(string szContent, string midTxt = "!@#$%^&&*(", eMsgBoxType nType = eMsgBoxType.MB_OK, FuncDelegate callback = null)
    {
        if (midTxt != null && "!@#$%^&&*(".Equals(midTxt) == true) midTxt = SureStr;

        // Clearing the three handlers here means a handler registered before Show is lost.
        MultiTasks.UIThreadEventMgr.CheckRunInUIThread(() =>
        {
            m_LeftCallBackFunc = null;
            m_MidCallBackFunc = null;
            m_RightCallBackFunc = null;

                m_CallBackFunc = callback;

                m_Content.text = string.Format("{0}", szContent);
                // MB_YESNO shows left and right, MB_OK shows only the middle button, and any other
                // type hides all three.
                switch (nType)
                {
                    case eMsgBoxType.MB_YESNO:
                        m_btLeft.SetActive(true);
                        m_btRight.SetActive(true);
                        m_btMiddle.SetActive(false);
                        break;

                    case eMsgBoxType.MB_OK:
                        m_btMiddle.SetActive(true);
                        m_btLeft.SetActive(false);
                        m_btRight.SetActive(false);
                        break;
                    default:
                        m_btLeft.SetActive(false);
                        m_btMiddle.SetActive(false);
                        m_btRight.SetActive(false);
                        break;
                }
        });
    }

    void OnBtClick(GameObject button)
    {
        // The box is closed first, and the handlers run afterwards inside the closure signalled to
        // UIThreadEventMgr.
        uiManager.CloseView(ID);
        MultiTasks.UIThreadEventMgr.SignalUIThread(() =>
        {
            // The button-specific handler runs before the general result callback for the same
            // click.
            if (button == m_btLeft)
            {
                if (m_LeftCallBackFunc != null)
                {
                    m_LeftCallBackFunc(button);
                }
            };

            if (button == m_btMiddle)
            {
                if (m_MidCallBackFunc != null)
                {
                    m_MidCallBackFunc(button);
                }
            };

            if (button == m_btRight)
            {
                if (m_RightCallBackFunc != null)
                {
                    m_RightCallBackFunc(button);
                }
            };

            if(m_CallBackFunc != null)
            {
                if (button == m_btLeft)
                {
                    m_CallBackFunc(eMsgBoxType.MB_NO);
                }
                else if(button == m_btMiddle)
                {
                    m_CallBackFunc(eMsgBoxType.MB_OK);
                }
                else if(button == m_btRight)
                {
                    m_CallBackFunc(eMsgBoxType.MB_YES);
                }
            }
        });
    }

    protected override void OnHideView(Action callbackAction)
    {
        // Restores the captions before the base hide, so changes made with SetLeftText,
        // SetRightText or SetMiddleText do not carry into the next showing.
        ResumeBtnText();
        base.OnHideView(callbackAction);
    }

    void ResumeBtnText()
    {
        m_btLeft.FindThenScript<UILabel>("Label").text = CancelStr;
        m_btMiddle.FindThenScript<UILabel>("Label").text = SureStr;
        m_btRight.FindThenScript<UILabel>("Label").text = SureStr;
    }

    /// <summary>
    /// Does nothing before elements are bound or when the button has no Label child.
    /// </summary>
    public void SetLeftText(string strText)
    {
        if (m_btLeft == null)
        {
            return;
        }

        UILabel label = m_btLeft.FindThenScript<UILabel>("Label");
        if (label != null)
        {
            label.text = strText;
        }
    }

    public void SetRightText(string strText)
    {
        if (m_btRight == null)
        {
            return;
        }

        UILabel label = m_btRight.FindThenScript<UILabel>("Label");
        if (label != null)
        {
            label.text = strText;
        }
    }

    public void SetMiddleText(string strText)
    {
        if (m_btMiddle == null)
        {
            return;
        }

        UILabel label = m_btMiddle.FindThenScript<UILabel>("Label");
        if (label != null)
        {
            label.text = strText;
        }
    }
}
