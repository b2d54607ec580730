/*
 * Drives the lottery window: it binds widgets, builds five digit pairs and three message rows, and
 * shows cost, VIP need, remaining time and recent wins. It owns no game state. The logic injects a
 * data getter and callbacks through the Set methods, and these must be set before the view shows
 * or is clicked. StartLottery runs a coroutine that starts the pairs one digit place at a time and
 * then calls the end callback. While shown, the view asks for new messages every 1.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;
using System;

public class FortuneCatView : UIBaseView
{
    UIButton btnLottery;

    UITable tableMsg;

    GameObject panelLottery;

    UILabel labelDesc;
    GameObject timeCDGO;
    UILabel labelTimeDesc;
    UILabel labelNeedGold;
    UILabel leftGold;
    UILabel labelMaxGold;
    //useAllTimes 组件
    GameObject vipGO;
    GameObject useAllTimesGO;
    UILabel labelVipLv;
    UILabel labelMaxDesc;
    GameObject maxGoldGO;

    UIButton btnClose;
    GameObject effectLottering;
    GameObject effectBtnPress;

    /// <summary>
    /// Loaded once, when the class is first used, from config entries 269 and 270.
    /// </summary>
    public static string strUseAllTimes = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("269").Text;
    public static string strMaxGain = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("270").Text;

    Func<FortuneCatViewData> GetViewData;
    Action LotteringEnd;
    Action ReqMsgAction;

    /// <summary>
    /// Seconds between starting successive digit pairs, and the pause after the last pair before
    /// LotteringEnd.
    /// </summary>
    float interval = 0.2f;
    float endDelay = 1f;
    int showMsgNum = 3;

    string labelPairPath = "Assets/UIPrefab/MainCity/FortuneCat/Part_FortuneCatLabelPair.prefab";
    string msgPath = "Assets/UIPrefab/MainCity/FortuneCat/Part_FortuneCatMsg.prefab";

    List<FortuneCatLabelPair> pairList = new List<FortuneCatLabelPair>();
    List<FortuneCatMsg> msgList = new List<FortuneCatMsg>();

    string colorGreen = "80ff00";
    string colorRed = "e80100";
    /// <summary>
    /// After asking UIManager to show the view, it also calls InitView itself on the view found by
    /// ID, when there is one.
    /// </summary>
    public static void ShowView(GameFramework.UIActiveEvent InitView)
    {
        GameFramework.UIManager.Instance.ShowView<FortuneCatView>(ViewID.UI_FortuneCat, InitView);
        FortuneCatView v = uiManager.GetView(ViewID.UI_FortuneCat) as FortuneCatView;
        if (v)
        {
            InitView(v);
        }
    }

    public void StartLottery()
    {
        StartCoroutine("MoveDigitPlace");
        effectLottering.SetActive(true);
    }

    System.Collections.IEnumerator MoveDigitPlace()
    {
        FortuneCatViewData viewData = GetViewData();
        // Pair i shows digit place i counting from the ones, since CurDigitPlace starts at 0 after
        // GenANumber; for 4827 pair 0 gets 7, pair 1 gets 2, pair 2 gets 8, pair 3 gets 4 and pair
        // 4 gets 0. The loop runs pairList.Count times, so places above the fifth are not shown.
        for (int numLen = pairList.Count, i = 0; i < numLen; i++)
        {
            pairList[viewData.CurDigitPlace].Move(viewData.GetNumAtSpecifyDigitPlace);
            yield return new WaitForSeconds(interval);
            viewData.MoveDigitPlace();
        }

        // With five pairs, the end callback fires 5 × 0.2 + 1 = 2 seconds after StartLottery.
        yield return new WaitForSeconds(endDelay);
        LotteringEnd();
        effectLottering.SetActive(false);
    }

    public void ShowNewMsgRepeat()
    {
        // Polls at once and then every 1.5 seconds until StopNewMsgRepeat.
        InvokeRepeating("RepeatAskMsg", 0, 1.5f);
    }

    public void StopNewMsgRepeat()
    {
        CancelInvoke("RepeatAskMsg");
    }

    public void ShowBtnPressEffect()
    {
        // Cancelling first restarts the one-second timer on repeated presses, so an earlier timer
        // cannot hide the effect too soon.
        CancelInvoke("StopBtnPressEffect");
        effectBtnPress.SetActive(true);
        Invoke("StopBtnPressEffect", 1f);
    }

    void StopBtnPressEffect()
    {
        effectBtnPress.SetActive(false);
    }

    void RepeatAskMsg()
    {
        ReqMsgAction();
    }

    public void UpdateView()
    {
        FortuneCatViewData viewData = GetViewData();
        FortuneCatItem item = viewData.SynItem;
        if (item == null)
        {
            return;
        }
        FortuneCatSubItem sub = item.CurSubItem();
        labelDesc.text = item.Cfg.TitleBG;
        // Once all rolls are used, the max label shows the used-up text and the VIP level is
        // blanked.
        labelMaxDesc.text = item.IsUseAllTimes() ? strUseAllTimes : strMaxGain;
        labelVipLv.text = item.IsUseAllTimes() ? string.Empty : sub.Cfg.Vip.ToString();
        UpdateTitleCD(item);

        SetActiTimeText(item);
        SetCost(item);
        SetGameObjectStatus(item);
    }

    void SetGameObjectStatus(FortuneCatItem item)
    {
        bool ulAllTime = item.IsUseAllTimes();

        // The VIP hint shows only while rolls remain and the current sub-item needs a nonzero VIP
        // level.
        vipGO.SetActive(!ulAllTime && item.CurSubItem().Cfg.Vip != 0);
        labelNeedGold.gameObject.SetActive(!ulAllTime);
        leftGold.gameObject.SetActive(!ulAllTime);
        maxGoldGO.SetActive(!ulAllTime);
        useAllTimesGO.SetActive(ulAllTime);
    }

    public void UpdateMsgPanel()
    {
        FortuneCatViewData viewData = GetViewData();
        // The feed is frozen during a spin, so new records wait for the first poll after
        // IsLottering clears.
        if (viewData.IsLottering)
        {
            return;
        }
        for (int i = 0; i < msgList.Count; i++)
        {
            FortuneCatMsg msg = msgList[i];
            // Rows beyond the record count are hidden, and records beyond the three rows are not
            // shown.
            if (i >= viewData.Msgs.Count)
            {
                msg.gameObject.SetActive(false);
            }
            else
            {
                msg.gameObject.SetActive(true);
                msgList[i].UpdateData(viewData.Msgs[i]);
            }
        }
        tableMsg.Reposition();
    }
    

    void SetVipComponent(FortuneCatItem item)
    {
        FortuneCatSubItem info = item.CurSubItem();
        if (info == null)
        {
            return;
        }
        vipGO.gameObject.SetActive(NSGameData.GameData.MainRole.Vip >= info.Cfg.Vip);
        labelVipLv.text = info.Cfg.Vip.ToString();
    }

    void SetCost(FortuneCatItem item)
    {
        labelNeedGold.text = item.GetLotteryCost().ToString();
        string color = item.CostEnough() ? colorGreen : colorRed;
        // NGUI colour markup: the player's gold shows green when CostEnough is true and red
        // otherwise.
        string label = string.Format("[{0}]{1}[-]", color, NSGameData.GameData.MainRole.Gold);
        leftGold.text = label;
        labelMaxGold.text = item.GetLotteryMax().ToString();
    }

    void SetActiTimeText(FortuneCatItem item)
    {
        labelTimeDesc.text = string.Empty;
    }

    void UpdateTitleCD(FortuneCatItem item)
    {
        UILabel day = timeCDGO.FindCom("TimeCDDay").GetComponent<UILabel>();
        // The TimeCD object's own label shows hh:mm:ss or the start and end texts, and its
        // TimeCDDay child shows whole days.
        UILabel hour = timeCDGO.GetComponent<UILabel>();
        ActivityTimeCD tCD = timeCDGO.GetComponent<ActivityTimeCD>();

        string start = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("244").Text;
        string end = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("247").Text;
        int leftcd = 0;
        Action<int> cd = (int t) => {
            TimeSpan timeSpan = new TimeSpan(0, 0, t);
            // Example: t = 90061 gives 1 day and 01:01:01, so day shows 1 and hour shows 01:01:01.
            string text = string.Format("{0:D2}:{1:D2}:{2:D2}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
            day.text = ((int)timeSpan.TotalDays).ToString();
            hour.text = text;
        };
        Action leftCDTimeToZeroCB = () => 
        {
            hour.text = end;
        };

        long activityStartTime = 0;
        long activityEndTime = 0;
        // Times from ActivityModifyDataHolder take priority, and the config's start and end are
        // used when it has none.
        if(!ActivityModifyDataHolder.Instance.GetActivityTime(item.Cfg.Id.ToString(),item.Cfg.Version,out activityStartTime,out activityEndTime))
        {
            activityEndTime = item.Cfg.EndTime;
            activityStartTime = item.Cfg.StartTime;
        }
        if (TimeUtil.GetServerTime() < activityStartTime)
        {
            hour.text = start;
        }
        else if (TimeUtil.GetServerTime() >= activityEndTime)
        {
            hour.text = end;
            tCD.ClearCDTime();
        }
        else
        {
            // Server time and activity times share a unit, and dividing by 1000 gives the seconds
            // the countdown takes; leftCDTimeToZeroCB shows the end text when it reaches zero.
            leftcd = (int)((activityEndTime - TimeUtil.GetServerTime()) / 1000);
            tCD.ResetCDTime(leftcd, cd, leftCDTimeToZeroCB);
        }
    }

    void ResetDigits()
    {
        for (int i = 0; i < pairList.Count; i++)
        {
            pairList[i].Reset();
        }
    }

    protected override void InitData(GameFramework.ViewData viewData)
    {
        base.InitData(viewData);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        ViewType = UIViewType.Normal;
        ShowMode = UIViewShowMode.NeedBackgroundView;
        ColliderMode = UIViewColliderMode.WithBg;
        ColliderEvent = () => {

            // Background taps, like the close button, do nothing while a spin runs.
            if (!GetViewData().IsLottering)
            {
                viewManager.CloseView(ID);
            }
        };
    }

    protected override void OnActive()
    {
        base.OnActive();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        btnLottery = gameObject.FindCom("offset/Button").GetComponent<UIButton>();
        panelLottery = gameObject.FindCom("offset/LotteryPanel");
        tableMsg = gameObject.FindCom("offset/MsgPanel/Table").GetComponent<UITable>();
        labelDesc = gameObject.FindCom("offset/Qipao/Label1").GetComponent<UILabel>();
        timeCDGO = gameObject.FindCom("offset/TimeCD");
        // UpdateTitleCD relies on this component being on TimeCD.
        timeCDGO.AddComponent<ActivityTimeCD>();
        labelTimeDesc = gameObject.FindCom("offset/TimeDesc").GetComponent<UILabel>();

        labelNeedGold = gameObject.FindCom("offset/Need").GetComponent<UILabel>();
        leftGold = gameObject.FindCom("offset/Left").GetComponent<UILabel>();

        labelMaxGold = gameObject.FindCom("offset/RewardMax/Reward/Num").GetComponent<UILabel>();
        labelMaxDesc = gameObject.FindCom("offset/RewardMax/Desc").GetComponent<UILabel>();
        maxGoldGO = gameObject.FindCom("offset/RewardMax/Reward");

        vipGO = gameObject.FindCom("offset/VIP");
        labelVipLv = gameObject.FindCom("offset/VIP/Day").GetComponent<UILabel>();

        useAllTimesGO = gameObject.FindCom("offset/UseAllTimes");

        effectLottering = gameObject.FindCom("offset/fx_FortneCat");
        effectBtnPress = gameObject.FindCom("offset/fx_zhaocai");

        btnClose = gameObject.FindCom("offset/BtnClose").GetComponent<UIButton>();
    }

    protected override void InitUIView()
    {
        base.InitUIView();

        // Pairs go to markers Pos1 to Pos5, and list index 0 at Pos1 takes the ones digit.
        for(int i = 1; i <= 5; i++)
        {
            GameObject obj = UIUtility.AddChildToTarget(panelLottery, UIPoolManager.Instance.GetUIPrefab(labelPairPath, ViewID.UI_FortuneCat));
            obj.transform.localPosition = panelLottery.FindCom("Pos" + i).transform.localPosition;
            FortuneCatLabelPair pair = obj.AddComponent<FortuneCatLabelPair>();
            pairList.Add(pair);
        }

        for(int i = 0; i < showMsgNum; i++)
        {
            GameObject obj = UIUtility.AddChildToTarget(tableMsg.gameObject, UIPoolManager.Instance.GetUIPrefab(msgPath, ViewID.UI_FortuneCat));
            FortuneCatMsg msg = obj.AddComponent<FortuneCatMsg>();
            // Rows start hidden until UpdateMsgPanel has records for them.
            obj.SetActive(false);
            msgList.Add(msg);
        }
        tableMsg.Reposition();
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        // Every opening starts all pairs at 0.
        ResetDigits();
        ShowNewMsgRepeat();
    }

    protected override void OnHideView(Action callbackAction = null)
    {
        base.OnHideView(callbackAction);
        StopNewMsgRepeat();
    }

    public void SetGetViewDataCallback(Func<FortuneCatViewData> callback)
    {
        GetViewData = callback;
    }

    public void SetLotteryBtnCallback(EventDelegate.Callback callback)
    {
        EventDelegate.Callback c = () => {
            // The press effect plays before the logic callback, so it shows even when the click is
            // rejected.
            ShowBtnPressEffect();
            callback();
        };
        UIUtility.SetButtonEventDelegate(btnLottery, c, false);
    }

    public void SetLotteryEndCallback(Action callback)
    {
        LotteringEnd = callback;
    }

    public void SetReqMsgAction(Action callback)
    {
        ReqMsgAction = callback;
    }

    public void SetBtnCloseCallback()
    {
        UIUtility.SetButtonEventDelegate(btnClose, () => {

            if(!GetViewData().IsLottering)
            {
                viewManager.CloseView(ID);
            }
        }, true);
    }
}
