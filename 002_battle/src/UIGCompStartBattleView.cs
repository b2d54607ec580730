/*
 * Plays the timed lead-in before a battle and then starts it. On show both effect objects are
 * hidden. After 0.5 seconds the countdown effect appears; 3 seconds later it gives way to the
 * start effect. 1.5 seconds after that, StartBattle calls GCompEmbattleHelper.ToBattle, whose
 * callback closes this view. Hiding the view cancels every pending step and drops the event
 * handler, so a hide partway through stops the chain.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class UIGCompStartBattleView : UIBaseView
{  
    private GameObject time2StartBattleObj;
    private GameObject startBattleObj;

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.SetPopupViewProperty();
        this.ColliderEvent = null;
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        time2StartBattleObj = this.gameObject.FindCom( "Fx_daojishi");
        startBattleObj = this.gameObject.FindCom( "UI_StartFighting");
    }

    protected override void OnShowView()
    {
        base.OnShowView();

        InitViewListenerEvents();

        time2StartBattleObj.SetActive(false);
        startBattleObj.SetActive(false);
        Invoke("ShowTime2StartEffect", 0.5f);
    }

    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
        ClearData();
    }

    private void ShowTime2StartEffect()
    {
        time2StartBattleObj.SetActive(true);
        startBattleObj.SetActive(false);
        // Each step cancels its own pending name and schedules the next, so the chain runs one
        // step at a time.
        CancelInvoke("ShowTime2StartEffect");
        Invoke("ShowStartBattleEffect", 3f);
    } 

    private void ShowStartBattleEffect()
    {
        time2StartBattleObj.SetActive(false);
        startBattleObj.SetActive(true);
        CancelInvoke("ShowStartBattleEffect");
        Invoke("StartBattle", 1.5f);
    } 

    private void StartBattle()
    {
        GCompEmbattleHelper.ToBattle(()=>{
            GameFramework.UIManager.Instance.CloseView(this.ID);
        });
        CancelInvoke("StartBattle");
    }


    private List<Action> eventList = new List<Action>();

    private void InitViewListenerEvents()
    {
        // A base info change is ignored once TeamBattleResult is set. Otherwise Rest or Finish
        // opens the counting message box, whose callback opens the group prepare view without
        // closing this one.
        Action action = UIEventSystem.UIEventMgr.Register(GCompEvent.BaseInfoChange.ToString(), (eve, obj) =>
        {
            if (GCompMatchBattleSynDataHolder.Instance.TeamBattleResult != null)
            {
                return;
            }

            GCompBaseInfoSyn gCompBaseInfoSyn = GCompBaseInfoHolder.Instance.GetBaseInfo();
            if (gCompBaseInfoSyn == null)
            {
                return;
            }
            GCompEventsStatus state = gCompBaseInfoSyn.EventStatus;
            if (state == GCompEventsStatus.Rest || state == GCompEventsStatus.Finish)
            {
                UIMsgBox.ShowCountTimeMsgBox(CodeChineseHelper.instance.GetCfg("441").Text, 10, (a) =>
                {
                    GameFramework.UIManager.Instance.ShowView<UIGroupPrepare>(ViewID.GCompPrepareView);
                });
            }
        });

        eventList.Add(action);
    }

    private void CancelEventListeners()
    {
        for (int i = 0, max = eventList.Count; i < max; ++i)
        {
            eventList[i].DoOnceNull();
        }
        eventList.Clear();
    }

    /// <summary>
    /// The three cancels cover every step of the lead-in chain.
    /// </summary>
    private void ClearData()
    {
        CancelEventListeners();
        CancelInvoke("ShowTime2StartEffect");
        CancelInvoke("ShowStartBattleEffect");
        CancelInvoke("StartBattle");
    }
}
