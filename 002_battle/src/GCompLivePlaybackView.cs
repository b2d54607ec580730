/*
 * Shows a live or replay screen for one match: a top panel with both groups' scores, win/lose
 * markers and the MVP's stats, plus a scrolling list of fight messages. The view stores no data of
 * its own. A controller passes a delegate through SetViewData, and UpdateView and all three list
 * callbacks pull fresh data through it, so the delegate must be set before the first refresh.
 * OnBindViewElements binds the widgets and makes this class the list's data source. OnShowView
 * subscribes to LiveMsgChange so each event redraws everything, and OnHideView runs the hide
 * callback and resets that subscription.
 */
using System;
using GameFramework;
using UnityEngine;

public class GCompLivePlaybackView : UIBaseView , ListViewInterface
{
    UIButton btnClose;

    UITexture texGroupA;
    UITexture texGroupB;

    UILabel labelScoreA;
    UILabel labelScoreB;

    UITexture texMvpHead;
    UISprite spriteMvpHeadBox;
    UILabel labelMvpName;
    UILabel labelMvpScore;
    UILabel labelMvpWin;

    UILabel mvpGroupScore;
    UIButton btnRank;

    ListView listView;

    UISprite spriteLivePlayback;
    UILabel labelTopInfo;

    UnityEngine.GameObject groupAGO;
    UnityEngine.GameObject groupBGO;
    UnityEngine.GameObject winAGO;
    UnityEngine.GameObject loseAGO;
    UnityEngine.GameObject winBGO;
    UnityEngine.GameObject loseBGO;
    UILabel labelNameA;
    UILabel labelNameB;

    /// <summary>
    /// The data source, called on every refresh and once per list callback. It stays null until
    /// SetViewData is called.
    /// </summary>
    Func<GCompLivePlaybackViewData> GetViewData;
    System.Action HideViewAction;

    /// <summary>
    /// Accumulates the unregister actions returned by event registration in OnShowView.
    /// </summary>
    System.Action cancelAction;

    /// <summary>
    /// Shows the view through the UI manager and then looks it up again. The callback runs only if
    /// the view is found, and it receives that view instance.
    /// </summary>
    public static void ShowView(UIActiveEvent activeEvent)
    {
        uiManager.ShowView<GCompLivePlaybackView>(ViewID.GCompLivePlayback, activeEvent);
        var view = uiManager.GetView(ViewID.GCompLivePlayback) as GCompLivePlaybackView;
        if (view)
        {
            activeEvent(view);
        }
    }

    public void UpdateView()
    {
        var viewData = GetViewData();

        InitTopPanel(viewData);

        InitMsg(viewData);
    }

    /// <summary>
    /// Refresh makes the list query CountOfRows, SpacingForRow and CellForRow again, and the list's
    /// position is then reset.
    /// </summary>
    void InitMsg(GCompLivePlaybackViewData viewData)
    {       
        listView.Refresh(false);
        listView.ResetPosition();
    }

    void InitListView()
    {
        // The data source is assigned before Init, so the list already has its manager when it
        // starts.
        listView.manager = this;
        listView.Init(ListView.ListViewScrollStyle.Top);
    }

