/*
 * Runs the one-on-one matching screen. It shows each side's team, hero heads, main role and magic,
 * counts up a waiting timer, and hands over to the start-battle view once a match is found.
 * ShowView opens the view and passes the live instance to the caller's callback, through which
 * InitViewDataAndUpdateView and the button setters can be called. OnShowView registers the event
 * handlers and starts the timer, and OnHideView undoes both through ClearData. The flags isInit
 * and isMatch let the delayed reveal and the match-finished event arrive in either order before
 * ShowMatchAnimation runs.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class GCompPersonalMatchingView : UIBaseView
{
    //button
    private UIButton btnClose;
    private UIButton btnBattle;
    private UILabel labelTime;
    private UILabel matchLabel;

    //vs info show object
    private GameObject vsInfoObj;

    //player A
    private GameObject resWinA;
    private GameObject resLoseA;
    private GameObject resDrawA;
    private GameObject playerA;
    private GameObject matchingA;

    private UITable tableHeroA;
    private GameObject mainRoleA;
    private GameObject magicGOA;
    private UILabel labelNameA;

    //player B
    private GameObject resWinB;
    private GameObject resLoseB;
    private GameObject resDrawB;
    private GameObject playerB;
    private GameObject matchingB;

    private UITable tableHeroB;
    private GameObject mainRoleB;
    private GameObject magicGOB;
    private UILabel labelNameB;

    //等待效果
    private GameObject fightingGO;

    /// <summary>
    /// Seconds spent waiting. TimeAdd adds one per tick and ClearData resets it to 0.
    /// </summary>
    private int matchTime;
    private TimeSpan tick;
    /// <summary>
    /// isInit turns true once ShowAnimation has revealed the panel, and isMatch turns true once
    /// MATCH_ENEMY_FINISH has arrived. Whichever is set second triggers ShowMatchAnimation, and
    /// ClearData resets both.
    /// </summary>
    private bool isInit;
    private bool isMatch;
    /// <summary>
    /// Uniform scales for head icons: 0.5 for each hero in the table and 0.7 for the main role
    /// head.
    /// </summary>
    private float heroScale = 0.5f;
    private float playerScale = 0.7f;

    /// <summary>
    /// Holds the handles returned by UIEventMgr.Register in InitEventListeners, so
    /// CancelEventListeners can process and drop them on hide.
    /// </summary>
    private List<Action> eventList = new List<Action>();

    /// <summary>
    /// Opens the view, then looks it up by ViewID and passes it to activeEvent. If the lookup
    /// yields nothing, the callback is not invoked.
    /// </summary>
    public static void ShowView(UIActiveEvent activeEvent)
    {
        uiManager.ShowView<GCompPersonalMatchingView>(ViewID.GCompPersonalMatching, activeEvent);

        GCompPersonalMatchingView view = uiManager.GetView(ViewID.GCompPersonalMatching) as GCompPersonalMatchingView;
        if (view)
        {
            activeEvent.Invoke(view);
        }         
    }

    /// <summary>
    /// Caches side A's widgets under the My team node. The matching placeholder sits beside that
    /// node and is found from the view root.
    /// </summary>
    private void InitPlayerA()
    {
        playerA = gameObject.FindCom( "offset/VsInfo/My/TeamInfo");
        resWinA = playerA.FindCom( "Result/Vactory");
        resLoseA = playerA.FindCom("Result/Fail");
        resDrawA = playerA.FindCom("Result/Flat");
        tableHeroA = playerA.FindCom("HeroInfo/HeroTable").GetComponent<UITable>();
        mainRoleA = playerA.FindCom("HeroInfo/MainRole");
        magicGOA = playerA.FindCom("HeroInfo/Magic");
        labelNameA = playerA.FindCom("Username").GetComponent<UILabel>();
        matchingA = gameObject.FindCom("offset/VsInfo/My/MeMatching");
    }

    /// <summary>
    /// Same lookups as InitPlayerA, made under the Enemy node.
    /// </summary>
    private void InitPlayerB()
    {
        playerB = gameObject.FindCom("offset/VsInfo/Enemy/TeamInfo");
        resWinB = playerB.FindCom("Result/Vactory");
        resLoseB = playerB.FindCom("Result/Fail");
        resDrawB = playerB.FindCom("Result/Flat");
        tableHeroB = playerB.FindCom("HeroInfo/HeroTable").GetComponent<UITable>();
        mainRoleB = playerB.FindCom("HeroInfo/MainRole");
        magicGOB = playerB.FindCom("HeroInfo/Magic");
        labelNameB = playerB.FindCom("Username").GetComponent<UILabel>();
        matchingB = gameObject.FindCom("offset/VsInfo/Enemy/EnemyMatching");
    }

    private void InitGeneral()
    {
        btnClose = gameObject.FindCom( "offset/BtnClose").GetComponent<UIButton>();
        btnBattle = gameObject.FindCom("offset/BtnRandom").GetComponent<UIButton>();
        labelTime = gameObject.FindCom("offset/Tips/Time").GetComponent<UILabel>();
        matchLabel = gameObject.FindCom("offset/Tips/Label").GetComponent<UILabel>();
    }

    /// <summary>
    /// Shows the timer label and the waiting text, then (re)starts the one-second TimeAdd repeat.
    /// </summary>
    private void UpdateMatchingTime()
    {
            labelTime.gameObject.SetActive(true);
            matchLabel.text = CodeChineseHelper.instance.GetCfg("513").Text; 
            // Cancelling first keeps a second show from running two repeats, which would count
            // twice as fast.
            CancelInvoke("TimeAdd");
            // The zero delay fires the first tick at once, so the label reads 00:01 immediately.
            InvokeRepeating("TimeAdd", 0, 1f);
    }

    /// <summary>
    /// Advances the counter and formats it as minutes:seconds. For example, 75 seconds gives a
    /// TimeSpan of 1 minute 15 seconds, shown as 01:15. Minutes is only the minute component, so
    /// 3725 seconds reads 02:05.
    /// </summary>
    private void TimeAdd()
    {
        matchTime++;
        tick = new TimeSpan(0, 0, matchTime);
        labelTime.text = string.Format("{0:D2}:{1:D2}", tick.Minutes, tick.Seconds);
    }

    /// <summary>
    /// Fills side A from one team entry. A null entry hides the team panel and shows the matching
    /// placeholder instead.
    /// </summary>
    private void UpdatePlayerA(GCompTeamInfo teamInfo)
    {
        if (teamInfo == null)
        {
            playerA.SetActive(false) ;
            matchingA.SetActive(true);
            return;
        }
        playerA.SetActive(true);
        matchingA.SetActive(false);

        // Exactly one result marker is shown when BattleResult is WIN, LOSE or DRAW. Any other
        // value leaves all three hidden.
        resWinA.SetActive(teamInfo.BattleResult == groupCompetition.GCBattleResult.WIN);
        resLoseA.SetActive(teamInfo.BattleResult == groupCompetition.GCBattleResult.LOSE);
        resDrawA.SetActive(teamInfo.BattleResult == groupCompetition.GCBattleResult.DRAW);

        PartRoleHeadIcon roleHead = null;
        ArmyHeroSimple heroSimple = null;
        // Existing heads go back to the common pool first, so refilling the table replaces the
        // previous heroes rather than adding to them.
        GameUtil.DeleteAllChildrenToCommonPool(tableHeroA.transform);

        // Creates one head per HeroList entry, in list order. An empty list leaves the table
        // empty.
        for (int i = 0; i < teamInfo.ArmyInfo.HeroList.Count; i++)
        {
            heroSimple = teamInfo.ArmyInfo.HeroList[i];
            roleHead = PartRoleHeadIcon.CreateHeadIcon(tableHeroA.gameObject);
            roleHead.SetData(heroSimple, ViewID.GCompPersonalMatching);
            roleHead.transform.localScale = new Vector3(heroScale,heroScale,heroScale);
        }

        // Setting repositionNow asks the UITable to lay out its children again, placing the newly
        // created heads.
        tableHeroA.repositionNow = true;

        // The main role slot is cleared the same way and gets a single, larger head built from
        // ArmyInfo.Player.
        GameUtil.DeleteAllChildrenToCommonPool(mainRoleA.transform);
        heroSimple = teamInfo.ArmyInfo.Player;
        roleHead = PartRoleHeadIcon.CreateHeadIcon(mainRoleA);
        roleHead.SetData(heroSimple, ViewID.GCompPersonalMatching);
        roleHead.transform.localScale = new Vector3(playerScale, playerScale, playerScale);

        labelNameA.text = teamInfo.ArmyInfo.PlayerName;

        // The magic config is found by ModelId, and its quality picks the background through
        // BaseQualityInfo. ReuseOrAdd on the magic node then fills the icon, the background and
        // the level text, e.g. Lv.3 for Level 3.
        MagicCfg magicCfg = ItemCfgHelper.instance.GetConfig(teamInfo.ArmyInfo.ArmyMagic.ModelId) as MagicCfg;
        MagicIconItem item = magicGOA.ReuseOrAdd<MagicIconItem>();
        string QualityBG = BaseQualityInfo.Instance(magicCfg.quality, QualityInfoType.MAGIC_LITTLE).GetColortBG();
        item.SetMagicIcon("icon", magicCfg.icon);
        item.SetMagicQuality("GeZi1", QualityBG);
        item.SetMagicLevel("Level", string.Format("Lv.{0}", teamInfo.ArmyInfo.ArmyMagic.Level));
    }

    /// <summary>
    /// Mirror of UpdatePlayerA for side B. ShowMatchAnimation calls it again with the enemy from
    /// the match data, overwriting what InitViewDataAndUpdateView showed.
    /// </summary>
    private void UpdatePlayerB(GCompTeamInfo teamInfo)
    {
        if (teamInfo == null)
        {
            playerB.SetActive(false);
            matchingB.SetActive(true);
            return;
        }
        playerB.SetActive(true);
        matchingB.SetActive(false);

        resWinB.SetActive(teamInfo.BattleResult == groupCompetition.GCBattleResult.WIN);
        resLoseB.SetActive(teamInfo.BattleResult == groupCompetition.GCBattleResult.LOSE);
        resDrawB.SetActive(teamInfo.BattleResult == groupCompetition.GCBattleResult.DRAW);

        ArmyHeroSimple heroSimple = null;
        PartRoleHeadIcon roleHead = null;
        GameUtil.DeleteAllChildrenToCommonPool(tableHeroB.transform);

        for (int i = 0; i < teamInfo.ArmyInfo.HeroList.Count; i++)
        {
            heroSimple = teamInfo.ArmyInfo.HeroList[i];
            roleHead = PartRoleHeadIcon.CreateHeadIcon(tableHeroB.gameObject);
            roleHead.SetData(heroSimple, ViewID.GCompPersonalMatching);
            roleHead.transform.localScale = new Vector3(heroScale, heroScale, heroScale);
        }

        tableHeroB.repositionNow = true;

        GameUtil.DeleteAllChildrenToCommonPool(mainRoleB.transform);   
        heroSimple = teamInfo.ArmyInfo.Player;
        roleHead = PartRoleHeadIcon.CreateHeadIcon(mainRoleB);
        roleHead.SetData(heroSimple, ViewID.GCompPersonalMatching);
        roleHead.transform.localScale = new Vector3(playerScale, playerScale, playerScale);

        labelNameB.text = teamInfo.ArmyInfo.PlayerName;

        MagicCfg magicCfg = ItemCfgHelper.instance.GetConfig(teamInfo.ArmyInfo.ArmyMagic.ModelId) as MagicCfg;
        MagicIconItem item = magicGOB.ReuseOrAdd<MagicIconItem>();
        string QualityBG = BaseQualityInfo.Instance(magicCfg.quality, QualityInfoType.MAGIC_LITTLE).GetColortBG();
        item.SetMagicIcon("icon", magicCfg.icon);
        item.SetMagicQuality("GeZi1", QualityBG);
        item.SetMagicLevel("Level", string.Format("Lv.{0}", teamInfo.ArmyInfo.ArmyMagic.Level));
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.SetTipsProperty();
        this.ColliderEvent = null;
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        InitGeneral();
        InitPlayerA();
        InitPlayerB();
        vsInfoObj = gameObject.FindCom("offset/VsInfo");
    }

    /// <summary>
    /// Each show re-enables the close button that ShowMatchAnimation hides, registers the handlers
    /// and starts the timer. It raises CanSenceClickMove with false; OnHideView raises it with
    /// true, so the two calls must stay paired.
    /// </summary>
    protected override void OnShowView()
    {
        base.OnShowView();
        btnClose.gameObject.SetActive(true);
        InitEventListeners();
        UpdateMatchingTime();
        UIEventSystem.UIEventMgr.Raise(SceneGroupPreparEnum.CanSenceClickMove.ToString(), false);

    }

    /// <summary>
    /// The base hide runs first. ClearData then stops the timer, drops the handlers and resets the
    /// flags, and CanSenceClickMove is raised with true to balance the false sent on show.
    /// </summary>
    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
        ClearData();
        UIEventSystem.UIEventMgr.Raise(SceneGroupPreparEnum.CanSenceClickMove.ToString(), true);
    }

    /// <summary>
    /// Besides resetting this view's own state, this clears
    /// GCompMatchingMgr.Instance.WaitingResult, so that flag is false after every hide of this
    /// view.
    /// </summary>
    private void ClearData()
    {
        matchTime = 0;
        isInit = false;
        isMatch = false;
        CancelInvoke("TimeAdd");
        GCompMatchingMgr.Instance.WaitingResult = false;

        CancelEventListeners();
    }

    /// <summary>
    /// Expects viewData.data to be an object array: item 0 is the own team list and item 1 the
    /// enemy team list. Only the first entry of each list is shown. A null or empty list selects
    /// the matching placeholder for that side.
    /// </summary>
    public void InitViewDataAndUpdateView(ViewData viewData)
    {
        object[] dataArray = viewData.data as object[];
        List<GCompTeamInfo> playerTeamList = dataArray[0] as List<GCompTeamInfo>;
        List<GCompTeamInfo> enemyTeamList = dataArray[1] as List<GCompTeamInfo>;

        UpdatePlayerA((playerTeamList!=null&&playerTeamList.Count>0)? playerTeamList[0]:null);
        UpdatePlayerB((enemyTeamList != null && enemyTeamList.Count > 0) ? enemyTeamList[0] : null);

        // The team panel stays hidden for 0.2 seconds and is then revealed by ShowAnimation.
        vsInfoObj.SetActive(false);
        Invoke("ShowAnimation", 0.2f);
    }

    /// <summary>
    /// Reveals the panel and marks the view ready. If the match event came in earlier, the match
    /// animation runs here instead of from the event handler.
    /// </summary>
    private void ShowAnimation()
    {
        vsInfoObj.SetActive(true);
        isInit = true;
        if (isMatch)
        {
            ShowMatchAnimation();
        }
        // Drops any other pending ShowAnimation call, e.g. one from a second
        // InitViewDataAndUpdateView within the same 0.2 seconds.
        CancelInvoke("ShowAnimation");
    }

    private void InitEventListeners()
    {
        // On MATCH_ENEMY_FINISH the match is recorded. The animation runs only if the reveal has
        // already happened; otherwise ShowAnimation picks it up.
        Action action = UIEventSystem.UIEventMgr.Register(MatchEvent.MATCH_ENEMY_FINISH.ToString(), (eve, obj) =>
        {
            isMatch = true;
            if (isInit)
            {
                ShowMatchAnimation();
            }
        });

        eventList.Add(action);

        // When base info changes to Rest or Finish, a counting message box opens with count 10.
        // Its callback closes this view and opens the group prepare view. A missing base info is
        // ignored.
        Action actionBaseInfoChanged = UIEventSystem.UIEventMgr.Register(GCompEvent.BaseInfoChange.ToString(), (eve, obj) =>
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
                    CloseView();
                    GameFramework.UIManager.Instance.ShowView<UIGroupPrepare>(ViewID.GCompPrepareView);
                });
            }
        });

        eventList.Add(actionBaseInfoChanged);
    }

    /// <summary>
    /// Reads the count once, runs DoOnceNull on each stored handle, then empties the list so the
    /// next show starts with only its own registrations.
    /// </summary>
    private void CancelEventListeners()
    {
        for (int i = 0,max =eventList.Count; i <max; ++i)
        {
            eventList[i].DoOnceNull();
        }
        eventList.Clear();
    }

    /// <summary>
    /// Hides the close button, stops the timer and shows the success text before reading the match
    /// data. These changes stay even when no match data exists and the method returns early.
    /// </summary>
    private void ShowMatchAnimation()
    {
        btnClose.gameObject.SetActive(false);
        CancelInvoke("TimeAdd");
        labelTime.gameObject.SetActive(false);
        matchLabel.text = GCompUtil.matchSucc;

        GCompMatchBattleSynData matchBattleSynData = GCompMatchBattleSynDataHolder.Instance.GetMatchBattleData(); 
        if (matchBattleSynData == null)
        {
            return ;
        }
        // Side B is redrawn from the first enemy member in the match data, then the start-battle
        // view is opened through GCompStartBattleLogic.
        List<GCompTeamInfo> teamInfoList = matchBattleSynData.GetEnemyTeam().Members;
        UpdatePlayerB(teamInfoList[0]);
        //等待效果
        GCompStartBattleLogic.Instance.ShowView();
    }

    public void CloseView()
    {
        uiManager.CloseView(ID);
    }

    /// <summary>
    /// Both setters bind a caller-supplied callback to their button through
    /// UIUtility.SetButtonEventDelegate. They rely on the buttons cached at bind time.
    /// </summary>
    public void BtnCloseClick(EventDelegate.Callback callback)
    {
        GameFramework.UIUtility.SetButtonEventDelegate(btnClose, callback, true);
    }

    public void BtnBattleClick(EventDelegate.Callback callback)
    {
        GameFramework.UIUtility.SetButtonEventDelegate(btnBattle, callback, true);
    }
}
