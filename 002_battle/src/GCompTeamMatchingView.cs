/*
 * Team matching screen whose mode is chosen on show by GCompMatchingMgr.WaitingResult. In matching
 * mode a timer counts up each second; when MATCH_ENEMY_FINISH arrives, ShowMatchAnimation fills
 * the own slots one per half second, then fills the enemy slots and opens the battle start view.
 * In result mode it shows the group scoreboard polled every three seconds, the player's streak
 * panel and an event-end countdown, and once a team result exists it reveals each slot's score in
 * turn and then opens the result view. ClearData cancels every listener and repeating invoke on
 * hide.
 */
using System;
using groupCompetition;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

/// <summary>
/// 团战匹配界面
/// 这是主城打开的界面，编号：ViewID.MainCityGCompGroupMatching
/// </summary>
public class GCompTeamMatchingView : UIBaseView, IViewAnimation
{
    /// <summary>
    /// Format texts from config, each with one placeholder that UpdatePersonalScoreView fills with
    /// a number.
    /// </summary>
    private static string steakStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("24").Text;
    private static string highestSteakStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("25").Text;
    private static string personalKillStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("26").Text;
    private static string personalScoreStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("27").Text;
    private UIButton btnClose;
    private UITable table;
    private UIButton btnLeft;
    private UILabel lableTime;
    private UILabel matchLabel;
    private UIButton btnFight;
    private GameObject matchObj;
    private GameObject groupObj;
    private UILabel leftGroupName;
    private UILabel leftGroupScore;
    private UITexture leftGroupIcon;
    private UILabel rightGroupName;
    private UILabel rightGroupScore;
    private UITexture rightGroupIcon;
    private UILabel timeLabel;
    private GameObject personalScoreObj;
    private UIButton leftBtn;
    private TweenPosition tweenPos;
    private UILabel steakLabel;
    private UILabel highestSteakLabel;
    private UILabel personalKillLabel;
    private UILabel personalScoreLabel;
    /// <summary>
    /// Holds the values returned by UIEventMgr.Register; CancelEventListeners runs each one and
    /// then empties the list on hide.
    /// </summary>
    private List<Action> eventList = new List<Action>();
    // 存储两个队伍的所有成就节点
    private List<GCompTeamMatchingItem> matchingItemList = new List<GCompTeamMatchingItem>();
    /// <summary>
    /// 初始队伍成员大小
    /// </summary>
    private int initTeamSize;
    /// <summary>
    /// 是否已经初始化过本方队伍信息
    /// </summary>
    private bool isInitMyTeamInfo = false;
    /// <summary>
    /// 是否已经全部展示
    /// </summary>
    private bool allScoreShow = false;
    /// <summary>
    /// 是否显示积分
    /// </summary>
    private bool isShow;

    /// <summary>
    /// Seconds shown on the matching timer. It is reset to 0 when the timer starts and incremented
    /// by TimeAdd.
    /// </summary>
    private int matchTime;
    private TimeSpan tick;

    public static void ShowView(UIActiveEvent activeEvent)
    {
        uiManager.ShowView<GCompTeamMatchingView>(ViewID.GCompGroupMatching, activeEvent);
        GCompTeamMatchingView view = uiManager.GetView(ViewID.GCompGroupMatching) as GCompTeamMatchingView;
        if (view)
        {
            // Called right after ShowView on the fetched instance, and only if the view exists.
            activeEvent(view);
        }
    }

    public void UpdateView()
    {
    }
        
