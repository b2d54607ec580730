/*
 * Team creation screen: it shows three member slots, a grid of online players and a main button
 * whose label and gray state depend on whether the player leads the team. It holds no team data
 * itself; GCompTeamCreationLogic hands it a getter for the shared view data and its button
 * callbacks, and UpdateView pulls fresh data through that getter. While showing, it listens for
 * online member, team status and base info events, collecting the registrations in eventAction,
 * which is passed to DoOnceNull on hide.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using LuaInterface;
using UIEventSystem;
using UnityEngine;

public class GCompTeamCreationView : UIBaseView
{
    UIButton btnClose;
    UIButton btnMatch;
    UILabel labelBtnDesc;
    UITable tableMember;
    UIGrid gridOnline;
    /// <summary>
    /// Set through SetViewData; UpdateView and UpdateOnlineInfo do nothing until it is set.
    /// </summary>
    Func<GCompTeamCreationViewData> GetViewData;
    /// <summary>
    /// Accumulates the values returned by UIEventMgr.Register in OnShowView.
    /// </summary>
    Action eventAction;

    /// <summary>
    /// Three member slot objects made in InitUIView and reused on every update.
    /// </summary>
    List<GameObject> memberList = new List<GameObject>();
    /// <summary>
    /// Pool of online items; it only grows, and unused entries are hidden rather than destroyed.
    /// </summary>
    List<GameObject> onlineList = new List<GameObject>();

    /// <summary>
    /// After showing the view, fetches the instance and, if it exists, runs activeEvent on it
    /// directly, so the caller's setup runs right after the view is shown.
    /// </summary>
    public static void ShowView(UIActiveEvent activeEvent)
    {
        uiManager.ShowView<GCompTeamCreationView>(ViewID.GCompCreateTeam, activeEvent);
        GCompTeamCreationView teamCreationView = uiManager.GetView(ViewID.GCompCreateTeam) as GCompTeamCreationView;
        if (teamCreationView)
        {
            activeEvent(teamCreationView);
        }
    }

    /// <summary>
    /// A pending kick comes first: the flag is cleared so the notice appears once, the box closes
    /// the view on OK, and nothing else is painted. Without team data the view is left as it is.
    /// </summary>
    public void UpdateView()
    {
        if (GetViewData == null)
        {
            return;
        }
        GCompTeamCreationViewData viewData = GetViewData();
        if(viewData.WasKick)
        {
            viewData.WasKick = false;
            UIMsgBox.Show(GCompUtil.kickByTeam, string.Empty, eMsgBoxType.MB_OK, a => {
                uiManager.CloseView(base.ID);
            });
            return;
        }
        if(viewData.TeamInfo == null)
        {
            return;
        }
        UpdateTeamInfo(viewData);
        UpdateOnlineInfo();
        SetOtherInfo(viewData);
    }

    /// <summary>
    /// For the leader the button is grayed whenever CanMatch fails, and the reason is shown only on
    /// click through ToMatch; for members it is always enabled and its label follows their ready
    /// state. Label texts come from config entries.
    /// </summary>
    private void SetOtherInfo(GCompTeamCreationViewData viewData)
    {
        string tips = string.Empty;
        if (viewData.IsLeader())
        {
            labelBtnDesc.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("546").Text;
            GameUtil.GrayBtn(btnMatch, !viewData.CanMatch(out tips));
        }
        else
        {
            GameUtil.GrayBtn(btnMatch, false);
            GCompTeamInfo teamInfo = viewData.GetMyInfo();
            if (teamInfo.IsReady)
            {
                labelBtnDesc.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("547").Text;
            }
            else
            {
                labelBtnDesc.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("548").Text;
            }
        }
    }

    /// <summary>
    /// Fills the fixed slots in order and clears any slot past the team size; with two members,
    /// slots 0 and 1 get their data and slot 2 gets null. Members beyond the slot count are not
    /// shown.
    /// </summary>
    private void UpdateTeamInfo(GCompTeamCreationViewData viewData)
    {
        if(viewData.TeamInfo == null)
        {
            return;
        }
        for(int i = 0;i < memberList.Count;i++)
        {
            GCompTeamMember member = memberList[i].GetComponent<GCompTeamMember>();
            if(i >= viewData.TeamInfo.Count)
            {
                member.UpdateView(null);
            }
            else
            {
                member.UpdateView(viewData.TeamInfo[i]);
            }
        }
        tableMember.repositionNow = true;
    }

    /// <summary>
    /// Hides every pooled item, then reactivates or creates one per online member. With five pooled
    /// items and three members, items 0 to 2 are shown and 3 and 4 stay hidden; with seven members,
    /// five are reused and two are created.
    /// </summary>
    private void UpdateOnlineInfo()
    {
        if (GetViewData == null)
        {
            return;
        }
        GCompTeamCreationViewData viewData = GetViewData();
        for (int i = 0; i < onlineList.Count; i++)
        {
            onlineList[i].SetActive(false);
        }
        List<GCompOnlineMemberSyn> onlineMemberList = viewData.OnlineMembers;
        for (int i = 0; i < onlineMemberList.Count; i++)
        {
            GameObject item = GetOnlineMemberFromCache(i);
            GCompTeamOnline online = item.GetComponent<GCompTeamOnline>();
            online.UpdateView(onlineMemberList[i]);
        }
        gridOnline.Reposition();
    }

    /// <summary>
    /// Called with indexes rising from zero, so an index past the pool equals its count and the new
    /// item lands at that index.
    /// </summary>
    private GameObject GetOnlineMemberFromCache(int index)
    {
        GameObject item = null;
        if (index >= onlineList.Count)
        {
            item = UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/GroupCompetition/Part_OnLineItem.prefab",ViewID.GCompCreateTeam);
            UIUtility.AddChildToTarget(gridOnline.gameObject, item);
            GCompTeamOnline online = item.AddComponent<GCompTeamOnline>();
            online.Init();
            onlineList.Add(item);
        }
        else
        {
            item = onlineList[index];
            item.SetActive(true);
        }
        return item;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetNormalViewProperty();
    }

    protected override void InitUIView()
    {
        base.InitUIView();
        // Three slots, matching the three members CanMatch requires.
        for(int i = 0;i < 3;i++)
        {
            GameObject item = UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/GroupCompetition/Part_TeamItem.prefab",ViewID.GCompCreateTeam);
            UIUtility.AddChildToTarget(tableMember.gameObject, item);
            GCompTeamMember member = item.AddComponent<GCompTeamMember>();
            member.Init();
            memberList.Add(item);
        }
        tableMember.Reposition();
    }

    /// <summary>
    /// Paints once, then subscribes so that online list changes refresh only the online grid while
    /// team status changes repaint everything.
    /// </summary>
    protected override void OnShowView()
    {
        base.OnShowView();
        UpdateView();
        eventAction += UIEventMgr.Register(GCompEvent.OnlineMemberUpdate.ToString(),(a,b) => {
            UpdateOnlineInfo();
        });
        eventAction += UIEventMgr.Register(GCompEvent.TeamStatueChange.ToString(),(a,b) => {
            UpdateView();
        });
        eventAction += UIEventMgr.Register(GCompEvent.BaseInfoChange.ToString(), (eve, obj) =>
        {
            GCompBaseInfoSyn baseInfo = GCompBaseInfoHolder.Instance.GetBaseInfo();
            if (baseInfo == null)
            {
                return;
            }
            GCompEventsStatus status = baseInfo.EventStatus;
            // When the competition is resting or finished, a ten-second countdown box is shown and
            // its callback opens the prepare view.
            if (status == GCompEventsStatus.Rest || status == GCompEventsStatus.Finish)
            {
                UIMsgBox.ShowCountTimeMsgBox(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("441").Text, 10, a =>
                {
                    uiManager.ShowView<UIGroupPrepare>(ViewID.GCompPrepareView);
                }, null);
            }
        });
    }

    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
        eventAction.DoOnceNull();
    }

    /// <summary>
    /// Paths are relative to the view root; labelBtnDesc is the label inside the match button, so
    /// its text follows the button's role.
    /// </summary>
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        btnClose = gameObject.FindCom("offset/BtnClose").GetComponent<UIButton>();
        btnMatch = gameObject.FindCom("offset/BtnBegin").GetComponent<UIButton>();
        tableMember = gameObject.FindCom("offset/LeftPanel/Table").GetComponent<UITable>();
        gridOnline = gameObject.FindCom("offset/RightPanel/Scroll View/Grid").GetComponent<UIGrid>();
        labelBtnDesc = gameObject.FindCom("offset/BtnBegin/Label").GetComponent<UILabel>();
    }

    public void BtnCloseClick(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(btnClose, callback);
    }

    public void BtnMatchClick(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(btnMatch, callback);
    }

    /// <summary>
    /// The view keeps a getter rather than the data, so every update reads the current state.
    /// </summary>
    public void SetViewData(Func<GCompTeamCreationViewData> aFunc)
    {
        GetViewData = aFunc;
    }
}
