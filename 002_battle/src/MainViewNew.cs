/*
 * Runs the main city screen: it binds the NGUI controls under its root by name, lays five overlays
 * over hero spots in the 3D main city scene, and turns most clicks into string commands sent to
 * "MainViewNewCommand" through appFacade. Binding at Awake runs once and, in order, wires click
 * handlers, UI event listeners, red-point callbacks and the overlay pool. OnShowView then loads
 * the player data that the button and overlay refreshes read. Red-point callbacks mark single
 * buttons and also update two aggregate dictionaries. OnUpdate counts toward a weighted, randomly
 * chosen tip popup that most clicks restart, and cancelWhenDestroy gathers listener releases for
 * ViewWillDestroy.
 */
#region

using System;
using System.Collections.Generic;
using static CareerLogic;
using CONFIG_AppReview;
using CONFIG_RedPoint;
using CONFIG_setting;
using GameFramework;
using InterLayer;
using MainMsg;
using MultiTasks;
using NSGameData;
using UIEventSystem;
using UnityEngine;
using CONFIG_FightingGrowth;

#endregion

/// <summary>
/// Fields below are filled by OnBindViewElements, which looks each node up by name; later methods
/// use them without null checks, so each named node must be present in the view.
/// </summary>
public class MainViewNew : UIBaseModeFramework {
    #region 新增二级ui上控件 内卷状态参考Mix3DUIMode BigGrid SmallGrid1 SmallGrid2 TopRightGrid1 TopRightGrid2

    /// <summary>
    ///     新增二级ui
    /// </summary>
    private UILabel LabelName;

    private UILabel LabelLevel;
    private UIButton BtnHead;
    private UISlider SliderExpProgress;
    private UILabel LabelFightingNum;
    private UIButton Btn_Strong;
    private UIButton BtnLittleHelper;
    private UIButton BtnPreferential;

    //活动统一图标
    private UIButton BtnOnlineGift;
    private UIButton BtnFirstRecharge;
    private UIButton BtnNotice;
    private UIButton BtnSetUp;
    private UIButton BtnFashion;
    private UIButton BtnEmail;
    private UIButton BtnGroup;
    private UIButton BtnFriend;
    private UIButton BtnBackPack;
    private UIButton BtnTaoist;
    private UIButton BtnMagic;
    private UIButton BtnRanking;
    private UIButton BtnSign;
    private UIButton BtnStore;
    private UIButton BtnGamble;
    private UIButton BtnFortuneCat;
    private UIButton BtnLoginReward;
    private UIButton BtnActivity;
    private UIButton BtnSevenDays;
    private UIButton BtnLimit;
    private UIButton Btn_Unlock;
    private UIButton BtnRole;
    private UIButton BtnTask;
    /// <summary>
    /// Container of the big-mode buttons; ShowBigGrid slides it between local y 0 (shown) and -120,
    /// and hides it in small mode.
    /// </summary>
    private Transform BigGrid;
    /// <summary>
    /// SmallGrid1/2 and TopRightGrid1/2 get Refresh calls after their children change visibility.
    /// </summary>
    private UIGridCustom SmallGrid1;
    private UIGridCustom SmallGrid2;
    private UIButton BtnServiceWarButton;
    private UIButton BtnBattle;
    private UIButton BtnExercise;
    private UIButton BtnArena;
    private UIButton BtnShenGongBao;
    private UIButton BtnSwitch;
    private UIButton BtnVip;
    private UITexture HeadPic;
    private UISprite HeadBox;
    private Transform TitleContainer;
    /// <summary>
    /// Holds BtnFirstRecharge with the Icon and Background children that SetFirstRechargeState
    /// switches.
    /// </summary>
    private Transform FirstRecharge;
    private UIGridCustom TopRightGrid1;
    private UIGridCustom TopRightGrid2;
    /// <summary>
    /// Holds the small-mode grids; ShowBigGrid moves it between local y -175 and 0.
    /// </summary>
    private Transform SmallGridContainer;
    //活动按钮显示/隐藏伸缩时需要的聚合节点
    private Transform Part_OnlineGift;
    private UIButton BtnFormation;
    private UIButton BtnRandomBoss;
    private UIButton BtnGroupCompetition;
    /// <summary>
    /// Parent of BtnGroupCompetition; RefreshButtonShowState toggles both from ShowMainViewIcon.
    /// </summary>
    private GameObject BtnGroupCompetitionParent;
    private Transform TopGrid;
    /// <summary>
    /// Dot on the switch button, lit while any entry of dicBtnSwitchHotpoint is true.
    /// </summary>
    private Transform BtnSwitchHotPoint;
    private UILabel AssistantLabel;
    private Transform AssistantNode;
    private UIButton BtnInlay;
    /// <summary>
    /// Repositioned after the preferential button's parent changes visibility.
    /// </summary>
    private UIGrid LeftPanel;
    private Transform Strong;
    private UIButton BtnWorldBoss;
    /// <summary>
    /// Created in InitUIView and fed by OnMessage with each PmdMessage body.
    /// </summary>
    private UIMainPmd pmdComponent;
    private UIButton btnEveryRecharge;
    private UIButton btnRechargeReward;

    //mainviewNotice
    private Transform MainviewNotice;

    /// <summary>
    /// After the popup appears, TweenAlphaMainviewNotice fades it in at once, and
    /// TweenMainviewNotice is enabled only after CycleTime has passed.
    /// </summary>
    private TweenPosition TweenMainviewNotice;
    private UILabel LabelMainviewNotice;
    private TweenAlpha TweenAlphaMainviewNotice;
    /// <summary>
    /// Scene component shared by every instance of this view through MainCityTransformCache; it
    /// supplies dicHeroId and dicTransform for the five hero slots.
    /// </summary>
    private MainCityNew maincity;

    #endregion

    #region Mian3d引用

    /// <summary>
    /// m_cameraUI and m_camera3D are the pair UIFocusTransformIn3DWorld uses to map a scene
    /// position onto the UI layer.
    /// </summary>
    private Camera m_cameraUI;
    private Camera m_camera3D;

    #endregion

    /// <summary>
    ///     英雄位置上纹理列表
    /// </summary>
    private readonly Dictionary<int, GameObject> dicMainViewRoleModels = new Dictionary<int, GameObject>();

    private readonly Dictionary<string, Transform> dicShowHideBtns = new Dictionary<string, Transform>();

    /// <summary>
    ///     大小主城显示按钮的红点状态
    /// </summary>
    private readonly Dictionary<RedPointMap.RedPointType, bool> dicBtnSwitchHotpoint = new Dictionary<RedPointMap.RedPointType, bool>();

    /// <summary>
    ///     日常任务按钮的红点状态
    /// </summary>
    private readonly Dictionary<RedPointMap.RedPointType, bool> missionHotPoint = new Dictionary<RedPointMap.RedPointType, bool>();

    /// <summary>
    /// userData and roleBaseInfo are loaded in OnShowView; the Active...Icon checks read
    /// roleBaseInfo.Level, so RefreshButtonShowState needs an earlier OnShowView.
    /// </summary>
    private UserData userData;
    private RoleBaseInfo roleBaseInfo;
    /// <summary>
    /// Combined release actions returned by each registration in AddListener; ViewWillDestroy hands
    /// it to DoOnceNull and stores the result.
    /// </summary>
    private Action cancelWhenDestroy;

    #region 主界面回调

    /// <summary>
    /// Current grid mode: true shows BigGrid and TopGrid and hides the small grids. The switch
    /// button toggles it, and each OnShowView reapplies it without animation.
    /// </summary>
    private bool isShowBigGrid = true;

    #endregion

    private Action aniCancel;

    //是否进入英雄界面完成操作，消失小红点
    private bool blnRoleAdvance;
    /// <summary>
    /// blnRoleAdvance, blnUpgradeStar, blnRoleSummon and blnFixEquip keep the last state of four
    /// red-point types. Their OR decides the BtnRole dot, so one type turning off does not hide a
    /// dot another type still needs.
    /// </summary>
    private bool blnUpgradeStar;
    private bool blnRoleSummon;
    private bool blnFixEquip;
    private UITexture FirstRechargeIcon;
    /// <summary>
    /// Seconds since the popup countdown last restarted; OnUpdate multiplies it by 1000 and
    /// compares it with the config's DelayTime in milliseconds.
    /// </summary>
    private float popupDelayCal;
    /// <summary>
    /// Popup config chosen by ReChooseBattleBtnAniCfg; null, when no config fits the role level,
    /// turns the popup off.
    /// </summary>
    private BattleBtnAniCfg battleBtnAniCfg;
    /// <summary>
    /// True from the moment the popup appears until ReSetPopupTime clears it; while true, OnUpdate
    /// stops counting.
    /// </summary>
    private bool showingPopup;
    /// <summary>
    /// Collects the cancel handles of the delayed tween starts scheduled in OnUpdate; OnHideView
    /// passes them to DoOnceNull.
    /// </summary>
    private Action actionCanclePopupAnimate;