    /// <summary>
    /// 更新匹配时间
    /// </summary>
    private void UpdateMatchingTime()
    {
        // Matching mode: the match panel is shown and the group and personal panels are hidden.
        if (!GCompMatchingMgr.Instance.WaitingResult)
        {
            matchObj.SetActive(true);
            groupObj.SetActive(false);
            personalScoreObj.SetActive(false);
            this.matchTime = 0;
            lableTime.gameObject.SetActive(true);
            matchLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("513").Text;
            // TimeAdd runs at once, so with matchTime reset to 0 the label first reads 00:01.
            InvokeRepeating("TimeAdd", 0f, 1f);//第一个参数秒为单位，后面为间隔时间
        }
        else
        {
            matchObj.SetActive(false);
            personalScoreObj.SetActive(true);
            MatchGroupInfo groupInfo = GCompMatchBattleSynDataHolder.Instance.GroupInfo;
            // Without group info the scoreboard stays hidden and no score polling starts.
            if(groupInfo == null)
            {
                groupObj.SetActive(false);
            }
            else
            {
                groupObj.SetActive(true);
                UpdateGroupInfo(groupInfo);
                // Asks for group scores every three seconds; the GROUP_SCORE_CHANGE listener
                // redraws them.
                InvokeRepeating("GroupScoreInfo", 0f, 3f);
            }
            MyScore myScore = new MyScore();
            GCompMember memberInfo = GCompMemberDataHolder.Instance.GetMemberInfo();
            // If there is no member info, the new MyScore is shown without being filled in.
            if (memberInfo != null)
            {
                myScore.CurSteak = memberInfo.ContinueWins;
                myScore.HighestSteak = memberInfo.MaxContinueWins;
                myScore.PersonalKill = memberInfo.TotalWinTimes;
                myScore.PersonalScore = memberInfo.Score;
            }
            UpdatePersonalScoreView(myScore);
            // Event-end countdown, refreshed every second.
            InvokeRepeating("EventTimeAdd", 0f, 1f);
            groupCompetition.GCPushMemberScoreRspMsg result = GCompMatchBattleSynDataHolder.Instance.TeamBattleResult;
            // If a result already arrived before the view was shown, the reveal starts now;
            // otherwise the TEAM_BATTLE_RESULT listener starts it later. The close button is
            // hidden in both cases.
            if(result != null)
            {
                btnClose.gameObject.SetActive(false);
                InvokeRepeating("ShowResultAnimation", 0.5f, 0.5f);
            }
            else
            {
                btnClose.gameObject.SetActive(false);
            }
        }
    }

    private void UpdateGroupInfo(MatchGroupInfo groupInfo)
    {
        leftGroupName.text = groupInfo.MyGroupName;
        rightGroupName.text = groupInfo.EnemyGroupName;
        leftGroupIcon.mainTexture = GroupUtil.LoadGroupIcon(groupInfo.MyGroupIcon);
        rightGroupIcon.mainTexture = GroupUtil.LoadGroupIcon(groupInfo.EnemyGroupIcon);
        leftGroupScore.text = groupInfo.MyGroupScore.ToString();
        rightGroupScore.text = groupInfo.EnemyGroupScore.ToString();
    }

    private void UpdatePersonalScoreView(MyScore myScore)
    {
        steakLabel.text = string.Format(steakStr, myScore.CurSteak);
        highestSteakLabel.text = string.Format(highestSteakStr, myScore.HighestSteak);
        personalKillLabel.text = string.Format(personalKillStr, myScore.PersonalKill);
        personalScoreLabel.text = string.Format(personalScoreStr, myScore.PersonalScore);
    }

    private void TimeAdd()
    {
        matchTime = matchTime + 1;
        tick = new TimeSpan(0, 0, this.matchTime);
        // Only minutes and seconds are shown. For example, 75 seconds gives a TimeSpan of
        // 00:01:15, shown as 01:15.
        lableTime.text = string.Format("{0:D2}:{1:D2}", tick.Minutes, tick.Seconds);
    }

    private void EventTimeAdd()
    {
        // The difference is divided by 1000, so EndTime and server time are taken as milliseconds,
        // and it is clamped at 0. For example, 3,725,000 ms left gives 3725 s, shown as 01:02:05.
        int totalSecond = System.Math.Max(0, (int)((GCompBaseInfoHolder.Instance.GetBaseInfo().EndTime - TimeUtil.GetServerTime()) / 1000));
        TimeSpan ts = new TimeSpan(0, 0, totalSecond);
        timeLabel.text = String.Format("{0:D2}:{1:D2}:{2:D2}", ts.Hours, ts.Minutes, ts.Seconds);
    }

