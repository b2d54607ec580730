/*
 * Modal popup with a content label, left, middle and right buttons, and an optional close button.
 * The static Show helpers open the view through the UI manager, fetch the instance and fill it
 * through ShowView, which picks the visible buttons from the box type. A click closes the view,
 * then runs on the UI thread any per-button delegate followed by the shared result callback. That
 * callback is cleared first, so it fires at most once per show. A countdown variant uses the
 * middle button label as a timer and closes itself with MB_OK when the count reaches zero.
 */
using GameFramework;
using System;
using UnityEngine;

public class UIMsgBox : UIBaseView
{
    // define msg box delegate 
    public delegate void FuncDelegate(eMsgBoxType nType);
    public delegate void OnBtnClickedDelegate(GameObject btn);

    private FuncDelegate m_CallBackFunc = null;     // msg box func
    private UILabel m_Content;
    private GameObject m_btLeft;
    private GameObject m_btMiddle;
    private GameObject m_btRight;
    private GameObject m_btClose;
    private OnBtnClickedDelegate m_RightCallBackFunc;
    private OnBtnClickedDelegate m_LeftCallBackFunc;
    private Action onhideAction;
    private int maxTime = 0;
    private int passTime = 0;

    /// <summary>
    /// Button captions are loaded from the text config when the type is first used. ResumeBtnText
    /// puts them back on every hide.
    /// </summary>
    public static string SureStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("187").Text;
    public static string CancelStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("188").Text;

    public void SetRightBtnClickedDelegate(OnBtnClickedDelegate func)
    {
        m_RightCallBackFunc = func;
    }

    public void SetLeftBtnClickedDelegate(OnBtnClickedDelegate func)
    {
        m_LeftCallBackFunc = func;
    }
        
    #region Override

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
        m_Content = gameObject.FindThenScript<UILabel>("offset/content");

        m_btLeft = gameObject.FindCom("offset/LeftButton");

        m_btRight = gameObject.FindCom("offset/RightButton");

        m_btMiddle = gameObject.FindCom("offset/MiddleButton");

