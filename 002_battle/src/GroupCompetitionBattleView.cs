/*
 * Drives the in-battle HUD for a group competition match: group names, icons and scores across the
 * top, up to two paired hero matchups with HP bars, results and a fighting sign, a side panel of
 * personal streak, kill and score figures, and the countdown timer. InitData fills these panels
 * from an object array and records the starting HP totals. OnShowView then subscribes to score, HP
 * and result events and starts repeating requests that upload HP ratios and poll the group score.
 * Event handlers find a matchup through topHeadViewDataMap by its index. Hiding or destroying the
 * view runs ClearViewData, which passes every stored subscription and loop handle to DoOnceNull
 * and resets the flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using battle;
using groupCompetition;
using GameFramework;
using UnityEngine;

public class GroupCompetitionBattleView : UIBaseView, IViewAnimation, IBattleView
{
    /// <summary>
    /// Groups the two head views and the fight sign that belong to one matchup, so an event
    /// carrying only an index can update both sides together.
    /// </summary>
    private class TopHeadViewData
    {
        public int Id { get; set; }
        public PartTopHeadView MyTeamMemberView { get; set; }
        public PartTopHeadView EnemyTeamMemberView { get; set; }
        public FightSignView FightingSignView { get; set; }
    }

    /// <summary>
    /// Format strings read once from config keys "24" to "27" when the class loads; each takes one
    /// number from MyScore in UpdatePersonalScoreView.
    /// </summary>
    private static string steakStr = CodeChineseHelper.instance.GetCfg("24").Text;
    private static string highestSteakStr = CodeChineseHelper.instance.GetCfg("25").Text;
    private static string personalKillStr = CodeChineseHelper.instance.GetCfg("26").Text;
    private static string personalScoreStr = CodeChineseHelper.instance.GetCfg("27").Text;

    private BattleDownView downView = new BattleDownView();
    /// <summary>
    /// Filled in OnBindViewElements as left Head1, right Head1, left Head2, right Head2, so even
    /// slots hold my side and odd slots hold the enemy side of the same matchup.
    /// </summary>
    private PartTopHeadView[] teamHeadArr = new PartTopHeadView[4];

    private UILabel leftGroupName;
    private UILabel leftGroupScore;
    private UITexture leftGroupIcon;
    private UILabel rightGroupName;
    private UILabel rightGroupScore;
    private UITexture rightGroupIcon;
    private UILabel timeLabel;
    private UILabel myNameLabel;
    private UILabel enemyNameLabel;
    private GameObject effectScoreChange;
    private UIButton leftBtn;
    private TweenPosition tweenPos;
    private UILabel steakLabel;
    private UILabel highestSteakLabel;
    private UILabel personalKillLabel;
    private UILabel personalScoreLabel;
    private FightSignView[] fightSignViewArr = new FightSignView[2];
  
    /// <summary>
    /// Keyed by GroupCompetitionTopHeadInfo.Id; the HP and result event handlers look entries up
    /// with the index from the pushed message.
    /// </summary>
    private Dictionary<int, TopHeadViewData> topHeadViewDataMap = new Dictionary<int, TopHeadViewData>(2);
    /// <summary>
    /// Handles returned by UIEventMgr.Register, kept so ClearViewData can pass each one to
    /// DoOnceNull.
    /// </summary>
    private List<System.Action> eventListenerList = new List<System.Action>();
    /// <summary>
    /// Handles from AsynUITask.RunLoop for the repeating upload and poll loops, passed to
    /// DoOnceNull in ClearViewData.
    /// </summary>
    private List<System.Action> repeatedCancelList = new List<System.Action>();
    /// <summary>
    /// Totals captured in InitData and used as denominators for the HP ratios sent every second.
    /// </summary>
    private  long allEnemyHp;
    private long allPlayerHp;
    /// <summary>
    /// Tracks whether the left panel tween is played forward; the left button flips it.
    /// </summary>
    private bool isShow;
    /// <summary>
    /// Set only when no matchup list is supplied; InitUploadAction reads it to skip the HP upload
    /// loop.
    /// </summary>
    private bool isPersonalMatch;
    /// <summary>
    /// Compared against the current score label text in PlayGroupScoreChangeEffect, and its
    /// emptiness picks the direct path in UpdateGroupInfo.
    /// </summary>
    private string lastScoreLeft;
    private string lastScoreRight;

    /// <summary>
    /// Opens the view through the UI manager with viewData, then fetches the same instance by ID so
    /// callers can use it as an IBattleView.
    /// </summary>
    public static IBattleView ShowView(ViewData viewData)
    {
        uiManager.ShowView<GroupCompetitionBattleView>(ViewID.GCompBattle, viewData);
        return uiManager.GetView(ViewID.GCompBattle) as GroupCompetitionBattleView;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetNormalViewProperty();
    }

    protected override void InitUIView()
    {
        base.InitUIView();
    }

    protected override void OnViewFirstStartFinish()
    {
        base.OnViewFirstStartFinish();
    }

    /// <summary>
    /// Caches every widget by its path under "offset"; the paths must match the prefab, or the
    /// later FindThenScript and FindCom results are what the update methods use.
    /// </summary>
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        downView.OnBindViewElements(gameObject, ViewID.GCompBattle);

        GameObject teamHead1 = gameObject.FindCom("offset/TopPanel/LeftHead/Head1");
        PartTopHeadView topHeadView = new PartTopHeadView();
        topHeadView.OnBindViewElement(teamHead1);
        teamHeadArr[0] = topHeadView;
        GameObject teamHead3 = gameObject.FindCom("offset/TopPanel/RightHead/Head1");
        PartTopHeadView topHeadView2 = new PartTopHeadView();
        topHeadView2.OnBindViewElement(teamHead3);
        teamHeadArr[1] = topHeadView2;
        GameObject teamHead2 = gameObject.FindCom("offset/TopPanel/LeftHead/Head2");
        PartTopHeadView topHeadView3 = new PartTopHeadView();
        topHeadView3.OnBindViewElement(teamHead2);
        teamHeadArr[2] = topHeadView3;
        GameObject teamHead4 = gameObject.FindCom("offset/TopPanel/RightHead/Head2");
        PartTopHeadView topHeadView4 = new PartTopHeadView();
        topHeadView4.OnBindViewElement(teamHead4);
        teamHeadArr[3] = topHeadView4;

        leftGroupIcon = gameObject.FindThenScript<UITexture>("offset/TopPanel/Message/LeftGroup/Group/icon");
        rightGroupIcon = gameObject.FindThenScript<UITexture>("offset/TopPanel/Message/RightGroup/Group/icon");

        leftGroupName = gameObject.FindThenScript<UILabel>("offset/TopPanel/Message/LeftGroup/Name");
        rightGroupName = gameObject.FindThenScript<UILabel>("offset/TopPanel/Message/RightGroup/Name");

        leftGroupScore = gameObject.FindThenScript<UILabel>("offset/TopPanel/Message/Score/left");
        rightGroupScore = gameObject.FindThenScript<UILabel>("offset/TopPanel/Message/Score/right");

        timeLabel = gameObject.FindThenScript<UILabel>("offset/TopPanel/Message/Time");
        effectScoreChange = gameObject.FindCom("offset/TopPanel/Message/Score/fx_shuaxin");

        leftBtn = gameObject.FindThenScript<UIButton>("offset/LeftPanel/Content/BtnLeft");
        tweenPos = gameObject.FindThenScript<TweenPosition>("offset/LeftPanel/Content");

        steakLabel = gameObject.FindThenScript<UILabel>("offset/LeftPanel/Content/CurrentDesc/CurrentSteak");
        highestSteakLabel = gameObject.FindThenScript<UILabel>("offset/LeftPanel/Content/CurrentDesc/HightestSteak");
        personalKillLabel = gameObject.FindThenScript<UILabel>("offset/LeftPanel/Content/CurrentDesc/PersonalKill");
        personalScoreLabel = gameObject.FindThenScript<UILabel>("offset/LeftPanel/Content/CurrentDesc/PersonalPoint");

        FightSignView fightSignView = new FightSignView();
        fightSignView.OnBindViewElement(gameObject.FindCom("offset/TopPanel/FightSign/fight1"));
        fightSignViewArr[0] = fightSignView;
        FightSignView fightSignView2 = new FightSignView();
        fightSignView2.OnBindViewElement(gameObject.FindCom("offset/TopPanel/FightSign/fight2"));
        fightSignViewArr[1] = fightSignView2;

        myNameLabel = gameObject.FindThenScript<UILabel>("offset/TopPanel/Message/LeftGroup/PlayerName");
        enemyNameLabel = gameObject.FindThenScript<UILabel>("offset/TopPanel/Message/RightGroup/PlayerName");

        // Toggles the left panel: the first click plays the tween forward and the next one
        // reverses it.
        UIEventListener.Get(leftBtn.gameObject).onClick = (go) =>
        {
            if (isShow)
            {
                isShow = false;
                QuitAnimation(null);
            }
            else
            {
                isShow = true;
                EnterAnimation(null);
            }
        };
    }

    /// <summary>
    /// Expects datas[0] to be the matchup list, [1] MyScore, [2] MatchGroupInfo, and [3] and [4]
    /// the two player names turned into text with ToString.
    /// </summary>
    protected override void InitData(ViewData viewData)
    {
        // HP totals are read before the null check, so the upload ratios have a baseline even when
        // no view data is given.
        GetAllPlayerAndEnemyHp(out allPlayerHp, out allEnemyHp);
        if (viewData == null)
        {
            return;
        }
        object[] datas = (viewData.data as object[]);
        UpdateMatchTopHeadInfo(datas[0] as List<GroupCompetitionTopHeadInfo>);
        UpdatePersonalScoreView(datas[1] as MyScore);
        UpdateGroupInfo(datas[2] as MatchGroupInfo);
        InitPlayerNameInfo(datas[3].ToString(), datas[4].ToString());
    }

    protected override void OnShowView()
    {
        base.OnShowView();

        InitDataChangeListener();
        InitUploadAction();

        downView.Show(true);
    }

    /// <summary>
    /// Each handler ignores null payloads and events whose name differs from the one it registered
    /// for, then casts the payload and drops it if the cast fails.
    /// </summary>
    private void InitDataChangeListener()
    {
        System.Action eventListener = UIEventSystem.UIEventMgr.Register(MatchEvent.GROUP_SCORE_CHANGE.ToString(),
            (eve, obj) =>
            {
                if (obj == null)
                {
                    return;
                }
                if (!eve.Equals((MatchEvent.GROUP_SCORE_CHANGE.ToString())))
                {
                    return;
                }
                MatchGroupInfo groupInfo = (obj as MatchGroupInfo);
                if (groupInfo != null)
                {
                   UpdateGroupInfo(groupInfo);
                }
            });
        eventListenerList.Add(eventListener);
        System.Action eventListener2 = UIEventSystem.UIEventMgr.Register(MatchEvent.HP_INFO_CHANGE.ToString(),
            (eve, obj) =>
            {
                if (obj == null)
                {
                    return;
                }
                if (!eve.Equals((MatchEvent.HP_INFO_CHANGE.ToString())))
                {
                    return;
                }
                GCPushHpInfoRspMsg hpInfo = (obj as GCPushHpInfoRspMsg);
                if (hpInfo == null)
                {
                    return;
                }
                // An index with no entry in the map, such as in a personal match where the map
                // stays empty, is ignored.
                if (!topHeadViewDataMap.ContainsKey(hpInfo.index))
                {
                    return;
                }
                TopHeadViewData topHeadViewData = topHeadViewDataMap[hpInfo.index];
                PartTopHeadView myTeamMemberView = topHeadViewData.MyTeamMemberView;
                PartTopHeadView enemyTeamMemberView = topHeadViewData.EnemyTeamMemberView;
                float myTeamHpPercent = hpInfo.mineHpPercent;
                float enemyTeamHpPercent = hpInfo.enemyHpPercent;
                // The pushed percentages are passed to the sliders unchanged.
                myTeamMemberView.UpdateSliderValue(myTeamHpPercent);
                enemyTeamMemberView.UpdateSliderValue(enemyTeamHpPercent);
            });
        eventListenerList.Add(eventListener2);
        System.Action eventListener3 = UIEventSystem.UIEventMgr.Register(MatchEvent.BATTLE_RESULT_CHANGE.ToString(),
            (eve, obj) =>
            {
                if (obj == null)
                {
                    return;
                }
                if (!eve.Equals(MatchEvent.BATTLE_RESULT_CHANGE.ToString()))
                {
                    return;
                }
                GCPushBattleResultRspMsg resultRsp = (obj as GCPushBattleResultRspMsg);
                if (resultRsp == null)
                {
                    return;
                }
                if (!topHeadViewDataMap.ContainsKey(resultRsp.index))
                {
                    return;
                }
                TopHeadViewData topHeadViewData = topHeadViewDataMap[resultRsp.index];
                PartTopHeadView myTeamMemberView = topHeadViewData.MyTeamMemberView;
                PartTopHeadView enemyTeamMemberView = topHeadViewData.EnemyTeamMemberView;
                FightSignView fightingSignView = topHeadViewData.FightingSignView;
                GCBattleResult battleResult = resultRsp.result;
                // My side shows the result as received; the enemy side gets the opposite, and the
                // loser's bar is set to zero. Any value other than WIN or LOSE empties both bars
                // and marks the enemy DRAW.
                myTeamMemberView.UpdateResult(battleResult);
                if (battleResult == GCBattleResult.WIN)
                {
                    enemyTeamMemberView.UpdateSliderValue(0);
                    enemyTeamMemberView.UpdateResult(GCBattleResult.LOSE);
                }
                else if (battleResult == GCBattleResult.LOSE)
                {
                    myTeamMemberView.UpdateSliderValue(0);
                    enemyTeamMemberView.UpdateResult(GCBattleResult.WIN);
                }
                else
                {
                    myTeamMemberView.UpdateSliderValue(0);
                    enemyTeamMemberView.UpdateSliderValue(0);
                    enemyTeamMemberView.UpdateResult(GCBattleResult.DRAW);
                }
                // Turns off this matchup's fighting animation once it has a result.
                fightingSignView.IsAnimationShow(false);
            });
        eventListenerList.Add(eventListener3);
    }

    /// <summary>
    /// Relies on isPersonalMatch as set by UpdateMatchTopHeadInfo: team matches also upload HP
    /// ratios every second, and every match polls the group score every two seconds.
    /// </summary>
    private void InitUploadAction()
    {
        if (!isPersonalMatch)
        {
            System.Action t1action;
            MultiTasks.AsynUITask.RunLoop(1f, delegate
            {
                long tPHp = 0L;
                long eHp = 0L;
                GetAllPlayerAndEnemyHp(out tPHp, out eHp);
                // Current HP over starting HP for each side, for example 500 of 2000 gives 0.25;
                // with a starting total of zero the float division yields NaN or Infinity instead
                // of throwing.
                var percent = ((float)tPHp) / ((float)allPlayerHp);
                var epercent = ((float)eHp) /((float)allEnemyHp);
                NetMsg_GroupCompetitionBattle.SendGCUploadHpInfoRequest(percent, epercent);
            }, out t1action);
            repeatedCancelList.Add(t1action);
        }
        float interval = 2f;
        System.Action action = () =>
        {
            NetMsg_GroupCompetitionBattle.SendGCMatchGroupScoreRequest();
        };
        System.Action t2action;
        MultiTasks.AsynUITask.RunLoop(interval, action, out t2action);
        repeatedCancelList.Add(t2action);
    }

    /// <summary>
    /// Sums curLife over the player list into myHp and over the monster list into enemyHp, skipping
    /// null entries; empty lists give zero.
    /// </summary>
    private void GetAllPlayerAndEnemyHp(out long myHp, out long enemyHp)
    {
        long tempMyHp = 0;
        long tempEnemyHp = 0;
        var pList = battle.PlayerMgr.Instance.GetPlayerList();
        for (int i = 0, iMax = pList.Count; i < iMax; i++)
        {
            var hero = pList[i];
            if (hero == null)
            {
                continue;
            }
            tempMyHp += hero.fightForceControl.Data.curLife;
        }
        var monList = battle.PlayerMgr.Instance.GetMonsterList();
        for (int i = 0, iMax = monList.Count; i < iMax; i++)
        {
            var hero = monList[i];
            if (hero == null)
            {
                continue;
            }
            tempEnemyHp += hero.fightForceControl.Data.curLife;
        }
        myHp = tempMyHp;
        enemyHp = tempEnemyHp;
    }

    private void UpdateMatchTopHeadInfo(List<GroupCompetitionTopHeadInfo> heroInfoList)
    {
        // An empty or missing list hides all four heads and marks the match as personal, which
        // turns off the HP upload loop.
        if (heroInfoList == null || heroInfoList.Count <= 0)
        {
            for (int i = 0, iMax = teamHeadArr.Length; i < iMax; i++)
            {
                teamHeadArr[i].IsShow(false);
            }
            isPersonalMatch = true;
            return;
        }
        // Two matchups at most, one for each pair of head slots.
        int matchHeroMaxNum = teamHeadArr.Length / 2;
        int heroInfoNum = heroInfoList.Count;
        // j moves twice per pass through the pre-increment and the loop step, so pass 0 uses slots
        // 0 and 1 and pass 1 uses slots 2 and 3.
        for (int i = 0, j = 0; i < matchHeroMaxNum; i++, j++)
        {
            PartTopHeadView myPartView = teamHeadArr[j];
            PartTopHeadView enemyPartView = teamHeadArr[++j];
            FightSignView fightingSignView = fightSignViewArr[i];
            // With one matchup in the list, pass 1 hides the second pair of heads and the second
            // fight sign.
            if (i >= heroInfoNum)
            {
                fightingSignView.IsShow(false);
                myPartView.IsShow(false);
                enemyPartView.IsShow(false);
                continue;
            }
            fightingSignView.IsShow(true);
            myPartView.IsShow(true);
            enemyPartView.IsShow(true);
            GroupCompetitionTopHeadInfo hero = heroInfoList[i];
            // A template id missing from the role config leaves that icon as it was, while the
            // name is still set.
            CONFIG_role.RoleCfg myHero = CONFIG_role.RoleCfg.GetByKey(hero.MyHeroInfo.TemplateId);
            if (myHero != null)
            {
                myPartView.UpdateIcon(myHero.battleIcon);
            }
            CONFIG_role.RoleCfg enemyHero = CONFIG_role.RoleCfg.GetByKey(hero.EnemyHeroInfo.TemplateId);
            if (enemyHero != null)
            {
                enemyPartView.UpdateIcon(enemyHero.battleIcon);
            }
            myPartView.SetName(hero.MyPlayerName);
            enemyPartView.SetName(hero.EnemyPlayerName);
            TopHeadViewData viewData = new TopHeadViewData();
            viewData.Id = hero.Id;
            viewData.MyTeamMemberView = myPartView;
            viewData.EnemyTeamMemberView = enemyPartView;
            viewData.FightingSignView = fightingSignView;
            // Dictionary.Add throws if two matchups share an Id or the map still holds entries
            // from an earlier fill.
            topHeadViewDataMap.Add(viewData.Id, viewData);
        }
    }

    /// <summary>
    /// Writes the current streak, best streak, kills and personal score into the side panel through
    /// the static format strings.
    /// </summary>
    private void UpdatePersonalScoreView(MyScore myScore)
    {
        steakLabel.text = string.Format(steakStr, myScore.CurSteak);
        highestSteakLabel.text = string.Format(highestSteakStr, myScore.HighestSteak);
        personalKillLabel.text = string.Format(personalKillStr, myScore.PersonalKill);
        personalScoreLabel.text = string.Format(personalScoreStr, myScore.PersonalScore);
    }

    /// <summary>
    /// Names and icons update at once; the score goes straight to the labels when no previous left
    /// score is recorded, or otherwise through the effect coroutine.
    /// </summary>
    private void UpdateGroupInfo(MatchGroupInfo groupInfo)
    {
        leftGroupName.text = groupInfo.MyGroupName;
        rightGroupName.text = groupInfo.EnemyGroupName;
        leftGroupIcon.mainTexture = GroupUtil.LoadGroupIcon(groupInfo.MyGroupIcon);
        rightGroupIcon.mainTexture = GroupUtil.LoadGroupIcon(groupInfo.EnemyGroupIcon);
        if (string.IsNullOrEmpty(lastScoreLeft))
        {
            ChangeScore(groupInfo);
        }
        else
        {
            // Started by name so that StopCoroutine with the same name in OnHideView can stop it.
            StartCoroutine("PlayGroupScoreChangeEffect", groupInfo);
        }
    }

    private void ChangeScore(MatchGroupInfo groupInfo)
    {
        // Both sides use the format string from config key "28".
        leftGroupScore.text = string.Format(CodeChineseHelper.instance.GetCfg("28").Text, groupInfo.MyGroupScore);
        rightGroupScore.text = string.Format(CodeChineseHelper.instance.GetCfg("28").Text, groupInfo.EnemyGroupScore);
    }

    private void InitPlayerNameInfo(string myName, string enemyName)
    {
        myNameLabel.text = myName;
        enemyNameLabel.text = enemyName;
    }

    /// <summary>
    /// When either label differs from the last recorded score, the refresh effect shows for one
    /// second before the new scores are written; otherwise they are written at once. Either way the
    /// effect ends inactive.
    /// </summary>
    IEnumerator PlayGroupScoreChangeEffect(MatchGroupInfo groupInfo)
    {
        bool noChange = leftGroupScore.text.Equals(lastScoreLeft) && rightGroupScore.text.Equals(lastScoreRight);
        if (!noChange)
        {
            effectScoreChange.SetActive(true);
            yield return new WaitForSeconds(1);
        }
        ChangeScore(groupInfo);
        effectScoreChange.SetActive(false);
    }

    protected override void OnHideView(System.Action callbackAction)
    {
        base.OnHideView(callbackAction);
        StopCoroutine("PlayGroupScoreChangeEffect");
        ClearViewData();
        downView.Show(false);
    }

    protected override void ViewWillDestroy()
    {
        base.ViewWillDestroy();
        ClearViewData();
    }

    /// <summary>
    /// Shared by hide and destroy. It resets the flags and HP totals, empties the matchup map and
    /// passes every subscription and loop handle to DoOnceNull, so a reopened view subscribes again
    /// from a clean state.
    /// </summary>
    private void ClearViewData()
    {
        isShow = false;
        isPersonalMatch = false;
        allPlayerHp = 0;
        allEnemyHp = 0;
        topHeadViewDataMap.Clear();
        for (int i = 0, iMax = eventListenerList.Count; i < iMax; i++)
        {
            eventListenerList[i].DoOnceNull();
        }
        eventListenerList.Clear();
        for (int i = 0, iMax = repeatedCancelList.Count; i < iMax; i++)
        {
            repeatedCancelList[i].DoOnceNull();
        }
        repeatedCancelList.Clear();
    }


    public void EnableUI()
    {
        UIUnitMgr.instance.EnableAllUnitUI();
    }

    public void DisableUI()
    {
        UIUnitMgr.instance.DisableAllUnitUI();
        downView.DisableUI();
    }

    public void HideView()
    {
        // Closes this view by its own ID with no callback.
        UIManager.Instance.CloseViewOnly(ID, null);
    }

    public int GetLayer()
    {
        return gameObject.layer;
    }

    public BattleDownView GetDownView()
    {
        return downView;
    }

    /// <summary>
    /// The value is truncated to whole seconds before dividing; for example 75.9 gives 75, so m is
    /// 1, s is 15, the text is "01:15", and the label turns red because 75 is above 15 only once
    /// time drops to 15 or below.
    /// </summary>
    public void SetBattleTime(float time)
    {
        int m = (int)time / 60;
        int s = (int)time % 60;
        if ((int)time <= 15)
            timeLabel.color = ColorUtils.RGBToColor(226, 30, 15);
        else
            timeLabel.color = Color.white;

        timeLabel.text = String.Format("{0:D2}", m) + ":" + String.Format("{0:D2}", s);
    }

    public void SwitchUI()
    {
        downView.SwitchUI();
    }

    public void AddChildToView(GameObject child)
    {
        UIUtility.AddChildToTarget(gameObject, child);
    }

    /// <summary>
    /// Runs only while the view is showing, and ticks the down view and the battle UI manager each
    /// frame.
    /// </summary>
    protected override void OnUpdate()
    {
        if (!IsOnShowing)
            return;
        GetDownView().Update();
        UIBattleMgr.instance.UpdateBattle();
    }

    #region 非接口定义的方法，无效化

    /// <summary>
    /// Interface members this view has no widgets for; they do nothing, and GetUIItemDropBox
    /// returns null.
    /// </summary>
    public void HidePauseButton() { }
    public void ShowPauseButton() { }

    public void SetViewMode(BattleViewType type) { }

    public void SetDropBoxCount(int count) { }

    public void AddDropFloatTip(int count) { }

    public void SetDropTipState(bool hasDropTip) { }

    public GameObject GetUIItemDropBox()
    {
        return null;
    }

    public void UpdateTitleRound(int cur, int total) { /* Do nothing */ }
    #endregion

    #region 进入离开的动画设置
    /// <summary>
    /// Plays the left panel tween forward; QuitAnimation reverses it and ResetAnimation returns it
    /// to its start.
    /// </summary>
    public void EnterAnimation(EventDelegate.Callback onComplete)
    {
        tweenPos.PlayForward();
    }

    public void QuitAnimation(EventDelegate.Callback onComplete)
    {
        tweenPos.PlayReverse();
    }

    public void ResetAnimation()
    {
        tweenPos.ResetToBeginning();
    }
    #endregion
}
