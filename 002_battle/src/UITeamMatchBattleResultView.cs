/*
 * Shows the outcome of a team match: a win, loss or draw banner, the summed group score, and one
 * head per own team member with that member's result text. InitData reads the result and score
 * from the object array built by TeamMatchBattleResultLogic. OnShowView registers the base info
 * handler and fills the head list from the stored match battle data. OnHideView drops the handler
 * again.
 */
using System;
using System.Collections.Generic;
using groupCompetition;
using GameFramework;
using UnityEngine;

public class UITeamMatchBattleResultView : UIBaseView
{
    /// <summary>
    /// The four texts are read from CodeChineseHelper once, when the class is first initialised,
    /// not on each show.
    /// </summary>
    private static string WIN_COLOR_TIP = CodeChineseHelper.instance.GetCfg("514").Text;
    private static string FAIL_COLOR_TIP = CodeChineseHelper.instance.GetCfg("515").Text;
    private static string DRAW_COLOR_TIP = CodeChineseHelper.instance.GetCfg("516").Text;
    private static string GROUP_SCORE_ADD_STR = CodeChineseHelper.instance.GetCfg("517").Text;


    private GameObject winObj;
    private GameObject failObj;
    private GameObject drawObj;
    private UILabel groupScoreAddLabel;
    private UIButton closeBtn;
    private UITable table;

    private List<Action> eventList = new List<Action>();

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.SetTipsProperty();
        this.ColliderEvent = null;
    }

    protected override void OnBindViewElements()
    {
        winObj = this.gameObject.FindCom("offset/Win");
        failObj = this.gameObject.FindCom("offset/Fail"); 
        drawObj = this.gameObject.FindCom("offset/Flat");
        groupScoreAddLabel = this.gameObject.FindThenScript<UILabel>("offset/AddPoint");
        closeBtn = this.gameObject.FindThenScript<UIButton>("offset/BtnDetermine");
        table = this.gameObject.FindThenScript<UITable>("offset/HeadList");

        // The confirm button closes this view. Once that close completes, it also closes the group
        // matching view if that view is still showing.
        UIEventListener.Get(closeBtn.gameObject).onClick=(a)=>{
            GameFramework.UIManager.Instance.CloseView(this.ID,()=>{
                if (GameFramework.UIManager.Instance.IsOnShowing(ViewID.GCompGroupMatching))
                {
                    GameFramework.UIManager.Instance.CloseView(ViewID.GCompGroupMatching);
                }
            });
        };
    }

    /// <summary>
    /// Item 0 is unboxed as an int before conversion to GCBattleResult, so it must be boxed as an
    /// int or an int-based enum. Item 1 is the summed score.
    /// </summary>
    protected override void InitData(ViewData viewData)
    {
        object[] obArray = viewData.data as object[];
        GCBattleResult result = (GCBattleResult)(int)obArray[0];
        int group = (int)obArray[1];
        ShowResult(result);
        InitGroupScore(group);
    }

    /// <summary>
    /// WIN and LOSE each show their own banner. Any other value, DRAW included, shows the draw
    /// banner.
    /// </summary>
    void ShowResult(GCBattleResult result)
    {
        if (result == GCBattleResult.WIN)
        {
            winObj.SetActive(true);
            failObj.SetActive(false);
            drawObj.SetActive(false);
            return;
        }
        if (result == GCBattleResult.LOSE)
        {
            winObj.SetActive(false);
            failObj.SetActive(true);
            drawObj.SetActive(false);
            return;
        }
       
        winObj.SetActive(false);
        failObj.SetActive(false);
        drawObj.SetActive(true);
       
    }

    /// <summary>
    /// The score fills argument 0 of the configured text through string.Format.
    /// </summary>
    void InitGroupScore(int score)
    {
        groupScoreAddLabel.text = string.Format(GROUP_SCORE_ADD_STR, score);
    }

    /// <summary>
    /// Fills the head table from the own team in the stored match data. Missing data, a missing
    /// team or an empty member list returns early and leaves the table as it was.
    /// </summary>
    void InitHeroList()
    {
        GCompMatchBattleSynData gCompMatchBattleSynData = GCompMatchBattleSynDataHolder.Instance.GetMatchBattleData();
        if (gCompMatchBattleSynData == null)
        {
            return;
        }
        GCompTeamSyn myTeam =  gCompMatchBattleSynData.GetMyTeam();
        if (myTeam == null)
        {
            return;
        }
        List<GCompTeamInfo> memberList = myTeam.Members;
        if (memberList == null || memberList.Count <= 0)
        {
            return;
        }
        // Cells come from the pooled head prefab for this view. Each cell gets the member's main
        // role, name and the result text from Result.
        table.UpdateContainer<GCompTeamInfo, PartRoleHeadIcon>(memberList, memberList.Count, UIPoolManager.Instance.GetUIPrefab(PartRoleHeadIcon.GetIconPrefab(), ViewID.GCompTeamResult), (data, cell) => {
            cell.SetData(data.ArmyInfo.Player, data.ArmyInfo.PlayerName, Result(data.BattleResult), ViewID.GCompTeamResult);
        },true);

    }

    /// <summary>
    /// Maps a result to its configured text. A value other than DRAW, LOSE or WIN yields an empty
    /// string.
    /// </summary>
    string Result(GCBattleResult result)
    {
        if (result == GCBattleResult.DRAW)
        {
            return DRAW_COLOR_TIP;
        }
        if (result == GCBattleResult.LOSE)
        {
            return FAIL_COLOR_TIP;
        }
        if (result == GCBattleResult.WIN)
        {
            return WIN_COLOR_TIP;
        }
        return string.Empty;
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        InitViewListenerEvents();
        InitHeroList();
    }

    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
        ClearData();
    }

    /// <summary>
    /// Same Rest or Finish check as the other battle views. The callback opens the group prepare
    /// view and leaves this view open.
    /// </summary>
    private void InitViewListenerEvents()
    {
        Action action = UIEventSystem.UIEventMgr.Register(GCompEvent.BaseInfoChange.ToString(), (eve, obj) =>
        {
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

    private void ClearData()
    {
        CancelEventListeners();
    }
}