    void InitTopPanel(GCompLivePlaybackViewData viewData)
    {
        // When MvpInfo is null, the MVP widgets keep whatever they showed before.
        if (viewData.MvpInfo != null)
        {
            labelMvpName.text = viewData.MvpInfo.Name;
            labelMvpScore.text = viewData.MvpInfo.Score.ToString();
            labelMvpWin.text = viewData.MvpInfo.ContinueWin.ToString();
            mvpGroupScore.text = viewData.MvpInfo.GroupScore.ToString();
            // A null or empty icon name falls back to the default head texture.
            if (!string.IsNullOrEmpty(viewData.MvpInfo.HeadIcon))
            {
                
                texMvpHead.mainTexture = GCompUtil.LoadPlayerHeadIcon(viewData.MvpInfo.HeadIcon);
            }
            else
            {
                texMvpHead.mainTexture = GCompUtil.LoadDefaultPlayerHeadIcon();
            }
        }

        // A side whose group has an empty id is hidden entirely. Otherwise its score label is the
        // configured prefix text followed by the score.
        if (string.IsNullOrEmpty(viewData.GroupInfoA.GroupId))
        {
            groupAGO.SetActive(false);
        }
        else
        {            
            groupAGO.SetActive(true);
            labelScoreA.text = CodeChineseHelper.instance.GetCfg("526").Text + viewData.GroupInfoA.Score;
            texGroupA.mainTexture = GroupUtil.LoadGroupIcon(viewData.GroupInfoA.GroupIcon);
            // A Draw result leaves both the victory and the fail markers hidden.
            winAGO.SetActive(viewData.GroupInfoA.BattleResult == GCompBattleResult.Win);
            loseAGO.SetActive(viewData.GroupInfoA.BattleResult == GCompBattleResult.Lose);
            labelNameA.text = viewData.GroupInfoA.GroupName;
        }

        if (string.IsNullOrEmpty(viewData.GroupInfoB.GroupId))
        {
            groupBGO.SetActive(false);
        }
        else
        { 
            groupBGO.SetActive(true);
            labelScoreB.text = CodeChineseHelper.instance.GetCfg("526").Text + viewData.GroupInfoB.Score;
            texGroupB.mainTexture = GroupUtil.LoadGroupIcon(viewData.GroupInfoB.GroupIcon);
            winBGO.SetActive(viewData.GroupInfoB.BattleResult == GCompBattleResult.Win);
            loseBGO.SetActive(viewData.GroupInfoB.BattleResult == GCompBattleResult.Lose);
            labelNameB.text = viewData.GroupInfoB.GroupName;
        }

        // A Finish status picks the "ZTReview" sprite; every other status picks "ZTZhiBo". The top
        // label text also follows the status.
        spriteLivePlayback.spriteName = viewData.MatchData.CurStatus == GCompEventsStatus.Finish ? "ZTReview" : "ZTZhiBo";
        labelTopInfo.text = GCompUtil.GetLivePlaybackDesc(viewData.MatchData.CurStatus);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetNormalViewProperty();
    }

    protected override void OnHideView(System.Action callbackAction)
    {
        base.OnHideView(callbackAction);

        if (HideViewAction != null)
        {
            HideViewAction();
        }

        // Resets cancelAction through DoOnceNull, which pairs with the += in OnShowView.
        cancelAction = DelegateExtension.DoOnceNull(cancelAction);
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        // Each show adds one registration to cancelAction. Every LiveMsgChange event redraws the
        // whole view, including a list refresh.
        cancelAction += UIEventSystem.UIEventMgr.Register(GCompEvent.LiveMsgChange.ToString(), (a, b) => 
        {
            UpdateView();
        });
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        btnClose = gameObject.FindCom("offset/BtnClose").GetComponent<UIButton>();

        texGroupA = gameObject.FindCom("offset/TopPanel/Left/GroupHead/Texture").GetComponent<UITexture>();
        texGroupB = gameObject.FindCom("offset/TopPanel/Right/GroupHead/Texture").GetComponent<UITexture>();

        labelScoreA = gameObject.FindCom("offset/TopPanel/Left/GroupPoint").GetComponent<UILabel>();
        labelScoreB = gameObject.FindCom("offset/TopPanel/Right/GroupPoint").GetComponent<UILabel>();


        texMvpHead = gameObject.FindCom("offset/CenterPanel/Head/Texture").GetComponent<UITexture>();
        spriteMvpHeadBox = gameObject.FindCom("offset/CenterPanel/Head/Frame").GetComponent<UISprite>();
        labelMvpName = gameObject.FindCom("offset/CenterPanel/Head/Name").GetComponent<UILabel>();

        labelMvpScore = gameObject.FindCom("offset/CenterPanel/PersonalPoint/Num").GetComponent<UILabel>();
        labelMvpWin = gameObject.FindCom("offset/CenterPanel/LongestStreak/Num").GetComponent<UILabel>();

        mvpGroupScore = gameObject.FindCom("offset/CenterPanel/GroupPoint/Num").GetComponent<UILabel>();
        btnRank = gameObject.FindCom("offset/CenterPanel/BtnTodayRank").GetComponent<UIButton>();

        // This sprite sits under the close button in the hierarchy, not under the top panel.
        spriteLivePlayback = gameObject.FindCom("offset/BtnClose/ZT1").GetComponent<UISprite>();
        labelTopInfo = gameObject.FindCom("offset/TopPanel/TopLabel").GetComponent<UILabel>();
        groupAGO = gameObject.FindCom("offset/TopPanel/Left");
        groupBGO = gameObject.FindCom("offset/TopPanel/Right");
        winAGO = gameObject.FindCom("offset/TopPanel/Left/GroupHead/Victory");
        loseAGO = gameObject.FindCom("offset/TopPanel/Left/GroupHead/Fail");
        winBGO = gameObject.FindCom("offset/TopPanel/Right/GroupHead/Victory");
        loseBGO = gameObject.FindCom("offset/TopPanel/Right/GroupHead/Fail");
        labelNameA = gameObject.FindCom("offset/TopPanel/Left/GroupName").GetComponent<UILabel>();
        labelNameB = gameObject.FindCom("offset/TopPanel/Right/GroupName").GetComponent<UILabel>();

        listView = gameObject.FindCom("offset/ListView").GetComponent<ListView>();
               

        // Runs only after listView has been bound above, since InitListView dereferences it.
        InitListView();
    }