    /// <summary>
    ///     Called via UINode的Awake.
    /// </summary>
    protected override void OnBindViewElements() {
        // Runs once per view instance from Awake. Controls are looked up first because
        // BindButtons, AddListener and AddRedPoint use them. AddRedPoint and
        // InitMainViewRoleModels fill dictionaries with Dictionary.Add, which throws
        // ArgumentException on a repeated key, so this method must not run twice on one instance.
        base.OnBindViewElements();

        // The UI camera is the Camera on the UICamera child of the "UI Root" object; it is the
        // target side of the 3D-to-UI projection.
        m_cameraUI = GameObject.Find("UI Root").transform.GetComponentInChildren<UICamera>().GetComponent<Camera>();

        LabelName = FindTransform("LabelName").GetComponent<UILabel>();
        LabelLevel = FindTransform("LabelLevel").GetComponent<UILabel>();
        BtnHead = FindTransform("BtnHead").GetComponent<UIButton>();
        SliderExpProgress = FindTransform("SliderExpProgress").GetComponent<UISlider>();
        LabelFightingNum = FindTransform("LabelFightingNum").GetComponent<UILabel>();
        Btn_Strong = FindTransform("Btn_Strong").GetComponent<UIButton>();
        BtnLittleHelper = FindTransform("BtnLittleHelper").GetComponent<UIButton>();
        BtnPreferential = FindTransform("BtnPreferential").GetComponent<UIButton>();
        BtnOnlineGift = FindTransform("BtnOnlineGift").GetComponent<UIButton>();
        BtnFirstRecharge = FindTransform("BtnFirstRecharge").GetComponent<UIButton>();
        BtnNotice = FindTransform("BtnNotice").GetComponent<UIButton>();
        BtnSetUp = FindTransform("BtnSetUp").GetComponent<UIButton>();
        BtnFashion = FindTransform("BtnFashion").GetComponent<UIButton>();
        BtnEmail = FindTransform("BtnEmail").GetComponent<UIButton>();
        BtnGroup = FindTransform("BtnGroup").GetComponent<UIButton>();
        BtnFriend = FindTransform("BtnFriend").GetComponent<UIButton>();
        BtnBackPack = FindTransform("BtnBackPack").GetComponent<UIButton>();
        BtnTaoist = FindTransform("BtnTaoist").GetComponent<UIButton>();
        BtnMagic = FindTransform("BtnMagic").GetComponent<UIButton>();
        BtnRanking = FindTransform("BtnRanking").GetComponent<UIButton>();
        BtnSign = FindTransform("BtnSign").GetComponent<UIButton>();
        BtnStore = FindTransform("BtnStore").GetComponent<UIButton>();
        BtnGamble = FindTransform("BtnGamble").GetComponent<UIButton>();
        BtnFortuneCat = FindTransform("BtnFortuneCat").GetComponent<UIButton>();
        BtnLoginReward = FindTransform("BtnLoginReward").GetComponent<UIButton>();
        BtnActivity = FindTransform("BtnActivity").GetComponent<UIButton>();
        BtnSevenDays = FindTransform("BtnSevenDays").GetComponent<UIButton>();
        BtnLimit = FindTransform("BtnLimit").GetComponent<UIButton>();
        Btn_Unlock = FindTransform("Btn_Unlock").GetComponent<UIButton>();
        BtnRole = FindTransform("BtnRole").GetComponent<UIButton>();
        BtnShenGongBao = FindTransform("BtnShenGongBao").GetComponent<UIButton>();
        BtnTask = FindTransform("BtnTask").GetComponent<UIButton>();
        BigGrid = FindTransform("BigGrid");
        SmallGrid1 = FindTransform("SmallGrid1").GetComponent<UIGridCustom>();
        SmallGrid2 = FindTransform("SmallGrid2").GetComponent<UIGridCustom>();
        BtnServiceWarButton = FindTransform("BtnServiceWarButton").GetComponent<UIButton>();
        BtnBattle = FindTransform("BtnBattle").GetComponent<UIButton>();
        BtnExercise = FindTransform("BtnExercise").GetComponent<UIButton>();
        BtnArena = FindTransform("BtnArena").GetComponent<UIButton>();
        BtnSwitch = FindTransform("BtnSwitch").GetComponent<UIButton>();
        BtnVip = FindTransform("BtnVip").GetComponent<UIButton>();
        HeadPic = FindTransform("HeadPic").GetComponent<UITexture>();
        HeadBox = FindTransform("HeadBox").GetComponent<UISprite>();
        LabelName = FindTransform("LabelName").GetComponent<UILabel>();
        TitleContainer = FindTransform("TitleContainer");
        FirstRecharge = FindTransform("FirstRecharge");
        TopRightGrid1 = FindTransform("TopRightGrid1").GetComponent<UIGridCustom>();
        TopRightGrid2 = FindTransform("TopRightGrid2").GetComponent<UIGridCustom>();
        Part_OnlineGift = FindTransform("Part_OnlineGift");
        Strong = FindTransform("PART_Strong");
        BtnFormation = FindTransform("BtnFormation").GetComponent<UIButton>();
        BtnRandomBoss = FindTransform("BtnRandomBoss").GetComponent<UIButton>();
        LeftPanel = FindTransform("LeftPanel").GetComponent<UIGrid>();
        btnEveryRecharge = FindTransform("BtnEveryRecharge").GetComponent<UIButton>();
        btnRechargeReward = FindTransform("BtnRechargeReward").GetComponent<UIButton>();
        MainviewNotice = FindTransform("MainviewNotice");
        TweenMainviewNotice = FindTransform("TweenMainviewNotice").GetComponent<TweenPosition>();
        LabelMainviewNotice = FindTransform("LabelMainviewNotice").GetComponent<UILabel>();
        // The fade tween sits on the MainviewNotice node itself, not on a separately named child.
        TweenAlphaMainviewNotice = MainviewNotice.GetComponent<TweenAlpha>();

        BtnGroupCompetition = FindTransform("BtnGroupCompetition").GetComponent<UIButton>();
        BtnGroupCompetitionParent = FindTransform("PART_GroupCompetition").gameObject;
        GCompUtil.AddComponent(BtnGroupCompetitionParent);
        BtnWorldBoss = FindTransform("BtnWorldBoss").GetComponent<UIButton>();
        WBBuildModelHelper.Instance.AddRefreshIconCom(BtnWorldBoss.gameObject);
        TopGrid = FindTransform("TopGrid");
        BtnSwitchHotPoint = FindTransform("BtnSwitchHotPoint");
        SmallGridContainer = FindTransform("SmallGridContainer");
        BtnInlay = FindTransform("BtnInlay").GetComponent<UIButton>();
        AssistantLabel = FindTransform("Promat").GetComponent<UILabel>();
        AssistantNode = FindTransform("PART_LittleHelper");
        ActivityOnlineGiftMainIcon.AddComponent(Part_OnlineGift.gameObject);
        GameObject maincityObj = null;
        // GameObject.Find returns only active objects, and OnHideView deactivates the city. After
        // the first lookup, the static MainCityTransformCache is therefore what lets later
        // instances reach the city.
        if (MainCityTransformCache.maincityCache == null) {
            maincityObj = GameObject.Find("MainCitynew");
            MainCityTransformCache.maincityCache = maincityObj.transform;
        } else {
            maincityObj = MainCityTransformCache.maincityCache.gameObject;
        }
        // The MainCityNew component is added only once, and the same scene object and component
        // are reused.
        maincity = maincityObj.GetComponent<MainCityNew>();
        // Init is called only when the component is first added; later binds reuse the component
        // that is already set up.
        if (maincity == null) {
            maincity = maincityObj.AddComponent<MainCityNew>();
            maincity.Init();
        }
        // The 3D camera is found by path under the city object; together with m_cameraUI it maps
        // hero spots onto the UI overlays.
        m_camera3D = maincityObj.transform.Find("ScenesBuilding/CityCamera").GetComponent<Camera>();
        // Texture that SetFirstRechargeState swaps between the icon of VIP config 0 and the icon
        // of the current VIP level.
        FirstRechargeIcon = FirstRecharge.Find("BtnFirstRecharge/Icon").GetComponent<UITexture>();
        // Handlers, listeners and red points are attached only after every control above is bound.
        // The overlay pool is built last and stays hidden until RefreshMainViewRoleModels places
        // it.
        BindButtons();
        AddListener();
        AddRedPoint();
        InitMainViewRoleModels();
    }

