/*
 * Main-screen button for the group competition that shows the current event type and a countdown.
 * Awake subscribes to the UpdateComponent UI event, and each update re-reads the base info from
 * GCompBaseInfoHolder, restarts a one-second repeating timer and picks the sprite. InitComponent
 * must run before any update, because the timer and sprite code use the widgets it finds.
 */
using System;
using System.Linq;
using UIEventSystem;
using UnityEngine;

public class GCompMainIcon : MonoBehaviour
{
    private UIButton btnGComp;
    private GameObject fxFire;
    private UILabel labelDesc;
    private UISprite sprite;
    private int cdTime;
    private TimeSpan timeSpan;
    private GCompEventsStatus curEventsStatus;
    private Action cancel;

    private void Awake()
    {
        cancel = UIEventMgr.Register(eGCompMainIcon.UpdateComponent.ToString(), UpdateComponentEvent);
    }

    public void InitComponent()
    {
        btnGComp = gameObject.FindCom("BtnGroupCompetition").GetComponent<UIButton>();
        fxFire = gameObject.FindCom("fx_BtnGroupCompetition");
        sprite = gameObject.FindCom("BtnGroupCompetition/knife/FightSign").GetComponent<UISprite>();
        labelDesc = gameObject.FindCom("BtnGroupCompetition/time").GetComponent<UILabel>();
    }

    private void UpdateComponentEvent(string type, object obj)
    {
        UpdateComponent();
    }

    public void UpdateComponent()
    {
        SetCD();
        SetSprite();
    }

    private void SetSprite()
    {
        GCompBaseInfoSyn baseInfo = GCompBaseInfoHolder.Instance.GetBaseInfo();
        switch (baseInfo.EventStatus)
        {
            case GCompEventsStatus.PersonalEvents:
                sprite.spriteName = "HeroFight";
                break;
            case GCompEventsStatus.TeamEvents:
                sprite.spriteName = "GroupFight";
                break;
            case GCompEventsStatus.Rest:
            default:
                sprite.spriteName = string.Empty;
                break;
        }
    }

    private void SetCD()
    {
        GCompBaseInfoSyn baseInfo = GCompBaseInfoHolder.Instance.GetBaseInfo();
        curEventsStatus = baseInfo.EventStatus;
        // EndTime minus server time is taken as milliseconds and clamped at zero, e.g. 125,500 ms
        // left gives 125 seconds.
        cdTime = System.Math.Max(0, (int)((baseInfo.EndTime - TimeUtil.GetServerTime()) / 1000));
        // Cancelling first keeps repeated updates from stacking several timers.
        CancelInvoke("CDTimer");
        InvokeRepeating("CDTimer", 0, 1);
    }

    private void CDTimer()
    {
        if (cdTime <= 0)
        {
            labelDesc.text = string.Empty;
        }
        else
        {
            timeSpan = new TimeSpan(0, 0, cdTime);
            // Only minutes and seconds are shown: 125 s shows 02:05, and 3725 s also shows 02:05
            // because the hour is dropped.
            labelDesc.text = string.Format("{0:D2}:{1:D2}", timeSpan.Minutes, timeSpan.Seconds);
            cdTime--;
        }
    }
    private void OnDestroy()
    {
        CancelInvoke("CDTimer");
        cancel.DoOnceNull();
    }
}