    public void BtnCloseClick(EventDelegate.Callback callback)
    {
        GameFramework.UIUtility.SetButtonEventDelegate(btnClose, callback,true);
    }   

    public void BtnRankClick(EventDelegate.Callback callback)
    {
        GameFramework.UIUtility.SetButtonEventDelegate(btnRank, callback, true);
    }

    public void SetViewData(Func<GCompLivePlaybackViewData> aFunc)
    {
        GetViewData = aFunc;
    }

    public void SetHideViewAction(System.Action anAction)
    {
        HideViewAction = anAction;
    }

    #region listView

    /// <summary>
    /// Asks the list for a reusable "liveMsg" cell. If none is available, it instantiates the item
    /// prefab, adds GCompLivePlaybackMsg, and runs Init once. Both new and reused cells are then
    /// filled with the record for this row.
    /// </summary>
    public Cell CellForRow(ListView listView, int row)
    {
        var viewData = GetViewData();

        var reuseCell = listView.CellForReuseIndentify("liveMsg");

        GCompLivePlaybackMsg theItem = null;
        if (reuseCell == null)
        {
            reuseCell = new Cell(listView) { identify = "liveMsg" };
            var item = UIUtility.AddChildToTarget(listView.gameObject, UIPoolManager.Instance.GetUIPrefab(@"Assets/UIPrefab/MainCity/GroupCompetition/Part_LiveItems.prefab", ViewID.GCompLivePlayback));
            theItem = item.AddComponent<GCompLivePlaybackMsg>();
            theItem.Init();

            reuseCell.content = item;
        }

        // The component is fetched again here so that new and reused cells take the same path.
        theItem = reuseCell.content.GetComponent<GCompLivePlaybackMsg>();

        theItem.UpdateView(viewData.MsgList[row]);
        return reuseCell;
    }

    /// <summary>
    /// Single-record messages get 32 units of spacing and multi-record messages get 90, which
    /// matches the one-line and table layouts in GCompLivePlaybackMsg.
    /// </summary>
    public float SpacingForRow(ListView listView, int row)
    {
        var viewData = GetViewData();
        GCompFightingRecord recordList = viewData.MsgList[row];

        if (recordList.PersonalFightingRecords.Count == 1)
        {
            return 32;
        }
        else
        { 
            return 90;
        }
    }

    public uint CountOfRows(ListView listView)
    {
        var viewData = GetViewData();
        // The message count is cast to uint for the list interface.
        return (uint)viewData.MsgList.Count;
    }
    #endregion
} 
