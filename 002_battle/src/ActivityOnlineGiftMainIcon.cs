/*
 * Drives the main-screen online-gift button. Its label shows either the claim text or an HH:MM:SS
 * countdown, a gain effect shows while a reward is claimable, and the icon deactivates itself once
 * every tier is taken. While enabled it listens for the timer's UpdateTime and CDEnd events and
 * redraws on each of them. Clicking claims directly when possible and otherwise opens the gift
 * popup.
 */
using System;
using UIEventSystem;

public class ActivityOnlineGiftMainIcon : UnityEngine.MonoBehaviour
{
    UIButton onlineGiftBtn;
    Action cancelAction;
    UILabel onlineLabel;
    UnityEngine.GameObject fxGain;

    /// <summary>
    /// Attaches the component at runtime; the child lookups are deferred to CheckInit.
    /// </summary>
    public static void AddComponent(UnityEngine.GameObject obj)
    {
        obj.AddComponent<ActivityOnlineGiftMainIcon>();
    }

    void Init()
    {
        onlineGiftBtn = gameObject.FindCom("BtnOnlineGift").GetComponent<UIButton>();
        onlineLabel = gameObject.FindCom("BtnOnlineGift/z_bg/Label").GetComponent<UILabel>();
        fxGain = gameObject.FindCom("fx_libao");
        onlineGiftBtn.SetClickEvent(OnlineGiftBtnClick);
        onlineLabel.text = string.Empty;
    }

    /// <summary>
    /// Init is reached only from here, so the child references are bound on the first UpdateCD,
    /// which OnEnable calls right away.
    /// </summary>
    void CheckInit()
    {
        bool ok = (onlineGiftBtn != null && onlineLabel != null);
        if (!ok)
        {
            Init();
        }
    }

    public void UpdateCD()
    {
        CheckInit();
        ActivityTimeCountTypeItem item = ActivityTimeCountTypeItemHolder.Instance.GetTimeCountItem();
        string currentStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("323").Text;
        // Deactivating its own game object also makes Unity call OnDisable, which drops the two
        // event registrations.
        if (item.IsAllTaken())
        {
            this.gameObject.SetActive(false);
            return;
        }
        if (item.CanTake())
        {
            onlineLabel.text = currentStr;
            fxGain.SetActive(true);
        }
        else
        {
            fxGain.SetActive(false);
            int left = ActivityOnlineGiftTimer.Instance.CountDownLeft;
            // CountDownLeft is read as seconds, so 3725 shows 01:02:05; TimeSpan.Hours leaves out
            // whole days, so 90000 shows 01:00:00.
            System.TimeSpan tick = new System.TimeSpan(0, 0, left);
            string restChangeStr = string.Format("{0:D2}:{1:D2}:{2:D2}", tick.Hours, tick.Minutes, tick.Seconds);
            onlineLabel.text = restChangeStr;
        }
    }

    void OnEnable()
    {
        // Each Register returns a cancel action, and these are chained into cancelAction; the two
        // event arguments are ignored.
        cancelAction += UIEventMgr.Register(ActivityOnlineGiftEvent.UpdateTime.ToString(), (a, b) =>
        {
            UpdateCD();
        });
        cancelAction += UIEventMgr.Register(ActivityOnlineGiftEvent.CDEnd.ToString(), (a, b) =>
        {
            UpdateCD();
        });
        UpdateCD();
    }
    void OnDisable()
    {
        cancelAction = cancelAction.DoOnceNull();
    }

    /// <summary>
    /// 按钮点击
    /// </summary>
    public static void OnlineGiftBtnClick()
    {
        ActivityTimeCountTypeItem item = ActivityTimeCountTypeItemHolder.Instance.GetTimeCountItem();
        if (item.CanTake())
        {
            ActivityOnlineGiftLogic.SetGainRewardReq();
        }
        else
        {
            ActivityOnlineGiftLogic.Show();
        }
    }

}