        m_btClose = gameObject.FindCom("offset/CloseButton");
        // The close button stays hidden unless ShowWithCloseable turns it on.
        m_btClose.SetActive(false);

        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -800);

        // All buttons share OnBtClick, which tells them apart by reference.
        UIEventListener.Get(m_btLeft).onClick = OnBtClick;
        UIEventListener.Get(m_btMiddle).onClick = OnBtClick;
        UIEventListener.Get(m_btRight).onClick = OnBtClick;
    }
    #endregion

    #region Public

    public static UIMsgBox Show(string szContent, string midTxt = "!@#$%^&*()", eMsgBoxType nType = eMsgBoxType.MB_OK, FuncDelegate callback = null, Action OnHide = null)
    {
        // The sentinel default means the caller gave no caption, and it becomes SureStr. An
        // explicit empty string is kept here and only replaced with SureStr after ShowView.
        if ("!@#$%^&*()".Equals(midTxt))
        {
            midTxt = SureStr;
        }
        
        (UIManager.Instance as ViewManager).ShowView<UIMsgBox>(ViewID.UIMsgBox);
        UIMsgBox view = uiManager.GetView(ViewID.UIMsgBox) as UIMsgBox;
        // When the manager yields no view, nothing is filled in and null is returned.
        if (view)
        {
            view.ShowView(szContent, midTxt, nType, callback, OnHide);
            midTxt = !string.IsNullOrEmpty(midTxt) ? midTxt : SureStr;
            view.SetMiddleText(midTxt);
        }
        return view;
    }

    public static UIMsgBox Show(string szContent, FuncDelegate callback, string midTxt = "!@#$%^&*()", eMsgBoxType nType = eMsgBoxType.MB_OK, Action OnHide = null)
    {
        if ("!@#$%^&*()".Equals(midTxt))
        {
            midTxt = SureStr;
        }

        return Show(szContent, midTxt, nType, callback, OnHide);
    }

    public static UIMsgBox ShowWithCloseable(string szContent, string midTxt = "!@#$%^&*()", eMsgBoxType nType = eMsgBoxType.MB_OK, FuncDelegate callback = null)
    {
        if ("!@#$%^&*()".Equals(midTxt))
        {
            midTxt = SureStr;
        }

        UIMsgBox view = Show(szContent, midTxt, nType, callback);
        view.enableClose();
        return view;
    }

    public static UIMsgBox ShowCountTimeMsgBox(string szContent, int countTime = 10, FuncDelegate callback = null, Action OnHide = null)
    {
        (UIManager.Instance as ViewManager).ShowView<UIMsgBox>(ViewID.UIMsgBox);
        UIMsgBox view = uiManager.GetView(ViewID.UIMsgBox) as UIMsgBox;
        if (view)
        {
            // The hide action wraps the caller's OnHide with ClearData. This stops the timer and
            // resets the counters for the next use of this shared view.
            view.ShowView(szContent, string.Empty, eMsgBoxType.MB_OK, callback, () =>
            {
                view.ClearData();
                if (OnHide != null)
                {
                    OnHide();
                }
            });
            // The middle caption comes from CountTime, since ShowView gets an empty caption here.
            view.UpdateCountTime(countTime);
        }
        return view;
    }

    public void ShowView(string szContent, string midTxt = "!@#$%^&*()", eMsgBoxType nType = eMsgBoxType.MB_OK, FuncDelegate callback = null, Action OnHide = null)
    {
        if ("!@#$%^&*()".Equals(midTxt))
        {
            midTxt = SureStr;
        }
        // The body goes through CheckRunInUIThread so the labels and buttons are changed on the UI
        // thread.
        MultiTasks.UIThreadEventMgr.CheckRunInUIThread(() =>{
            // Per-button delegates are reset on every show, so SetRightBtnClickedDelegate and
            // SetLeftBtnClickedDelegate must be called after Show, not before.
            m_RightCallBackFunc = null;
            m_LeftCallBackFunc = null;

            onhideAction = OnHide;
            m_CallBackFunc = callback;

            m_Content.text = string.Format("{0}", szContent);

            // MB_YESNO shows left and right, and MB_OK shows only the middle button. MB_ERROR or
            // any other type shows none, which leaves only the close button if it was enabled.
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
                case eMsgBoxType.MB_ERROR:
                default:
                    m_btLeft.SetActive(false);
                    m_btMiddle.SetActive(false);
                    m_btRight.SetActive(false);
                    break;
            }
        });
    }

    private void enableClose()
    {
        m_btClose.SetActive(true);
        UIEventListener.Get(m_btClose).onClick = OnBtClick;
        // Also registers this popup with the manager's default close handling, alongside the close
        // button.
        UIManager.Instance.SetPopupViewWithDefaultCloseEvent(this);
    }
    #endregion

    #region Event
    void OnBtClick(GameObject button)
    {
        (uiManager as ViewManager).CloseView(ID);
        // The view is closed first, and the callbacks are queued through SignalUIThread to run
        // afterwards.
        MultiTasks.UIThreadEventMgr.SignalUIThread(() =>
        {
            if (button == m_btRight && m_RightCallBackFunc != null)
            {
                m_RightCallBackFunc(button);
            }

            if (button == m_btLeft && m_LeftCallBackFunc != null)
            {
                m_LeftCallBackFunc(button);
            }

            if (m_CallBackFunc != null)
            {
                var callback = m_CallBackFunc;
                m_CallBackFunc = null;
                // Left maps to MB_NO, middle to MB_OK and right to MB_YES. The close button
                // matches none, so the callback is thrown away without being called.
                if (button == m_btLeft)
                {
                    callback(eMsgBoxType.MB_NO);
                }
                else if (button == m_btMiddle)
                {
                    callback(eMsgBoxType.MB_OK);
                }
                else if (button == m_btRight)
                {
                    callback(eMsgBoxType.MB_YES);
                }
            }
        });
    }
    #endregion
    protected override void OnHideView(System.Action callbackAction)
    {
        ResumeBtnText();
        onhideAction = onhideAction.DoOnceNull();
    }

    private void ResumeBtnText()
    {
        m_btLeft.FindThenScript<UILabel>("Label").text = CancelStr;
        m_btMiddle.FindThenScript<UILabel>("Label").text = SureStr;
        m_btRight.FindThenScript<UILabel>("Label").text = SureStr;
    }

    public void SetLeftText(string strText)
    {
        if (m_btLeft == null)
            return;
        UILabel lb = m_btLeft.FindThenScript<UILabel>("Label");
        if (lb != null)
        {
            lb.text = strText;
        }
    }

    public void SetRightText(string strText)
    {
        if (m_btRight == null)
            return;
        UILabel lb = m_btRight.FindThenScript<UILabel>("Label");
        if (lb != null)
        {
            lb.text = strText;
        }
    }

    public void SetMiddleText(string strText)
    {
        if (m_btMiddle == null)
            return;
        UILabel lb = m_btMiddle.FindThenScript<UILabel>("Label");
        if (lb != null)
        {
            lb.text = strText;
        }
    }

    /// <summary>
    /// 更新倒计时 
    /// </summary>
    /// <param name="countTime"></param>
    private void UpdateCountTime(int countTime)
    {
        maxTime = countTime;
        // CountTime runs at once and then every second until it is cancelled.
        InvokeRepeating("CountTime", 0f, 1f);
    }

    private void CountTime()
    {
        // With countTime 10, the ticks from 0 to 9 seconds show 10 down to 1. The tick at 10
        // seconds finds time 0, closes the box and reports MB_OK.
        int time = maxTime - passTime;
        if (time <= 0)
        {
            (uiManager as ViewManager).CloseView(ID);
            if (m_CallBackFunc != null)
            {
                m_CallBackFunc(eMsgBoxType.MB_OK);
            }
            CancelInvoke("CountTime");
            return ;
        }
        passTime++;
        // The caption format comes from config entry "189", with the remaining seconds as its
        // argument.
        SetMiddleText(string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("189").Text, time));
    }

    private void ClearData()
    {
        maxTime = 0;
        passTime = 0;
        CancelInvoke("CountTime");
    }
}