    private void GroupScoreInfo()
    {
        NetMsg_GroupCompetitionBattle.SendGCMatchGroupScoreRequest();
    }
    #region 成员功能
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetNormalViewProperty();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        btnClose = gameObject.FindCom("offset/BtnClose").GetComponent<UIButton>();
        table = gameObject.FindCom("offset/Table").GetComponent<UITable>();
        lableTime = gameObject.FindCom("offset/Matching/Time").GetComponent<UILabel>();
        matchLabel = gameObject.FindCom("offset/Matching/Label").GetComponent<UILabel>();
        btnFight = gameObject.FindCom("offset/BtnRandom").GetComponent<UIButton>();
        matchObj = gameObject.FindCom("offset/Matching");
        groupObj = gameObject.FindCom("offset/Message");
        leftGroupIcon = gameObject.FindThenScript<UITexture>("offset/Message/LeftGroup/Group/icon");
        rightGroupIcon = gameObject.FindThenScript<UITexture>("offset/Message/RightGroup/Group/icon");
        leftGroupName = gameObject.FindThenScript<UILabel>("offset/Message/LeftGroup/Name");
        rightGroupName = gameObject.FindThenScript<UILabel>("offset/Message/RightGroup/Name");
        leftGroupScore = gameObject.FindThenScript<UILabel>("offset/Message/Score/left");
        rightGroupScore = gameObject.FindThenScript<UILabel>("offset/Message/Score/right");
        timeLabel = gameObject.FindThenScript<UILabel>("offset/Message/Time");
        personalScoreObj = gameObject.FindCom("offset/LeftPanel");
        leftBtn = gameObject.FindThenScript<UIButton>("offset/LeftPanel/Content/BtnLeft");
        tweenPos = gameObject.FindThenScript<TweenPosition>("offset/LeftPanel/Content");
        steakLabel = gameObject.FindThenScript<UILabel>("offset/LeftPanel/Content/CurrentDesc/CurrentSteak");
        highestSteakLabel = gameObject.FindThenScript<UILabel>("offset/LeftPanel/Content/CurrentDesc/HightestSteak");
        personalKillLabel = gameObject.FindThenScript<UILabel>("offset/LeftPanel/Content/CurrentDesc/PersonalKill");
        personalScoreLabel = gameObject.FindThenScript<UILabel>("offset/LeftPanel/Content/CurrentDesc/PersonalPoint");
    }

    protected override void InitUIView()
    {
        base.InitUIView();
        // 先生成六个，游戏中左右各有3个（客户端代码没有限制人数，可以按大于3，但是人太多可能界面展示问题，
        // 策划那边反映至少需要左右一边有1人
        for (int i = 0; i < 3; i++)
        {
            // 创建对象
            GameObject matchItemObject = UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/GroupCompetition/Part_MatchItem.prefab", ViewID.GCompGroupMatching);
            // 添加对象到队伍
            UIUtility.AddChildToTarget(table.gameObject, matchItemObject, false, ViewID.Invaild);
            // 添加脚本
            var matchItem = matchItemObject.AddComponent<GCompTeamMatchingItem>();
            // Each slot gets its index, 0 to 2. Slots are built only once here; later showings
            // reuse them.
            matchItem.Init(i);
            // 添加成就列表
            matchingItemList.Add(matchItem);
        }
        // 调整位置
        table.Reposition();
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        // Listeners are registered before the mode is set up, and which ones get registered
        // depends on WaitingResult at this moment.
        InitEventListeners();
        UpdateMatchingTime();
    }

    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
        ClearData();
    }

    private void ClearData()
    {
        // These resets make the next showing start fresh: own-team filling starts from the initial
        // slots again, and the score reveal starts again at slot 0.
        isInitMyTeamInfo = false;
        initTeamSize = 0;
        showIndex = 0;
        // 清理成员信息
        for (int i = 0; i < matchingItemList.Count; i++)
        {
            matchingItemList[i].OnClose();
        }
        // ON_MATCHING_VIEW_CLOSE is raised only when closing from result mode; WaitingResult is
        // then cleared, so the next showing opens in matching mode.
        if (GCompMatchingMgr.Instance.WaitingResult)
        {
            var deliverKey = MatchEvent.ON_MATCHING_VIEW_CLOSE;
            UIEventSystem.UIEventMgr.Raise(deliverKey.ToString(), null);
        }
        GCompMatchingMgr.Instance.WaitingResult = false;
        // The invokes are cancelled by method-name strings, so renaming any of these methods also
        // means updating its InvokeRepeating and CancelInvoke names.
        CancelInvoke("TimeAdd");
        CancelInvoke("EventTimeAdd");
        CancelInvoke("GroupScoreInfo");
        CancelInvoke("ShowResultAnimation");
        CancelInvoke("ShowAnimation");
        CancelInvoke("ShowMatchAnimation");
        CancelEventListeners();
    }

    public void InitViewDataAndUpdateView(ViewData viewData)
    {
        // object[0]是我的队伍，object[1]是对方队伍
        string mainRoleId = NSGameData.GameData.MainRole.UUID;
        // Expects viewData.data to be an object[] whose index 0 is the own team and index 1 the
        // enemy team, each a List<GCompTeamInfo>.
        object[] teamsInfo = viewData.data as object[];

        List<GCompTeamInfo> leftTeams = teamsInfo[0] as List<GCompTeamInfo>;
        List<GCompTeamInfo> rightTeams = teamsInfo[1] as List<GCompTeamInfo>;

        int left_count = leftTeams.Count;
        int right_count = rightTeams.Count;
        // Walks all slots, three in total. Players beyond the slot count are not shown, and slots
        // beyond a team's size get null.
        for (int i = 0, count = matchingItemList.Count; i < count; i++)
        {
            bool first = false;
            var matchingItem = matchingItemList[i];
            // 添加帧事件监听
            matchingItem.InitEventListener();
            // 初始化左边队伍信息
            if (i >= left_count)
            {
                // 简单解决，超过队列的值，默认传一个null,在组件内部做处理
                matchingItem.UpdatePlayerA(null, ViewID.GCompGroupMatching);
            }
            else
            {
                GCompTeamInfo leftTeamInfo = leftTeams[i];
                matchingItem.UpdatePlayerA(leftTeamInfo, ViewID.GCompGroupMatching);
                // 结算中判断胜负是按照a方是否胜利判断
                if (GCompMatchingMgr.Instance.WaitingResult)
                {
                    // In result mode, a slot's win flag is taken from its left player's
                    // BattleResult and passed to UpdateGeneralInfo.
                    first = (leftTeamInfo.BattleResult == GCBattleResult.WIN);//队伍1胜利,队伍2失败
                }
                else
                {
                    // 判断是不是团队长
                    if (leftTeamInfo.UserId.Equals(mainRoleId))
                    {
                        if (leftTeamInfo.IsLeader)
                        {
                            btnClose.gameObject.SetActive(true);
                        }
                        else
                        {
                            btnClose.gameObject.SetActive(false);
                        }
                    }
                }
            }

            // 初始化右边队伍信息
            if (i >= right_count)
            {
                // 简单解决，超过队列的值，默认传一个null,在组件内部做处理
                matchingItem.UpdatePlayerB(null, ViewID.GCompGroupMatching);
            }
            else
            {
                matchingItem.UpdatePlayerB(rightTeams[i], ViewID.GCompGroupMatching);
            }
            matchingItem.UpdateGeneralInfo(first);
            // All slots are hidden here and shown together 0.2 seconds later by ShowAnimation.
            matchingItem.gameObject.SetActive(false);
        }
        // ShowMatchAnimation continues filling own slots from this count.
        initTeamSize = left_count;
        // 开始右边队伍的从无到有动画表现
        Invoke("ShowAnimation", 0.2f);
    }

    // 显示动画
    private void ShowAnimation()
    {
        for(int i = 0, count = matchingItemList.Count;i<count;i++)
        {
            matchingItemList[i].gameObject.SetActive(true);
        }
        CancelInvoke("ShowAnimation");
    }

    private void ShowMatchAnimation()
    {
        GCompMatchBattleSynData matchingResult = GCompMatchBattleSynDataHolder.Instance.GetMatchBattleData();
        if(matchingResult == null)
        {
            return;
        }
        List<GCompTeamInfo> myTeam = matchingResult.GetMyTeam().Members;
        // 开始显示我方队伍成员
        if(!isInitMyTeamInfo)
        {
            isInitMyTeamInfo = true;
            for (int i = 0; i < initTeamSize; i++)
            {
                matchingItemList[i].UpdatePlayerA(myTeam[i], ViewID.GCompGroupMatching);
            }
        }
        int leftSize = myTeam.Count;
        // 添加匹配得到的其他玩家
        if (initTeamSize < leftSize)
        {
            matchingItemList[initTeamSize].UpdatePlayerA(myTeam[initTeamSize], ViewID.GCompGroupMatching);
            initTeamSize++;
            return;
        }
       // 开始显示对方队伍
        List<GCompTeamInfo> enemyTeam = matchingResult.GetEnemyTeam().Members;
        int rightSize = enemyTeam.Count;
        for (int i = 0, count = matchingItemList.Count; i < count; i++)
        {
            if (i >= rightSize)
            {
                // Enemy slots past the enemy team's size keep whatever player B they already had.
                continue;
            }
            matchingItemList[i].UpdatePlayerB(enemyTeam[i], ViewID.GCompGroupMatching);
        }
        CancelInvoke("ShowMatchAnimation");
        // The repeating call stops only once both teams are drawn, and then the battle start view
        // opens.
        GCompStartBattleLogic.Instance.ShowView();
    }

    public  void BtnCloseClick(Action callback)
    {
        // Assigns onClick directly, replacing any earlier click handler on that object.
        UIEventListener.Get(btnClose.gameObject).onClick = delegate(GameObject go)
        {
            callback.DoOnceNull();
        };
    }

    public void BtnFightClick(EventDelegate.Callback callback)
    {
        btnFight.SetButtonEventDelegate(callback, true);
    }

    // 点击后话头伸缩
    public void BtnLeftClick()
    {
        UIEventListener.Get(leftBtn.gameObject).onClick = delegate (GameObject go)
        {
            // isShow starts false, so the first press plays the panel tween forward and the next
            // plays it in reverse.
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
    /// 事件监听
    /// </summary>
    private void InitEventListeners()
    {
        // 完成敌人匹配
        var listener = UIEventSystem.UIEventMgr.Register(MatchEvent.MATCH_ENEMY_FINISH.ToString(),
            (eve, obj) =>
            {
                // On match found: hide close, stop the timer, switch the label text and start the
                // half-second fill of own then enemy slots.
                btnClose.gameObject.SetActive(false);
                CancelInvoke("TimeAdd");
                matchLabel.text = GCompUtil.matchSucc;
                lableTime.gameObject.SetActive(false);
                InvokeRepeating("ShowMatchAnimation", 0.5f, 0.5f);
            });
        eventList.Add(listener);
        // 如果参加了团战
        if (GCompMatchingMgr.Instance.WaitingResult)
        {
            // 团战结果通知
            var listener1 = UIEventSystem.UIEventMgr.Register(MatchEvent.TEAM_BATTLE_RESULT.ToString(),
            (eve, obj) =>
            {
                btnClose.gameObject.SetActive(false);
                InvokeRepeating("ShowResultAnimation", 0.5f, 0.5f);
            });
            eventList.Add(listener1);
            // 监听积分通知
            var listener2 = UIEventSystem.UIEventMgr.Register(MatchEvent.GROUP_SCORE_CHANGE.ToString(),
                (eve, obj) =>
                {
                    MatchGroupInfo groupInfo = GCompMatchBattleSynDataHolder.Instance.GroupInfo;
                    if (groupInfo == null)
                    {
                        return;
                    }
                    UpdateGroupInfo(groupInfo);
                });
            eventList.Add(listener2);
        }
        // 监听阶段变化
        var listener3 = UIEventSystem.UIEventMgr.Register(GCompEvent.BaseInfoChange.ToString(),
            (eve, obj) =>
            {
                // Phase changes are ignored once a team result exists, so the result reveal is not
                // interrupted.
                if (GCompMatchBattleSynDataHolder.Instance.TeamBattleResult != null)
                    return;
                GCompBaseInfoSyn baseInfo = GCompBaseInfoHolder.Instance.GetBaseInfo();
                if (baseInfo == null)
                {
                    return;
                }
                GCompEventsStatus status = baseInfo.EventStatus;
                // 表示休息阶段了,关闭当前计时界面
                if (status == GCompEventsStatus.Rest || status == GCompEventsStatus.Finish)
                {
                    //新增文案，休息时间返回筹备间提示：休息时间返回筹备间
                    string tips = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("441").Text;

                    //现在设置为10秒后跳转
                    int shutDownTime = 10;
                    UIMsgBox.ShowCountTimeMsgBox(
                         tips,
                        shutDownTime,
                        (_) =>
                        {
                            UIManager.Instance.ShowView<UIGroupPrepare>(ViewID.GCompPrepareView, null, null);
                        },
                        null
                    );
                }
            });
        eventList.Add(listener3);
    }
    // 显示结果动画
    private int showIndex = 0;
    /// <summary>
    /// The first tick comes 0.5 s after start and each tick reveals one slot's score, so slots 0 to
    /// 2 show at 0.5, 1.0 and 1.5 s and the result view opens at 2.0 s.
    /// </summary>
    private void ShowResultAnimation()
    {
        int count = matchingItemList.Count;
        // 先显示奖励(策划需求，先显示奖励，后显示最终界面，中间添加了状态延迟功能)
        if (showIndex < count)
        {
            matchingItemList[showIndex++].UpdateShowScore();
            return;
        }
        // 显示最终结果
        TeamMatchBattleResultLogic.Instance.ShowView(GCompMatchBattleSynDataHolder.Instance.TeamBattleResult);
        CancelInvoke("ShowResultAnimation");
    }
    /// <summary>
    /// 清理事件监听
    /// </summary>
    private void CancelEventListeners()
    {
        for (int i = 0, count = eventList.Count; i < count; i++)
        {
            eventList[i].DoOnceNull();
        }
        // Cleared so that the next OnShowView registers a fresh set of listeners.
        eventList.Clear();
    }

    #endregion

    #region TweenOperation
    public void EnterAnimation(EventDelegate.Callback onComplete)
    {
        // Plays the left panel's position tween forward; QuitAnimation plays it in reverse.
        tweenPos.PlayForward();
    }

    public void QuitAnimation(EventDelegate.Callback onComplete)
    {
        tweenPos.PlayReverse();
    }

    public  void ResetAnimation()
    {
        tweenPos.ResetToBeginning();
    }
    #endregion
}