    /// <summary>
    /// Fills both aggregate dictionaries before any callback is registered, so RecvRedPointEvent
    /// finds their keys, then routes each listed type to RecvRedPointEvent. The handler chooses the
    /// button to mark from the node type, not from the object passed here, so several types share
    /// one object.
    /// </summary>
    private void AddRedPoint() {
        InitDicBtnSwitchHotpoint();
        InitMissionHotPoint();
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.FORTUNE_CAT, BtnFortuneCat.gameObject, RecvRedPointEvent);
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.HOME_TOP_WINDOW_GROUP, BtnGroup.gameObject, RecvRedPointEvent);
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.EVIL_BAO_ARRIVE, BtnShenGongBao.gameObject, RecvRedPointEvent);
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.HOME_TOP_WINDOW_AREA, BtnArena.gameObject, RecvRedPointEvent);
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.HOME_WINDOW_FISHING_STAGE, BtnGamble.gameObject, RecvRedPointEvent);
        // HOME_WINDOW_TASK and HOME_WINDOW_DAILY both feed missionHotPoint; BtnTask shows its dot
        // while either is on.
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.HOME_WINDOW_TASK, BtnTask.gameObject, RecvRedPointEvent);
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.HOME_WINDOW_DAILY, BtnTask.gameObject, RecvRedPointEvent);
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.HOME_WINDOW_SIGN_IN, BtnSign.gameObject, RecvRedPointEvent);
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.HOME_WINWOW_MAIL, BtnEmail.gameObject, RecvRedPointEvent);
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.HOME_WINDOW_SEVER_GIFT, BtnSevenDays.gameObject, RecvRedPointEvent);
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.HOME_WINDOW_OPEN_GIGT, BtnActivity.gameObject, RecvRedPointEvent);
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.HOME_WINDOW_FRIEND, BtnFriend.gameObject, RecvRedPointEvent);
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.HOME_WINDOW_STORE, BtnStore.gameObject, RecvRedPointEvent);
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.HOME_WINDOW_ARENA, BtnArena.gameObject, RecvRedPointEvent);
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.HOME_WINDOW_PVE, BtnExercise.gameObject, RecvRedPointEvent);
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.HOME_WINDOW_ACTIVITY, BtnLoginReward.gameObject, RecvRedPointEvent);
        // Registered on BtnLoginReward, but for this type RecvRedPointEvent marks BtnBackPack and
        // also counts it in dicBtnSwitchHotpoint.
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.HOME_WINDOW_ITEM_BAG, BtnLoginReward.gameObject, RecvRedPointEvent);
        // These four types are registered on BtnHead; RecvRedPointEvent ORs their flags into the
        // dot on BtnRole.
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.ROLE_WINDOW_ADVANCED, BtnHead.gameObject, RecvRedPointEvent);
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.HOME_WINDOW_FIX_EQUIP, BtnHead.gameObject, RecvRedPointEvent);
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.ROLE_WINDOW_UPGRADE_STAR, BtnHead.gameObject, RecvRedPointEvent);
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.HERO_LIST_WINDOW_ROLE_SUMMON, BtnHead.gameObject, RecvRedPointEvent);
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.HOME_TOP_FIGHTING_GROWTH, Btn_Strong.gameObject, 
                                                  RecvRedPointEvent);
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.HOME_WINDOW_RANKING, BtnRanking.gameObject, RecvRedPointEvent);
    }

    /// <summary>
    /// Registers UI event listeners and adds each returned release action to cancelWhenDestroy.
    /// Handlers that cast arg with (bool) throw InvalidCastException for an argument that is not a
    /// bool and NullReferenceException for null, so senders of those events must pass a boxed bool.
    /// </summary>
    private void AddListener() {
        cancelWhenDestroy.DoOnceNull();
        // The grid lays out the random boss button's parent, so visibility is set on the parent
        // and then TopRightGrid2 is refreshed.
        cancelWhenDestroy += UIEventMgr.Register(RandomBossShowEvent.RandomBossShow.ToString(), (typ, arg) => {
                                                                                                    BtnRandomBoss.transform.parent.gameObject.
                                                                                                                  SetActive((bool) arg);
                                                                                                    TopRightGrid2.Refresh();
                                                                                                });
        cancelWhenDestroy += UIEventMgr.Register(FrshActEvents.FinalState.ToString(), (typ, arg) => { RefreshButtonShowState(); });
        cancelWhenDestroy += UIEventMgr.Register(PlayerData.PlayerUpdateEvents.PlayerUpgrade.ToString(), (type, arg) => { RefreshButtonShowState(); });
        cancelWhenDestroy += UIEventMgr.Register(MainViewNewOpenStateEnum.OpenSmallGrid.ToString(), OpenSmallGrid);
        // A true second argument skips the refresh; otherwise the city reloads its heroes with
        // RefreshHeroes(true).
        cancelWhenDestroy += RoleModelChangedNotification.Subscribe((arg1, arg2) => {
                                                                        if (arg2) return;
                                                                        maincity.RefreshHeroes(true);
                                                                    });
        cancelWhenDestroy += UIEventMgr.Register(GCompEvent.BaseInfoChange.ToString(), (a, b) => { RefreshButtonShowState(); });

        // Same pattern as the random boss listener, applied to the preferential button's parent
        // and LeftPanel.
        cancelWhenDestroy += UIEventMgr.Register(PrecisionMarketState.Sell.ToString(), (type, arg) => {
                                                                                           BtnPreferential.transform.parent.gameObject.SetActive((bool) arg);
                                                                                           LeftPanel.Reposition();
                                                                                       });
        cancelWhenDestroy += UIEventMgr.Register(NetMsgSettingEvent.HeadInfoChange.ToString(), (a, b) => RefreshHead());
        cancelWhenDestroy += UIEventMgr.Register(NetMsg_RandomBossEvent.CheckRandomBossBtnState.ToString(),
                                                 (a, b) => CheckRandomBossBtnState());
        // A title change reruns the full overlay refresh, since only the main role's overlay shows
        // a title.
        cancelWhenDestroy += UIEventMgr.Register(FightUpDataMgr.TitleEvt.Refresh_Title.ToString(), (a, b) => {
                                                                                                       RefreshMainViewRoleModels();
                                                                                                   });
        cancelWhenDestroy += UIEventMgr.Register(WBEvtEnum.ShowIcon.ToString(), (a, b) => { CheckWorldBossBtnState(); });
        // The UnityEngine.Object bool check skips the update once the label has been destroyed.
        cancelWhenDestroy += UIEventMgr.Register(NetMsgSettingEvent.NameChange.ToString(), (a, b) => {
                                                                                               if (LabelName) LabelName.text = GameData.MainRole.Name;
                                                                                           });
    }

    #region 绑定按钮响应

    /// <summary>
    /// Assigning onClick replaces any handler already set on each object's UIEventListener instead
    /// of adding one, so each control ends up with only the handler set here.
    /// </summary>
    private void BindButtons() {
        UIEventListener.Get(BtnBattle.gameObject).onClick = OnClickBtnBattle;
        UIEventListener.Get(BtnSwitch.gameObject).onClick = OnClickBtnSwitch;
        UIEventListener.Get(BtnBackPack.gameObject).onClick = OnClickBtnBackPack;
        UIEventListener.Get(BtnTaoist.gameObject).onClick = OnClickBtnTaoist;
        UIEventListener.Get(BtnMagic.gameObject).onClick = OnClickBtnMagic;
        UIEventListener.Get(BtnNotice.gameObject).onClick = OnClickBtnNotice;
        UIEventListener.Get(BtnSetUp.gameObject).onClick = OnClickBtnSetUp;
        UIEventListener.Get(BtnFashion.gameObject).onClick = OnClickBtnFashion;
        UIEventListener.Get(BtnEmail.gameObject).onClick = OnClickBtnEmail;
        UIEventListener.Get(BtnGroup.gameObject).onClick = OnClickBtnGroup;
        UIEventListener.Get(BtnFriend.gameObject).onClick = OnClickBtnFriend;
        UIEventListener.Get(BtnTask.gameObject).onClick = OnClickBtnTask;
        UIEventListener.Get(BtnRole.gameObject).onClick = OnClickBtnRole;
        UIEventListener.Get(BtnRanking.gameObject).onClick = OnClickBtnRanking;
        UIEventListener.Get(BtnSign.gameObject).onClick = OnClickBtnSign;
        UIEventListener.Get(BtnStore.gameObject).onClick = OnClickBtnStore;
        UIEventListener.Get(BtnShenGongBao.gameObject).onClick = OnClickBtnShenGongBao;
        UIEventListener.Get(BtnGamble.gameObject).onClick = OnClickBtnGamble;
        UIEventListener.Get(BtnFortuneCat.gameObject).onClick = OnClickBtnFortuneCat;
        UIEventListener.Get(BtnLoginReward.gameObject).onClick = OnClickBtnLoginReward;
        UIEventListener.Get(BtnActivity.gameObject).onClick = OnClickBtnActivity;
        UIEventListener.Get(BtnSevenDays.gameObject).onClick = OnClickBtnSevenDays;
        UIEventListener.Get(BtnFirstRecharge.gameObject).onClick = OnClickBtnFirstRecharge;
        UIEventListener.Get(Btn_Strong.gameObject).onClick = OnClickBtn_Strong;
        UIEventListener.Get(BtnPreferential.gameObject).onClick = OnClickBtnPreferential;
        UIEventListener.Get(BtnLittleHelper.gameObject).onClick = OnClickBtnLittleHelper;
        UIEventListener.Get(BtnHead.gameObject).onClick = OnClickBtnHead;
        UIEventListener.Get(BtnVip.gameObject).onClick = OnClickBtnVip;
        UIEventListener.Get(BtnExercise.gameObject).onClick = OnClickBtnExercise;
        UIEventListener.Get(BtnArena.gameObject).onClick = OnClickBtnArena;
        UIEventListener.Get(BtnFormation.gameObject).onClick = OnClickBtnFormation;
        UIEventListener.Get(BtnLimit.gameObject).onClick = OnClickBtnLimit;
        UIEventListener.Get(BtnInlay.gameObject).onClick = OnClickBtnInlay;
        UIEventListener.Get(Btn_Unlock.gameObject).onClick = OnClickBtnUnlock;
        UIEventListener.Get(BtnRandomBoss.gameObject).onClick = OnClickBtnRandomBoss;
        UIEventListener.Get(BtnGroupCompetition.gameObject).onClick = OnClickBtnGroupCompetition;
        UIEventListener.Get(BtnWorldBoss.gameObject).onClick = OnClickBtnWorldBoss;
        UIEventListener.Get(btnRechargeReward.gameObject).onClick = OnClickBtnRechargeReward;
        UIEventListener.Get(btnEveryRecharge.gameObject).onClick = OnClickBtnEveryRecharge;
    }

    #endregion

    #region C#行为相关

    /// <summary>
    ///     Init Unity behaviour相关项.
    /// </summary>
    protected override void InitViewProperty() {
        base.InitViewProperty();
        ViewType = UIViewType.Normal;
        IsStartView = true;
        Mix3DUIMode = true;
    }

    /// <summary>
    ///     Called via UINode的OnEnable.
    /// </summary>
    protected override void OnActive() {
        base.OnActive();
    }

    /// <summary>
    ///     Called via UINode的OnDisable.
    /// </summary>
    protected override void OnDeactive() {
        base.OnDeactive();
    }

    /// <summary>
    ///     [prototype无证明代码]数据初始化（接收带数据的跳转请求时，这里会被重写，做另外的事情）
    /// </summary>
    protected override void InitData(ViewData viewData) {
        base.InitData(viewData);

    }

    /// <summary>
    ///     [prototype无证明代码]被指定隐藏view.
    /// </summary>
    protected override void OnHideView(Action callbackAction) {
        base.OnHideView(callbackAction);
        // The 3D city is hidden along with this view and turned back on in OnShowView.
        maincity.gameObject.SetActive(false);
        // Pending delayed tween starts are cancelled. showingPopup is left unchanged here;
        // ReSetPopupTime in the next OnShowView clears it.
        actionCanclePopupAnimate.DoOnceNull();
        UnlockFuncLogic.HideUnlockEffect();
    }

    /// <summary>
    ///     [prototype无证明代码]被指定展示view
    /// </summary>
    protected override void OnShowView() {
        // Order matters here. User data must be loaded before RefreshButtonShowState reads
        // roleBaseInfo, and RefreshHeroes must fill the city's slot tables before
        // RefreshMainViewRoleModels reads them.
        base.OnShowView();

        maincity.gameObject.SetActive(true);
        // Pairs with OnMessage, which forwards each PmdMessage to pmdComponent.
        RegisterMessage(this, "PmdMessage");
        // A config is chosen before ReSetPopupTime. If a popup was still showing, ReSetPopupTime
        // hides it and picks again, so the countdown restarts from zero with a config that fits
        // the current level.
        ReChooseBattleBtnAniCfg();
        ReSetPopupTime();
        userData = GameData.GetUserDataByDataHolder();
        roleBaseInfo = GameData.GetRoleBaseInfobyDataHolder(userData.UserId);
        maincity.RefreshHeroes(false);
        RefreshMainViewRoleModels();
        RefreshHead();
        RefreshButtonShowState();
        // Reapplies the stored grid mode without tweens, so the view opens already in its final
        // layout.
        ShowBigGrid(isShowBigGrid, false);
        SetVipLable();
        setAssitantText();

        UnlockFuncLogic.ShowUnlockEffect(Btn_Unlock.gameObject);
        SoundManager.Instance.PlayBgSound("Assets/Sounds/Scene/bg_Login.mp3", true);
        // Random boss and preferential visibility are read directly from their data holders here,
        // as well as on their events.
        CheckRandomBossBtnState();
        CheckPreferentialBtnState();
    }

    protected override void OnViewFirstStartFinish() {
        base.OnViewFirstStartFinish();
        UINoticeLogic.ShowActiWhenFirstTimeIntoMainCity();
        NoticeMainLogic.ShowNoticeInGame(-1);
        UIManager.Instance.RecoverShowingViewsByInt(UIConfig.MainView.ToString());
    }

    /// <summary>
    ///     初始化pmd滚动条
    /// </summary>
    protected override void InitUIView() {
        // pmdComponent stays null until this runs; OnMessage checks for that before adding items.
        pmdComponent = new UIMainPmd(gameObject, UIConfig.MainViewNew.ToString());
    }

    protected override void ResetView() {
        base.ResetView();
    }

    /// <summary>
    ///     View被创建，做一些初始化检查工作
    /// </summary>
    protected override void CreateView() {
        base.CreateView();
    }

    protected override void ViewWillDestroy() {
        base.ViewWillDestroy();
        // Releases the listeners gathered in AddListener through DoOnceNull and keeps its result
        // in the field.
        cancelWhenDestroy = cancelWhenDestroy.DoOnceNull();
    }

    #endregion

    #region ILogic.UpdateLogic

    /// <summary>
    /// Counts frame time toward battleBtnAniCfg.DelayTime and shows the popup once. Example: with
    /// DelayTime 5000 and 0.016 s frames, the check passes after 313 frames (5.008 s, i.e. 5008
    /// &gt; 5000). The label then gets TipContent and the fade restarts from its first frame. After
    /// CycleTime/1000 seconds (3000 gives 3 s), the position tween is enabled.
    /// </summary>
    protected override void OnUpdate() {
        base.OnUpdate();
        // No config for the current level means no popup.
        if (battleBtnAniCfg == null) return;
        if (showingPopup) return;
        popupDelayCal += Time.deltaTime;
        if (popupDelayCal * 1000 > battleBtnAniCfg.DelayTime && !showingPopup) {
            showingPopup = true;
            MainviewNotice.gameObject.SetActive(true);
            LabelMainviewNotice.text = battleBtnAniCfg.TipContent;
            TweenAlphaMainviewNotice.enabled = true;
            TweenAlphaMainviewNotice.ResetToBeginning();
            TweenAlphaMainviewNotice.PlayForward();
            actionCanclePopupAnimate += AsynUITask.Run(battleBtnAniCfg.CycleTime / 1000f, () => { TweenMainviewNotice.enabled = true; });
        }
    }

    #endregion

    /// <summary>
    ///     把展示框弹出动画全部取消
    /// </summary>
    private void ReSetPopupTime() {
        // Restarts the countdown. If a popup is showing, this also hides it, disables both tweens
        // and picks a new config, so the next popup may show a different tip. Most click handlers
        // call this first; OnClickBtnShenGongBao and OnClickBtnWorldBoss do not.
        popupDelayCal = 0;
        if (!showingPopup) return;
        showingPopup = false;
        TweenMainviewNotice.enabled = false;
        MainviewNotice.gameObject.SetActive(false);
        TweenAlphaMainviewNotice.enabled = false;
        ReChooseBattleBtnAniCfg();
    }

    /// <summary>
    ///     重新随机出下一个战斗按钮可使用的配置档
    /// </summary>
    private void ReChooseBattleBtnAniCfg() {
        // Keeps the configs whose LevelZone "min,max" contains the role level, with both bounds
        // inclusive: "10,30" keeps levels 10, 20 and 30 and drops 31. int.Parse throws
        // FormatException on a bound that is not a number, and a zone without a comma throws
        // IndexOutOfRangeException.
        var cfgList = BattleBtnAniCfgHelper.instance.GetAllCfg();
        var validCfgList = new List<BattleBtnAniCfg>();
        var level = GameData.MainRole.Level;
        for (var i = 0; i < cfgList.Count; i++) {
            var cfg = cfgList[i];
            var maxAndMi = cfg.LevelZone.Split(',');
            var min = int.Parse(maxAndMi[0]);
            var max = int.Parse(maxAndMi[1]);
            if (min <= level && level <= max) validCfgList.Add(cfg);
        }
        // No config fits the level, so the popup stays off until a later pick finds one.
        if (validCfgList.Count == 0) {
            battleBtnAniCfg = null;
            return;
        }
        //概率权重归一化并算出每一段区间
        float weightSum = 0;
        // Builds cumulative shares. Weights 1, 3 and 6 sum to 10 and give 0.1, 0.4 and 1.0, so
        // each config owns the slice between the previous value and its own. If every weight is
        // zero, each share is 0/0, which is NaN in float; no slice then matches and the first
        // config is used.
        for (var i = 0; i < validCfgList.Count; i++) {
            var cfg = validCfgList[i];
            weightSum += cfg.Weight;
        }
        float normalizeSum = 0;
        var probabilityList = new List<float>();
        for (var i = 0; i < validCfgList.Count; i++) {
            var cfg = validCfgList[i];
            normalizeSum += cfg.Weight / weightSum;
            probabilityList.Add(normalizeSum);
        }
        //用随机数挑一个cfg
        var probabilityIndex = 0;
        // UnityEngine.Random.value lies in [0, 1]. With the list above, 0.35 falls in (0.1, 0.4]
        // and picks index 1, and 0.9 picks index 2. Any value up to 0.1 matches no pair and keeps
        // index 0.
        var rateRandom = UnityEngine.Random.value;
        for (var i = 0; i < validCfgList.Count - 1; i++) {
            var a = probabilityList[i];
            var b = probabilityList[i + 1];
            if (rateRandom > a && rateRandom <= b) probabilityIndex = i + 1;
        }
        battleBtnAniCfg = validCfgList[probabilityIndex];
    }

    #region 创建大小切换按钮hotPoint状态列表

    /// <summary>
    /// Six types count toward the switch button's dot, and CheckBtnSwitchHotPoint ignores all
    /// others. Dictionary.Add throws on a second call, so this runs once per instance.
    /// </summary>
    private void InitDicBtnSwitchHotpoint() {
        dicBtnSwitchHotpoint.Add(RedPointMap.RedPointType.HOME_WINDOW_FIX_EQUIP, false);
        dicBtnSwitchHotpoint.Add(RedPointMap.RedPointType.HOME_WINWOW_MAIL, false);
        dicBtnSwitchHotpoint.Add(RedPointMap.RedPointType.HOME_TOP_WINDOW_GROUP, false);
        dicBtnSwitchHotpoint.Add(RedPointMap.RedPointType.HOME_WINDOW_GROUP, false);
        dicBtnSwitchHotpoint.Add(RedPointMap.RedPointType.HOME_WINDOW_FRIEND, false);
        dicBtnSwitchHotpoint.Add(RedPointMap.RedPointType.HOME_WINDOW_ITEM_BAG, false);
    }

    /// <summary>
    /// Daily and task types that checkMissionHotPoint combines into the BtnTask dot.
    /// </summary>
    private void InitMissionHotPoint() {
        missionHotPoint.Add(RedPointMap.RedPointType.HOME_WINDOW_DAILY, false);
        missionHotPoint.Add(RedPointMap.RedPointType.HOME_WINDOW_TASK, false);
    }

    #endregion

    /// <summary>
    /// Writes the main role's VIP level into the "Label" child of BtnVip.
    /// </summary>
    private void SetVipLable() {
        var roleData = GameData.MainRole;
        BtnVip.transform.FindChild("Label").GetComponent<UILabel>().text = roleData.Vip.ToString();
    }

    /// <summary>
    ///     让UI跟随3D物体的屏幕位置
    /// </summary>
    private void UIFocusTransformIn3DWorld(Camera cameraUI, Camera camera3D, Transform ui, Transform focus, float offset) {
        //计算焦点在摄像机哪一个平面
        var focusDepth = camera3D.transform.position.z - focus.position.z;
        //焦点的屏幕坐标
        var focusScreenPos = camera3D.WorldToScreenPoint(focus.position);
        //屏幕坐标转换成UI世界坐标
        var uiWorldPos = cameraUI.GetComponent<Camera>().ScreenToWorldPoint(focusScreenPos);
        //UI赋值UI世界坐标
        ui.position = uiWorldPos;
        //UI偏移
        var localPosition = ui.localPosition;
        // The 3D camera projects the focus to a screen point whose z is its distance from that
        // camera, and ScreenToWorldPoint uses that z. focusDepth is camera z minus focus z: a
        // camera at z 10 and a focus at z 4 give 6, so offset 1 raises the UI by 6 local units, -1
        // lowers it by 6, and 0 leaves it on the projected point. Local z is then set to 0 to keep
        // the widget on the UI plane.
        localPosition.y += focusDepth * offset;
        localPosition.z = 0;
        ui.localPosition = localPosition;
    }

    /// <summary>
    ///     创建纹理
    /// </summary>
    private void InitMainViewRoleModels() {
        // Builds five pooled overlays keyed 0 to 4 under TitleContainer, one for each hero slot
        // that RefreshMainViewRoleModels reads. They start inactive at the world origin, and the
        // refresh places and shows those that have a hero.
        for (var i = 0; i < 5; i++) {
            var obj = UIPoolManager.Instance.GetUIPrefabByInt("Assets/UIPrefab/MainCity/Main/MainViewRoleModel.prefab", UIConfig.MainViewNew.ToString());
            var main = obj.AddComponent<MainViewRoleModel>();
            obj.transform.parent = TitleContainer;
            obj.transform.localScale = Vector3.one;
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.position = Vector3.zero;
            dicMainViewRoleModels.Add(i, obj);
            obj.SetActive(false);
        }
    }

    /// <summary>
    ///     更新英雄位置纹理
    /// </summary>
    private void RefreshMainViewRoleModels() {
        // Handles each of the five slots. A slot whose hero id is "empty" is hidden. A slot with a
        // null transform is skipped and keeps its previous visibility. Otherwise the overlay is
        // shown and its body, Top and Bottom are projected onto the slot with offsets 0, 1 and -1
        // (Top onto the slot's "upper" child). Then its name, level, stars, title and grade are
        // filled from role data.
        for (var i = 0; i < 5; i++) {
            var dataUUID = maincity.dicHeroId[i];
            if (dataUUID.Equals("empty")) {
                dicMainViewRoleModels[i].SetActive(false);
            } else {
                if (maincity.dicTransform[i] == null) continue;
                dicMainViewRoleModels[i].SetActive(true);
                //更新位置上的英雄纹理
                var main = dicMainViewRoleModels[i].GetComponent<MainViewRoleModel>();
                UIFocusTransformIn3DWorld(m_cameraUI, m_camera3D, main.transform, maincity.dicTransform[i], 0);
                UIFocusTransformIn3DWorld(m_cameraUI, m_camera3D, main.Top, maincity.dicTransform[i].FindChild("upper"), 1);
                UIFocusTransformIn3DWorld(m_cameraUI, m_camera3D, main.Bottom, maincity.dicTransform[i], -1);
                var data = GameData.Instance.GetRoleDataByUUID(dataUUID);
                var cfgdata = RoleCfgHelper.instance.GetCfg(data.TemplateId);
                // Only the main role's overlay can carry a title. If title data exists but its
                // config key is not found, Title keeps whatever state it had.
                if (dataUUID != GameData.MainRole.UUID) {
                    main.Title.gameObject.SetActive(false);
                } else {
                    var titleData = FightUpDataHolder.Instance.Get();
                    if (titleData == null) {
                        main.Title.gameObject.SetActive(false);
                    } else {
                        var titleCfgData = FightingGrowthTitle.GetByKey(titleData.UserTitleID);
                        if (titleCfgData != null) {
                            main.Title.gameObject.SetActive(true);
                            main.Title.LoadTexture(titleCfgData.fightingIcon);
                        }
                    }
                }
                main.Name.text = RoleCfgHelper.instance.GetNameAddQuality(data.Name, data.QualityId);
                // The level text is a configured prefix followed by the level number.
                main.Level.text = CodeChineseHelper.instance.GetCfg("197").Text + data.Level;
                main.SetStar(cfgdata.starLevel);
                // The grade texture is set only when the rating entry says it should be shown.
                var cfger = HeroRatingLogic.GetHeroRatingDataByString(cfgdata.modelId.ToString(),cfgdata.starLevel.ToString());
                main.Grade.gameObject.SetActive(cfger.IsShow);
                if (cfger.IsShow) main.Grade.mainTexture = cfger.ratingTex;
            }
        }
    }

    /// <summary>
    ///     切换大小主城
    /// </summary>
    private void ShowBigGrid(bool bigGrid, bool animate = true) {
        // Animated switch, with every tween lasting 0.3 s in local space. All three containers are
        // activated first, so both sides are visible while moving. Big mode: BigGrid y -120 to 0,
        // TopGrid x 95 to 0, small container y 0 to -175, switch z rotation -90 to 0, and the
        // small container is hidden when the rotation ends. Small mode runs the reverse and hides
        // TopGrid and BigGrid at the end. Only the rotation tween carries the finish callback, and
        // SetOnFinished replaces the earlier callback.
        if (animate) {
            var bigGridTween = BigGrid.GetComponent<TweenPosition>();
            var smallGridTween = SmallGridContainer.GetComponent<TweenPosition>();
            var topGridTween = TopGrid.GetComponent<TweenPosition>();
            var tweenRotation = BtnSwitch.GetComponent<TweenRotation>();

            bigGridTween.worldSpace = false;
            topGridTween.worldSpace = false;
            smallGridTween.worldSpace = false;
            float duration = 0.3f;
            bigGridTween.duration = duration;
            topGridTween.duration = duration;
            smallGridTween.duration = duration;
            tweenRotation.duration = duration;

            BigGrid.gameObject.SetActive(true);
            TopGrid.gameObject.SetActive(true);
            SmallGridContainer.gameObject.SetActive(true);
            if (bigGrid) {
                bigGridTween.from = new Vector3(BigGrid.localPosition.x, -120, BigGrid.localPosition.z);
                bigGridTween.to = new Vector3(BigGrid.localPosition.x, 0, BigGrid.localPosition.z);
                bigGridTween.playTween();
                topGridTween.from = new Vector3(95, TopGrid.localPosition.y, TopGrid.localPosition.z);
                topGridTween.to = new Vector3(0, TopGrid.localPosition.y, TopGrid.localPosition.z);
                topGridTween.playTween();
                smallGridTween.from = new Vector3(SmallGridContainer.transform.localPosition.x, 0,
                                                  SmallGridContainer.transform.localPosition.z);
                smallGridTween.to = new Vector3(SmallGridContainer.transform.localPosition.x, -175,
                                                SmallGridContainer.transform.localPosition.z);
                smallGridTween.playTween();
                var q = BtnSwitch.transform.localRotation;
                Vector3 temp = q.eulerAngles;
                tweenRotation.from = new Vector3(temp.x, temp.y, -90);
                tweenRotation.to = new Vector3(temp.x, temp.y, 0);
                tweenRotation.SetOnFinished(() => { SmallGridContainer.gameObject.SetActive(false); });
                tweenRotation.playTween();
            } else {
                bigGridTween.from = new Vector3(BigGrid.localPosition.x, 0, BigGrid.localPosition.z);
                bigGridTween.to = new Vector3(BigGrid.localPosition.x, -120, BigGrid.localPosition.z);
                bigGridTween.playTween();
                topGridTween.from = new Vector3(0, TopGrid.localPosition.y, TopGrid.localPosition.z);
                topGridTween.to = new Vector3(95, TopGrid.localPosition.y, TopGrid.localPosition.z);
                topGridTween.playTween();
                smallGridTween.from = new Vector3(SmallGridContainer.transform.localPosition.x, -175,
                                                  SmallGridContainer.transform.localPosition.z);
                smallGridTween.to = new Vector3(SmallGridContainer.transform.localPosition.x, 0,
                                                SmallGridContainer.transform.localPosition.z);
                smallGridTween.playTween();
                var temp = BtnSwitch.transform.localRotation.eulerAngles;
                tweenRotation.from = new Vector3(temp.x, temp.y, 0);
                tweenRotation.to = new Vector3(temp.x, temp.y, -90);
                tweenRotation.SetOnFinished(() => {
                                                TopGrid.gameObject.SetActive(false);
                                                BigGrid.gameObject.SetActive(false);
                                            });
                tweenRotation.playTween();
            }
        } else {
            // Instant switch. The tweens are disabled so none keeps moving the containers, and
            // only activation changes; positions stay where the last tween left them.
            var bigGridTween = BigGrid.GetComponent<TweenPosition>();
            var smallGridTween = SmallGridContainer.GetComponent<TweenPosition>();
            var topGridTween = TopGrid.GetComponent<TweenPosition>();
            var tweenRotation = BtnSwitch.GetComponent<TweenRotation>();

            bigGridTween.enabled = false;
            smallGridTween.enabled = false;
            topGridTween.enabled = false;
            tweenRotation.enabled = false;
            if (bigGrid) {
                BigGrid.gameObject.SetActive(true);
                TopGrid.gameObject.SetActive(true);
                SmallGridContainer.gameObject.SetActive(false);
            } else {
                BigGrid.gameObject.SetActive(false);
                TopGrid.gameObject.SetActive(false);
                SmallGridContainer.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    ///     更新主角信息
    /// </summary>
    private void RefreshHead() {
        // Reads GameData.MainRole on every call, so name, level, frame and experience follow each
        // HeadInfoChange event or OnShowView.
        var mainRoleData = GameData.MainRole;
        var headBox = HeadBoxCfgHelper.GetHeadBoxByImageId(mainRoleData.HeadFrame);
        var head = HeadCfgHelper.GetHeadCfgByImageId(mainRoleData.HeadImage);
        // A head image id with no config keeps the previous texture.
        if (head != null) {
            HeadPic.mainTexture = AssetManager.Instance.LoadRes(head.spriteName + ".png", typeof(Texture2D)) as Texture2D;
        }
        LabelName.text = mainRoleData.Name;
        LabelLevel.text = mainRoleData.Level.ToString();
        //  头框设置
        if (!StringUtils.isEmpty(mainRoleData.HeadFrame)) {
            // The frame is set only for a non-empty frame id; an empty id keeps the current frame.
            SpriteUtil.SetHeadFrameImage(HeadBox, mainRoleData.HeadFrame);
        }
        // Uses float division. CurExp 450 of UpgradeExp 900 gives 0.5. An UpgradeExp of 0 gives
        // Infinity, or NaN for 0 of 0, instead of throwing.
        SliderExpProgress.value = (float) mainRoleData.CurExp / mainRoleData.UpgradeExp;
        //  更新战斗力
        var data = FSUserHeroGlobalDataHolder.Instance.Get();
        // Without team data, the label keeps its previous text.
        if (data != null) LabelFightingNum.text = FSUserHeroGlobalDataHolder.Instance.Get().FightingTeam.ToString();
    }

    /// <summary>
    ///     刷新按钮显示
    /// </summary>
    private void RefreshButtonShowState() {
        // Sets each button's visibility from its unlock or open state, then lays the grids out
        // again, so it must run after OnShowView has loaded roleBaseInfo. A false OPEN_CDKEY state
        // hides the notice and growth entries and, below, overrides the activity buttons. The same
        // variable is then reused for the arena and PVE level checks.
        var isAppReviewed = AppReview.GetOpenStateByType(AppReview.funType.OPEN_CDKEY);
        BtnNotice.gameObject.SetActive(isAppReviewed);
        Strong.gameObject.SetActive(isAppReviewed); 
        BtnActivity.gameObject.SetActive(ActiveActivityIcon());
        BtnLoginReward.gameObject.SetActive(ActiveLoginRewardIcon());
        BtnSevenDays.gameObject.SetActive(ActiveSevenDayIcon());
        FirstRecharge.gameObject.SetActive(ActiveRechargeIcon());
        BtnSign.gameObject.SetActive(ActiveSignIcon());
        BtnShenGongBao.gameObject.SetActive(AcitveShenGongBaoIcon());
        BtnFortuneCat.gameObject.SetActive(FortuneCatLogic.Instance.IsOpening());
        BtnLimit.gameObject.SetActive(ActivityLimitHeroLogic.Instance.IsOpen());
        BtnRanking.gameObject.SetActive(OpenLevelLimitHelper.instance.CheckOpenByInt(OpenLevelConstEnum.OpenLevel_ArenaRank.ToString(), false));
        BtnEmail.gameObject.SetActive(OpenLevelLimitHelper.instance.CheckOpenByInt(OpenLevelConstEnum.OpenLevel_Mail.ToString(), false));
        BtnMagic.gameObject.SetActive(OpenLevelLimitHelper.instance.CheckOpenByInt(OpenLevelConstEnum.OpenLevel_Magic.ToString(), false));
        BtnFashion.gameObject.SetActive(OpenLevelLimitHelper.instance.CheckOpenByInt(OpenLevelConstEnum.OpenLevel_Fashion.ToString(), false));
        BtnTaoist.gameObject.SetActive(OpenLevelLimitHelper.instance.CheckOpenByInt(OpenLevelConstEnum.OpenLevel_huiyuan.ToString(), false));
        BtnGroup.gameObject.SetActive(OpenLevelLimitHelper.instance.CheckOpenByInt(OpenLevelConstEnum.OpenLevel_Group.ToString(), false));
        BtnFriend.gameObject.SetActive(OpenLevelLimitHelper.instance.CheckOpenByInt(OpenLevelConstEnum.OpenLevel_Friend.ToString(), false));
        BtnStore.gameObject.SetActive(OpenLevelLimitHelper.instance.CheckOpenByInt(OpenLevelConstEnum.OpenLevel_WonderfulActive.ToString(), false));
        BtnInlay.gameObject.SetActive(OpenLevelLimitHelper.instance.CheckOpenByInt(OpenLevelConstEnum.OpenLevel_InlayHeroStone.ToString(), false));
        // 审核状态下关闭所有活动类按钮
        if (!isAppReviewed) {
            // Runs after the per-button checks above, so when the OPEN_CDKEY state is off these
            // stay hidden whatever those checks returned.
            FirstRecharge.gameObject.SetActive(isAppReviewed);
            BtnActivity.gameObject.SetActive(isAppReviewed);
            BtnLoginReward.gameObject.SetActive(isAppReviewed);
            BtnShenGongBao.gameObject.SetActive(isAppReviewed);
            BtnFortuneCat.gameObject.SetActive(isAppReviewed);
            BtnSevenDays.gameObject.SetActive(isAppReviewed);
            Part_OnlineGift.gameObject.SetActive(isAppReviewed);
        }
        // Text used with string.Format to put the minimum open level into a locked button's label.
        var tip = CodeChineseHelper.instance.GetCfg("694").Text;
        // Arena and PVE stay visible when locked: their pic and bg are grayed, and the Label child
        // shows the open level. When unlocked, the label is hidden.
        isAppReviewed = OpenLevelLimitHelper.instance.CheckOpenByInt(OpenLevelConstEnum.OpenLevel_Arena.ToString(), false);
        BtnArena.transform.FindChild("pic").GetComponent<UISprite>().GraySprite(!isAppReviewed);
        BtnArena.transform.FindChild("bg").GetComponent<UISprite>().GraySprite(!isAppReviewed);
        if (isAppReviewed) {
            BtnArena.transform.FindChild("Label").gameObject.SetActive(false);
        } else {
            BtnArena.transform.FindChild("Label").gameObject.SetActive(true);
            BtnArena.transform.FindChild("Label").GetComponent<UILabel>().text =
                string.Format(tip, OpenLevelLimitHelper.instance.GetMinOpenLevelByInt(OpenLevelConstEnum.OpenLevel_Arena.ToString()));
        }
        isAppReviewed = OpenLevelLimitHelper.instance.CheckOpenByInt(OpenLevelConstEnum.OpenLevel_PVE.ToString(), false);
        BtnExercise.transform.FindChild("pic").GetComponent<UISprite>().GraySprite(!isAppReviewed);
        BtnExercise.transform.FindChild("bg").GetComponent<UISprite>().GraySprite(!isAppReviewed);
        if (isAppReviewed) {
            BtnExercise.transform.FindChild("Label").gameObject.SetActive(false);
        } else {
            BtnExercise.transform.FindChild("Label").gameObject.SetActive(true);
            BtnExercise.transform.FindChild("Label").GetComponent<UILabel>().text =
                string.Format(tip, OpenLevelLimitHelper.instance.GetMinOpenLevelByInt(OpenLevelConstEnum.OpenLevel_PVE.ToString()));
        }
        BtnGroupCompetitionParent.SetActive(GCompMainLogic.Instance.ShowMainViewIcon());
        BtnGroupCompetition.gameObject.SetActive(GCompMainLogic.Instance.ShowMainViewIcon());
        // Notifies the command handler after the group competition parent's visibility is set.
        appFacade.SendMessageCommand("MainViewNewCommand", "BtnGroupCompetitionParent");
        CheckWorldBossBtnState();
        // Runs after the earlier FirstRecharge toggles and sets that container again by its own
        // rules.
        SetFirstRechargeState();
        btnEveryRecharge.transform.parent.gameObject.SetActive(ActiveEveryChargeIcon());
        btnRechargeReward.transform.parent.gameObject.SetActive(ActiveChargeRewardIcon());
        // Grids are refreshed last, after every visibility change above.
        TopRightGrid1.Refresh();
        TopRightGrid2.Refresh();
        SmallGrid1.Refresh();
        SmallGrid2.Refresh();
        LeftPanel.Reposition();
    }

    /// <summary>
    ///     刷新首充状态
    /// </summary>
    private void SetFirstRechargeState() {
        // The container is shown unless the OPEN_CDKEY state is off. While first recharge is
        // pending, the icon comes from VIP config key 0. Otherwise it comes from the current VIP
        // config, except at VipView.MAX_VIP, where the icon is hidden, the Background child is
        // shown and BtnGamble is hidden.
        var isShowFirst = ActiveRechargeIcon();
        var isAppReviewed = AppReview.GetOpenStateByType(AppReview.funType.OPEN_CDKEY);
        FirstRecharge.gameObject.SetActive(true);
        if (!isAppReviewed) {
            FirstRecharge.gameObject.SetActive(isAppReviewed);
        }
        if (isShowFirst) {
            FirstRechargeIcon.gameObject.SetActive(true);
            var cfg = VipCfgHelper.Instance.GetCfg(0);
            if (cfg != null)
                FirstRechargeIcon.mainTexture =
                    assetManager.LoadRes("Assets/Textures/UI/SmallTex/" + cfg.VIPIcon, typeof(Texture)) as Texture2D;
        } else {
            // Looked up by the VIP level as a string, and used only below MAX_VIP.
            var vipCfg = VipCfgHelper.Instance.GetCfgByString(GameData.MainRole.Vip.ToString());
            if (GameData.MainRole.Vip == VipView.MAX_VIP) {
                FirstRecharge.Find("BtnFirstRecharge/Background").gameObject.SetActive(true);
                FirstRechargeIcon.gameObject.SetActive(false);
                BtnGamble.gameObject.SetActive(false);
            } else {
                FirstRecharge.Find("BtnFirstRecharge/Background").gameObject.SetActive(false);
                FirstRechargeIcon.gameObject.SetActive(true);
                FirstRechargeIcon.mainTexture =
                    assetManager.LoadRes("Assets/Textures/UI/SmallTex/" + vipCfg.VIPIcon, typeof(Texture)) as Texture2D;
            }
        }
    }

    /// <summary> 是否显示每日充值入口 </summary>
    private bool ActiveEveryChargeIcon() {
        return UINoticeLogic.ActiveEveryCharge();
    }

    /// <summary> 是否显示充值奖励入口 </summary>
    private bool ActiveChargeRewardIcon() {
        return UINoticeLogic.ActiveChargeReward();
    }

    /// <summary>
    ///     是否显示神宫报图标
    /// </summary>
    private bool AcitveShenGongBaoIcon() {
        // Each Active...Icon check first asks whether the icon is unlocked for roleBaseInfo.Level
        // and returns false if it is not. Only an unlocked icon goes on to its feature's own open
        // check.
        var isActive = ActivityIconUnlockHelper.CheckActivityIconActiveByInt(ActivityIconUnlockHelper.ACTIVITY_BTN_TYPE_SHENGONGBAO.ToString(), roleBaseInfo.Level);
        if (isActive) {
            return ShenGongBaoLogic.CheckIsOpen();
        }
        return isActive;
    }

    /// <summary>
    ///     是否显示活动图标
    /// </summary>
    private bool ActiveActivityIcon() {
        var isActive =
            ActivityIconUnlockHelper.CheckActivityIconActiveByInt(
                ActivityIconUnlockHelper.ACTIVITY_BTN_TYPE_OPEN.ToString(), roleBaseInfo.Level);
        if (isActive) {
            return FrshActDataMgr.FrshActOpen();
        }
        return isActive;
    }

    /// <summary>
    ///    是否显示活动信息按钮
    /// </summary>
    private bool ActiveLoginRewardIcon() {
        var isActive = ActivityIconUnlockHelper.CheckActivityIconActiveByInt(
            ActivityIconUnlockHelper.ACTIVITY_BTN_TYPE_LOGIN.ToString(), roleBaseInfo.Level);
        if (isActive) {
            return ActivityMainLogic.Instance.CheckHasActivityOpen();
        }
        return isActive;
    }

    /// <summary>
    ///    是否显示7日活动
    /// </summary>
    private bool ActiveSevenDayIcon() {
        var isActive = ActivityIconUnlockHelper.CheckActivityIconActiveByInt(ActivityIconUnlockHelper.ACTIVITY_BTN_TYPE_OPENSERVER_7DAY.ToString(), roleBaseInfo.Level);
        if (isActive) {
            return UIDailyGifLogic.CheckDailyGiftOpen();
        }
        return isActive;
    }

    /// <summary>
    ///     是否显示首充
    /// </summary>
    private bool ActiveRechargeIcon() {
        var isActive =
            ActivityIconUnlockHelper.CheckActivityIconActiveByInt(
                ActivityIconUnlockHelper.ACTIVITY_BTN_TYPE_FIRSTRECHARGE.ToString(),
                roleBaseInfo.Level);
        if (isActive) {
           // Shown only while the first charge has not been completed.
           return !FirstChargeLogic.HasFirstChargeFinish();
        }
        return isActive;
    }

    /// <summary>
    ///     是否显示签到
    /// </summary>
    private bool ActiveSignIcon() {
        var isActive =
            ActivityIconUnlockHelper.CheckActivityIconActiveByInt(
                ActivityIconUnlockHelper.ACTIVITY_BTN_TYPE_SIGN.ToString(),
                roleBaseInfo.Level);
        // Sign-in has no further check; the level unlock alone decides.
        return isActive;
    }

    #region 大小主城按钮HotPoint

    /// <summary>
    /// Each marked control needs a child named HotPoint. FindChild returns null otherwise, and
    /// .gameObject then throws.
    /// </summary>
    private void ShowHotPoint(Transform tr, bool show) {
        tr.FindChild("HotPoint").gameObject.SetActive(show);
    }

    /// <summary>
    ///     检查当前大小主城按钮HotPoint
    /// </summary>
    private void CheckBtnSwitchHotPoint(RedPointMap.RedPointType type, bool show) {
        // Types outside the six tracked ones change nothing. Mail and HOME_WINDOW_FIX_EQUIP count
        // as on only when their features are open by level. Example: mail on while locked stores
        // false, friend on stores true, and the dot shows because one entry is true.
        if (!dicBtnSwitchHotpoint.ContainsKey(type)) return;
        if (type == RedPointMap.RedPointType.HOME_WINWOW_MAIL && show) {
            if (OpenLevelLimitHelper.instance.CheckOpenByInt(OpenLevelConstEnum.OpenLevel_Mail.ToString(), false)) {
                dicBtnSwitchHotpoint[type] = true;
            } else {
                dicBtnSwitchHotpoint[type] = false;
            }
        } else if (type == RedPointMap.RedPointType.HOME_WINDOW_FIX_EQUIP && show) {
            if (OpenLevelLimitHelper.instance.CheckOpenByInt(OpenLevelConstEnum.OpenLevel_Equip.ToString(), false)) {
                dicBtnSwitchHotpoint[type] = true;
            } else {
                dicBtnSwitchHotpoint[type] = false;
            }
        } else {
            dicBtnSwitchHotpoint[type] = show;
        }
        var anyOn = false;
        foreach (var kvp in dicBtnSwitchHotpoint)
            if (kvp.Value == true) {
                anyOn = true;
                break;
            }
        BtnSwitchHotPoint.gameObject.SetActive(anyOn);
    }

    #endregion

    #region
    /// <summary>
    /// 设置助手文本
    /// </summary>
    private void setAssitantText() { 
        // A null or empty tip hides the assistant node; the label still receives the value.
        string str = UIMainView.AssistantMgr.CurrentFuncTip;
        AssistantNode.gameObject.FastVisible(!string.IsNullOrEmpty(str));
        AssistantLabel.text = str;
    }
    #endregion

    #region 日常活动hotPoint

    /// <summary>
    /// Stores the type's state and lights BtnTask while either daily or task is on, so daily off
    /// with task on keeps the dot.
    /// </summary>
    private void checkMissionHotPoint(RedPointMap.RedPointType type, bool show) {
        if (!missionHotPoint.ContainsKey(type)) return;
        missionHotPoint[type] = show;
        var anyOn = false;
        foreach (var kvp in missionHotPoint)
            if (kvp.Value == true) {
                anyOn = true;
                break;
            }
        ShowHotPoint(BtnTask.transform, anyOn);
    }

    #endregion

    /// <summary>
    /// Visibility is set on the parent, the node the grid arranges, and then TopRightGrid2 is
    /// refreshed.
    /// </summary>
    private void CheckRandomBossBtnState() {
        BtnRandomBoss.transform.parent.gameObject.SetActive(RandomBossDataHolder.Instance.GetIconShowState());
        TopRightGrid2.Refresh();
    }

    private void CheckPreferentialBtnState() {
        BtnPreferential.transform.parent.gameObject.SetActive(TargetSellRecordHolder.Instance.GetBtnState());
        LeftPanel.Reposition();
    }

    private void CheckWorldBossBtnState() {
        // Hidden while the feature is locked by level, while no data exists, or while the event is
        // not open.
        if (!OpenLevelLimitHelper.instance.CheckOpenByInt(OpenLevelConstEnum.OpenLevel_WorldBoss.ToString(), false)) {
            BtnWorldBoss.gameObject.SetActive(false);
            return;
        }
        var wbData = WBDataHolder.Instance.Get();
        if (wbData == null || !wbData.Open) {
            BtnWorldBoss.gameObject.SetActive(false);
            return;
        }
        // Shown only in the PreStart and FightStart states; the grid is refreshed only when
        // visibility actually changed.
        var old = BtnWorldBoss.gameObject.activeSelf;
        BtnWorldBoss.gameObject.SetActive(wbData.State == WBState.PreStart || wbData.State == WBState.FightStart);
        if (old != BtnWorldBoss.gameObject.activeSelf) TopRightGrid2.Refresh();
    }

    #region 响应按钮

    /// <summary> 点战斗按钮 </summary>
    private void OnClickBtnBattle(GameObject sender) {
        ReSetPopupTime();
        // Like most handlers below, this restarts the popup countdown and then forwards a command
        // named after the handler to MainViewNewCommand through appFacade.
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnBattle");
    }

    /// <summary> 点大小切换按钮 </summary>
    private void OnClickBtnSwitch(GameObject sender) {
        ReSetPopupTime();
        // Flips the stored mode and animates to it.
        isShowBigGrid = !isShowBigGrid;
        ShowBigGrid(isShowBigGrid, true);
    }

    /// <summary> 点背包按钮 </summary>
    private void OnClickBtnBackPack(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnBackPack");
    }

    /// <summary> 点道术按钮 </summary>
    private void OnClickBtnTaoist(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnTaoist");
    }

    /// <summary> 点法宝按钮 </summary>
    private void OnClickBtnMagic(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnMagic");
    }

    /// <summary> 点公告按钮 </summary>
    private void OnClickBtnNotice(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnNotice");
    }

    /// <summary> 点设置按钮 </summary>
    private void OnClickBtnSetUp(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnSetUp");
    }

    /// <summary> 点时装店按钮 </summary>
    private void OnClickBtnFashion(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnFashion");
    }

    /// <summary> 点邮件按钮 </summary>
    private void OnClickBtnEmail(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnEmail");
    }

    /// <summary> 点群组按钮 </summary>
    private void OnClickBtnGroup(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnGroup");
    }

    /// <summary> 点好友按钮 </summary>
    private void OnClickBtnFriend(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnFriend");
    }

    /// <summary> 点日常按钮 </summary>
    private void OnClickBtnTask(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnTask");
    }

    /// <summary> 点英雄按钮 </summary>
    private void OnClickBtnRole(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnRole");
    }

    /// <summary> 点排名按钮 </summary>
    private void OnClickBtnRanking(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnRanking");
    }

    /// <summary> 点神宫报按钮 </summary>
    private void OnClickBtnShenGongBao(GameObject sender) {
        // Forwards the command without restarting the popup countdown.
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnShenGongBao");
    }

    /// <summary> 点签到按钮 </summary>
    private void OnClickBtnSign(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnSign");
    }

    /// <summary> 点商城按钮 </summary>
    private void OnClickBtnStore(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnStore");
    }

    /// <summary> 点钓鱼按钮 </summary>
    private void OnClickBtnGamble(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnGamble");
    }

    /// <summary> 点招财猫按钮 </summary>
    private void OnClickBtnFortuneCat(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnFortuneCat");
    }

    /// <summary> 点登陆奖励按钮 </summary>
    private void OnClickBtnLoginReward(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnLoginReward");
    }

    /// <summary> 点活动按钮 </summary>
    private void OnClickBtnActivity(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnActivity");
    }

    /// <summary> 点七日活动按钮 </summary>
    private void OnClickBtnSevenDays(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnSevenDays");
    }

    /// <summary> 点首充按钮 </summary>
    private void OnClickBtnFirstRecharge(GameObject sender) {
        ReSetPopupTime();
        // While first recharge is pending, the view opens directly; afterwards the click is
        // forwarded like the others.
        if (ActiveRechargeIcon()) {
            FirstChargeLogic.ShowView();
        } else {
            appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnFirstRecharge");
        }
    }

    /// <summary> 点强弱按钮 </summary>
    private void OnClickBtn_Strong(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtn_Strong");
    }

    /// <summary> 点特卖按钮 </summary>
    private void OnClickBtnPreferential(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnPreferential");
    }

    /// <summary> 点小助手按钮 </summary>
    private void OnClickBtnLittleHelper(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnLittleHelper");
        // Refreshes the assistant tip after the command is sent.
        setAssitantText();
    }

    /// <summary> 点击头像 </summary>
    private void OnClickBtnHead(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnHead");
    }

    /// <summary> 点VIP按钮 </summary>
    private void OnClickBtnVip(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnVip");
    }

    /// <summary> 点练功按钮 </summary>
    private void OnClickBtnExercise(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnExercise");
    }


    /// <summary> 点战斗段位按钮 </summary>
    private void OnClickBtnArena(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnArena");
    }

    /// <summary> 点阵容按钮 </summary>
    private void OnClickBtnFormation(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnFormation");
    }

    /// <summary> 点击解锁按钮 </summary>
    private void OnClickBtnUnlock(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnUnlock");
    }

    /// <summary> 点击限时按钮 </summary>
    private void OnClickBtnLimit(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnLimit");
    }

    /// <summary> 点击神秘商人 </summary>
    private void OnClickBtnRandomBoss(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnRandomBoss");
    }

    /// <summary> 点击群组竞技 </summary>
    private void OnClickBtnGroupCompetition(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnGroupCompetition");
    }

    /// <summary>世界BOSS大厅 </summary>
    private void OnClickBtnWorldBoss(GameObject go) {
        // Forwards the command without restarting the popup countdown.
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnWorldBoss");
    }

    private void OnClickBtnEveryRecharge(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnEveryRecharge");
        // Sends the command and also opens the every-charge activity itself.
        UINoticeLogic.ShowEveryChargeActi();
    }

    private void OnClickBtnRechargeReward(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnRechargeReward");
        // Sends the command and also opens the charge reward activity itself.
        UINoticeLogic.ShowChargeRewardActi();
    }

    private void OnClickBtnInlay(GameObject sender) {
        ReSetPopupTime();
        appFacade.SendMessageCommand("MainViewNewCommand", "OnClickBtnInlay");
    }

    #endregion

    #region 主界面回调

    private void OpenSmallGrid(string type, object obj) {
        // Forces small mode without animation when the OpenSmallGrid event arrives; its arguments
        // are not read.
        ShowBigGrid(false, false);
    }

    private void RecvRedPointEvent(RedPointNode node) {
        // Reads the node's type and its "default" state. Both aggregate checks run first for every
        // type and ignore the types they do not track; the switch then marks the button for that
        // type.
        var type = node.GetNodeType();
        var show = node.IsShow("default");
        CheckBtnSwitchHotPoint(type, show);
        checkMissionHotPoint(type, show);
        switch (type) {
            case RedPointMap.RedPointType.HOME_TOP_WINDOW_GROUP:
                ShowHotPoint(BtnGroup.transform, show);
                break;
            case RedPointMap.RedPointType.HOME_TOP_WINDOW_AREA:
                ShowHotPoint(BtnArena.transform, show);
                break;
            case RedPointMap.RedPointType.HOME_WINDOW_HERO:
                ShowHotPoint(BtnHead.transform, show);
                break;
            case RedPointMap.RedPointType.HERO_LIST_WINDOW_ROLE_SUMMON:
            case RedPointMap.RedPointType.ROLE_WINDOW_UPGRADE_STAR:
            case RedPointMap.RedPointType.ROLE_WINDOW_ADVANCED:
            case RedPointMap.RedPointType.HOME_WINDOW_FIX_EQUIP:
                // Only the flag of the incoming type changes. The BtnRole dot shows while any of
                // the four is true, so summon on with advance off keeps it lit.
                if (type == RedPointMap.RedPointType.ROLE_WINDOW_ADVANCED) blnRoleAdvance = show;
                if (type == RedPointMap.RedPointType.ROLE_WINDOW_UPGRADE_STAR) blnUpgradeStar = show;
                if (type == RedPointMap.RedPointType.HERO_LIST_WINDOW_ROLE_SUMMON) blnRoleSummon = show;
                if (type == RedPointMap.RedPointType.HOME_WINDOW_FIX_EQUIP) blnFixEquip = show;

                var bSumAll = blnRoleAdvance || blnUpgradeStar || blnRoleSummon || blnFixEquip;
                ShowHotPoint(BtnRole.transform, bSumAll);
                break;
            case RedPointMap.RedPointType.HOME_WINDOW_FISHING_STAGE:
                ShowHotPoint(BtnGamble.transform, show);
                break;
            case RedPointMap.RedPointType.HOME_WINDOW_SIGN_IN:
                ShowHotPoint(BtnSign.transform, show);
                break;
            case RedPointMap.RedPointType.HOME_WINWOW_MAIL:
                ShowHotPoint(BtnEmail.transform, show);
                break;
            case RedPointMap.RedPointType.HOME_WINDOW_SEVER_GIFT:
                ShowHotPoint(BtnSevenDays.transform, show);
                break;
            case RedPointMap.RedPointType.HOME_WINDOW_OPEN_GIGT:
                ShowHotPoint(BtnActivity.transform, show);
                break;
            case RedPointMap.RedPointType.HOME_WINDOW_FRIEND:
                ShowHotPoint(BtnFriend.transform, show);
                break;
            case RedPointMap.RedPointType.HOME_WINDOW_STORE:
                ShowHotPoint(BtnStore.transform, show);
                break;
            case RedPointMap.RedPointType.HOME_WINDOW_ARENA:
                ShowHotPoint(BtnArena.transform, show);
                break;
            case RedPointMap.RedPointType.HOME_WINDOW_GROUP:
                ShowHotPoint(BtnGroup.transform, show);
                break;
            case RedPointMap.RedPointType.HOME_WINDOW_PVE:
                ShowHotPoint(BtnExercise.transform, show);
                break;
            case RedPointMap.RedPointType.HOME_WINDOW_ACTIVITY:
                // A node whose only id is "default" is treated as having nothing to show, whatever
                // IsShow returned.
                var list = node.GetNodeIdList().ToList();
                if (list.Count == 1 && list[0].Equals("default")) {
                    show = false;
                }
                ShowHotPoint(BtnLoginReward.transform, show);
                break;
            case RedPointMap.RedPointType.HOME_TOP_FIGHTING_GROWTH:
                // The growth dot sits on the parent of Btn_Strong.
                ShowHotPoint(Btn_Strong.gameObject.parent().transform, show);
                break;
            case RedPointMap.RedPointType.HOME_WINDOW_ITEM_BAG:
                ShowHotPoint(BtnBackPack.transform, show);
                break;
            case RedPointMap.RedPointType.HOME_WINDOW_RANKING:
                ShowHotPoint(BtnRanking.transform, show);
                break;
            case RedPointMap.RedPointType.FORTUNE_CAT:
                ShowHotPoint(BtnFortuneCat.transform, show);
                break;
            case RedPointMap.RedPointType.EVIL_BAO_ARRIVE:
                ShowHotPoint(BtnShenGongBao.transform, show);
                break;
        }
    }
    #endregion

    #region 主界面pmd滚动消息通知

    /// <summary>
    /// Only PmdMessage is handled. The body is cast with as, so a body of another type reaches
    /// addItem as null.
    /// </summary>
    public override void OnMessage(IMessage message) {
        //处理游戏逻辑消息
        if (message.Name.Equals("PmdMessage")) {
            if (pmdComponent != null) {
                pmdComponent.addItem(message.Body as MainMsgResponse);
            }
        }
    }

    #endregion
}
