/*
 * Short toast that shows a line of text with a scale pop and closes itself after about 2.5
 * seconds. Show and ShowText pack the message and a flag into an ArrayList, and InitData reads
 * them back. The flag picks one of two ways to close: a fade-out tween that closes the view when
 * it finishes, or a real-time timer checked in OnUpdate.
 */
using GameFramework;
using System.Collections;
using UnityEngine;

public class UIMsgTips : UIBaseView
{
    private static GameObject m_currentTips;
    private UILabel m_content;

    private bool m_needCoundDown;
    private float m_coundDownStartTime;
    private float m_countDownTotalTime;

    public static UIMsgTips Show(string message)
    {
        ViewData data = new ViewData();
        var para = new ArrayList();
        para.Add(message);
        para.Add(true);
        data.data = para;
        UIManager.Instance.ShowView<UIMsgTips>(ViewID.MsgTips, data);

        return uiManager.GetView(ViewID.MsgTips) as UIMsgTips;
    }

    public static UIMsgTips Show(ErrorService.ErrorType errortype)
    {
        // The error type's integer value, as a string, is the config key, so type 5 looks up "5".
        string type = ((int)errortype).ToString();
        ErrorCfg cfg = ICfgHelper<ErrorCfgHelper, ErrorCfg>.instance.GetCfg(type);
        string message = cfg.chinese;
        return Show(message);
    }

    public static UIMsgTips ShowText(string message)
    {
        if (string.IsNullOrEmpty(message))
        {
            // Empty or null text opens nothing.
            return null;
        }
        ViewData data = new ViewData();
        var para = new ArrayList();
        para.Add(message);
        // false selects the timer path in InitData, while Show passes true for the fade path.
        para.Add(false);
        data.data = para;
        UIManager.Instance.ShowView<UIMsgTips>(ViewID.MsgTips, data);
        return uiManager.GetView(ViewID.MsgTips) as UIMsgTips;
    }


    #region Override
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetTipsProperty();
        ColliderMode = UIViewColliderMode.None;
    }

    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);

        var data = viewData.data as ArrayList;

        string content = string.Empty;
        if (data != null && data.Count > 0)
        {
            // Missing entries fall back to empty text and the timer path.
            content = data[0].ToString();
        }
        bool noAni = false;
        if (data != null && data.Count > 1)
        {
            noAni = (bool)data[1];
        }
        transform.Find("LblContent").GetComponent<UILabel>().text = content;

        TweenScale scale = transform.Find("LblContent").GetComponent<TweenScale>();
        scale.ResetToBeginning();
        scale.PlayForward();

        TweenAlpha tweenAlpha = gameObject.GetComponent<TweenAlpha>();
        if (!noAni)
        {
            transform.GetComponent<UIPanel>().alpha = 1;
            if (tweenAlpha != null)
            {
                // Removes a fade tween left over from an earlier fade-path show, so the toast
                // stays fully visible until it closes.
                Destroy(tweenAlpha);
            }

            m_needCoundDown = true;
            // realtimeSinceStartup ignores Time.timeScale, so the 2.5-second close still happens
            // while the game is paused or slowed.
            m_coundDownStartTime = Time.realtimeSinceStartup;
            m_countDownTotalTime = 2.5f;
        }
        else
        {
            if (tweenAlpha == null)
            {
                tweenAlpha = gameObject.AddComponent<TweenAlpha>();
            }
            tweenAlpha.from = 1;
            tweenAlpha.to = 0;
            tweenAlpha.duration = 0.5f;
            // Holds full opacity for 2 seconds, then fades to 0 over 0.5 seconds, the same
            // 2.5-second total as the timer path.
            tweenAlpha.delay = 2;

            tweenAlpha.AddOnFinished(() =>
            {
                (uiManager as ViewManager).CloseView(ID);
            });

            tweenAlpha.ResetToBeginning();
            tweenAlpha.PlayForward();
        }
    }

    protected override void OnUpdate()
    {
        if (!m_needCoundDown)
        {
            return;
        }

        if (Time.realtimeSinceStartup - m_coundDownStartTime >= m_countDownTotalTime)
        {
            m_needCoundDown = false;
            (uiManager as ViewManager).CloseView(ID);
        }
    }

    #endregion
}
