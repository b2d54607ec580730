/*
 * Drives the chapter map screen: map name, backgrounds, neighbour-map arrows, the stage buttons,
 * the chapter reward box, the chapter list and the red-dot badges on the bottom buttons.
 * OnBindViewElements first looks up the scene nodes, hides the level and arrow buttons, creates
 * the shared effects and subscribes to red-point events. UpdateView then refreshes everything for
 * one world map and one current stage, reusing pooled StagePartLogic and CopyBoxItemLogic items
 * and hiding any extras. The Set...Delegate methods wire clicks, and the arrow setters also flip
 * the flags that SetArrowState reads, so they must run before UpdateView for arrows to appear.
 * MapAnimation and MapAnimationState are plain id/state holders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;
using config;
public class MainCopyView : UIBaseView
{
    /// <summary>
    /// Keys "NextMap" and "PrevMap" are seeded false in OnBindViewElements. SetNextMapDelegate and
    /// SetPrevMapDelegate set them true, and SetArrowState only evaluates an arrow whose flag is
    /// true, so an arrow with no delegate stays hidden.
    /// </summary>
    private Dictionary<string, bool> m_ActiveDictionary = new Dictionary<string, bool>();
    /// <summary>
    /// Index-aligned with the stage list last passed to SetStagePartView; it grows to the longest
    /// list seen, and entries beyond the current list are hidden rather than removed.
    /// </summary>
    private List<StagePartLogic> m_StagePartCache = new List<StagePartLogic>();
    /// <summary>
    /// Index-aligned with the subset of stages that carry reward info, filled by SetCopyBox in the
    /// same grow-and-hide way as the stage cache.
    /// </summary>
    private List<CopyBoxItemLogic> m_CopyBoxCache = new List<CopyBoxItemLogic>();
    /// <summary>
    /// Loaded by Init3DBackGround as this view's 3D background and kept in m_SceneBg.
    /// </summary>
    private string m_ScenePath = "Assets/UIPrefab/MainCity/Copy/CopyView.prefab";
    /// <summary>
    /// Pooled prefab for one chapter row in ShowChapterSelectView; each instance is renamed by its
    /// index so later calls can find and reuse it.
    /// </summary>
    private string m_StageSelectPath = "Assets/UIPrefab/MainCity/Copy/Part/Part_StageSelect.prefab";
    
    private UIScrollView m_MapPanelSW;
    /// <summary>
    /// Receives the per-map picture through GameUtil.SetTextureAndAlphaMask, and is the widget
    /// every effect's render queue is adjusted against in CreateEffect.
    /// </summary>
    private UITexture m_MapBgSprite;
    /// <summary>
    /// Receives the level-type background texture chosen from the current stage's levelType.
    /// </summary>
    private UITexture m_MapBgSprite2;
    private GameObject m_MapBtnListObject;
    private GameObject m_NormalLevelBtn;
    private GameObject m_EliteLevelBtn;
    private UILabel m_MapNameLabel;
    private GameObject m_NextMapBtn;
    private GameObject m_PrevMapBtn;
    private GameObject m_BackBtn;
    private MapGiftPartLogic m_MapGiftPartLogic;
    private GameObject m_PositionFlag;
    private UIButton btnChapterReward;                             // 宝箱
    private GameObject chapterRewardGO;                            // 宝箱父节点
    private GameObject m_ChapterRewardEffect;                     //宝箱特效

    //背景特效
    private GameObject m_CurrentStageEffect;
    private GameObject m_CurrentBossStageEffect;
    private GameObject m_SmallBossStageEffect;
    private GameObject m_BigBossStageEffect;

    /// <summary>
    /// Lock overlay on the elite button; SetEliteOpenState shows it while the elite mode is closed.
    /// </summary>
    private GameObject m_EliteLockSprite;
    /// <summary>
    /// Completion burst played by EffectExplode at the end of the all-levels animation; it is
    /// hidden again on every UpdateView and when the view hides.
    /// </summary>
    private GameObject effectExplode;

    //BackGround
    private GameObject m_SceneBg;

    //ChapterSelect
    private GameObject m_GridObject;
    private UIGrid m_GridComponent;
    private UIPanel m_SelectPanel;
    //view
    private GameObject m_HeroBtn;
    private GameObject m_DailyBtn;
    private GameObject m_FormationBtn;
    private GameObject m_ScrollView;
    /// <summary>
    /// The chapter scroll view's local position captured at bind time; ShowChapterSelectView
    /// computes every scroll target relative to it.
    /// </summary>
    private Vector3 m_OriginalPos;

    /// <summary>
    /// One cached state per red-point type, because each event carries a single type while the hero
    /// button's dot reflects all four together.
    /// </summary>
    private bool blnRoleAdvance = false;                            // 角色进阶
    private bool blnUpgradeStar = false;                            // 角色升星
    private bool blnFixEquip = false;                               // 一键修理
    private bool blnRoleSummon = false;                              // 召唤楼层红点

    #region 红点
    /// <summary>
    /// Holds the daily and task red-point states; the daily button's dot is lit when any entry is
    /// true.
    /// </summary>
    private Dictionary<CONFIG_RedPoint.RedPointMap.RedPointType, bool> missionHotPoint = new Dictionary<CONFIG_RedPoint.RedPointMap.RedPointType, bool>();
    #endregion

    #region
    /// <summary>
    /// Invoked at the end of UpdateView and again in OnActive, so listeners run after a refresh and
    /// whenever the view becomes active.
    /// </summary>
    public System.Action ActiveEvent { set; get; }
    #endregion


    /// <summary>
    /// Not meant to be created with new from outside; Show opens the view through UIManager by its
    /// ViewID and returns the registered instance.
    /// </summary>
    private MainCopyView()
    {

    }

    /// <summary>
    /// 声明，约定用静态方法来打开界面
    /// </summary>
    /// <returns></returns>
    public static MainCopyView Show(UIActiveEvent recoverEvent)
    {
        //根据 ViewID 获取到 要打开的界面类
        UIManager.Instance.ShowView<MainCopyView>(ViewID.MainCopyView, recoverEvent);

        //根据 ViewID  获取到打开的实例已经到了返回
        return uiManager.GetView(ViewID.MainCopyView) as MainCopyView;
    }

    /// <summary>
    /// Returns without touching the view if either config is null. The steps are independent
    /// refreshes, and ActiveEvent fires last so its listeners see the updated view.
    /// </summary>
    public void UpdateView(WorldMapCfg worldMapCfg, CopyCfg copyCfg)
    {
        if (worldMapCfg == null || copyCfg == null)
        {
            return;
        }
        SetMapName(worldMapCfg.description);
        SetMapBackground(worldMapCfg, copyCfg);
        SetArrowState(worldMapCfg);
        SetStagePartView(worldMapCfg.list, copyCfg);
        SetChapterRewardIcon(worldMapCfg); // 设置宝箱
        InitEffectStatus();


        SetBtnStatus(worldMapCfg);

        if (ActiveEvent != null) ActiveEvent();
    }

    /// <summary>
    /// levelType 0 lights the normal button sprite and dims the elite one, 1 does the reverse, and
    /// any other value leaves both sprites as they were.
    /// </summary>
    private void SetBtnStatus(WorldMapCfg worldMapCfg)
    {
        UISprite normalSprite = m_NormalLevelBtn.FindCom("Sprite").GetComponent<UISprite>();
        UISprite EliteSprite = m_EliteLevelBtn.FindCom("Sprite").GetComponent<UISprite>();

        if (worldMapCfg.levelType == 0)//普通副本
        {
            normalSprite.spriteName = "ChapterOrdinaryLight";
            EliteSprite.GetComponent<UISprite>().spriteName = "ChapterElite";
        }
        else if (worldMapCfg.levelType == 1)//精英副本
        {
            normalSprite.spriteName = "ChapterOrdinary";
            EliteSprite.spriteName = "ChapterEliteLight";
        }
    }

    /// <summary>
    /// Every lookup is by a fixed child path, so a renamed node makes the lookup return null and
    /// the following member access throws. The Add calls here and in InitMissionHotPoint mean this
    /// must run only once per instance, since duplicate keys throw.
    /// </summary>
    protected override void OnBindViewElements()
    {
        //背景图片绑定
        Transform tempTForBackgroundGO = transform.Find("LevelButtonPanel");
        m_MapPanelSW = tempTForBackgroundGO.GetComponent<UIScrollView>();

        Transform normalSprite = tempTForBackgroundGO.Find("GameObject");
        m_MapBgSprite = normalSprite.GetComponent<UITexture>();
        Transform Elitesprite = tempTForBackgroundGO.Find("JingYing");
        m_MapBgSprite2 = Elitesprite.GetComponent<UITexture>();

        m_MapBtnListObject = m_MapPanelSW.transform.Find("ButtonList").gameObject;

        //按钮
        m_NormalLevelBtn = transform.Find("DownButtonPanel/NormalButton").gameObject;
        m_EliteLevelBtn = transform.Find("DownButtonPanel/EliteButton").gameObject;
        m_MapNameLabel = transform.Find("BackPanel/BackBtn/NameOfMapLabel").GetComponent<UILabel>();
        m_NextMapBtn = transform.Find("Background/RightArrow").gameObject;
        m_PrevMapBtn = transform.Find("Background/LeftArrow").gameObject;
        m_BackBtn = transform.Find("BackPanel/BackBtn").gameObject;
        m_PositionFlag = transform.Find("GiftPosition").gameObject;
        m_EliteLockSprite = m_EliteLevelBtn.transform.Find("Lock").gameObject;
        btnChapterReward = transform.Find("SilkBagbg/111/BtnSilkBag").GetComponent<UIButton>();
        chapterRewardGO = transform.Find("SilkBagbg").gameObject;
        m_ChapterRewardEffect = chapterRewardGO.FindCom("fx_kelingqu");

        // Level buttons stay hidden until SetLevelBtnDelegate gets a non-null delegate; arrows
        // stay hidden until SetArrowState enables them.
        m_NormalLevelBtn.SetActive(false);
        m_EliteLevelBtn.SetActive(false);
        m_NextMapBtn.SetActive(false);
        m_PrevMapBtn.SetActive(false);
        m_BackBtn.SetActive(false);
        // Seeding both keys lets SetArrowState read them with the indexer without a
        // KeyNotFoundException.
        m_ActiveDictionary.Add("NextMap", false);
        m_ActiveDictionary.Add("PrevMap", false);

        // Must come after m_MapBgSprite is bound, because every effect's render queue is aligned
        // to that widget.
        CreateEffect();

        //ChapterSelect
        m_GridObject = transform.FindCom("StageSelect/Scroll View/Grid");
        m_GridComponent = m_GridObject.GetComponent<UIGrid>();

        //View
        m_HeroBtn = transform.FindCom("BottomBtn/BtnRole");
        m_DailyBtn = transform.FindCom("BottomBtn/BtnDaily");
        m_FormationBtn = transform.FindCom("BottomBtn/BtnFormation");
        m_ScrollView = transform.FindCom("StageSelect/Scroll View");
        m_SelectPanel = m_ScrollView.GetComponent<UIPanel>();
        // Captured before any scrolling so the chapter list has a fixed baseline.
        m_OriginalPos = m_ScrollView.transform.localPosition;

        //添加红点ICON 
        this.AddRedPoint();
    }

    /// <summary>
    /// All six types register against m_DailyBtn with the same handler. RecvRedPointEvent then
    /// routes by type: daily and task states light the daily button, and the four role-related
    /// states light the hero button.
    /// </summary>
    private void AddRedPoint()
    {
        // Must run before the registrations so checkMissionHotPoint recognises the daily and task
        // types from the first event.
        InitMissionHotPoint();

        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_DAILY, m_DailyBtn, RecvRedPointEvent); //添加每日任务点
        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_TASK, m_DailyBtn, RecvRedPointEvent);//添加主线任务，每日任务完成点
        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.ROLE_WINDOW_ADVANCED, m_DailyBtn, RecvRedPointEvent);//添加可进阶角色点
        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_FIX_EQUIP, m_DailyBtn, RecvRedPointEvent);//添加可一键修理装备点 
        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.ROLE_WINDOW_UPGRADE_STAR, m_DailyBtn, RecvRedPointEvent);//添加可升星角色点
        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.HERO_LIST_WINDOW_ROLE_SUMMON, m_DailyBtn, RecvRedPointEvent);//添加召唤角色点

    }

    private void InitMissionHotPoint()
    {
        missionHotPoint.Add(CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_DAILY, false);
        missionHotPoint.Add(CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_TASK, false);
    }

    /// <summary>
    /// Every event goes through checkMissionHotPoint, which ignores types it does not hold, and
    /// then through the switch, which only acts on the four role-related types.
    /// </summary>
    private void RecvRedPointEvent(InterLayer.RedPointNode node)
    {
        CONFIG_RedPoint.RedPointMap.RedPointType nodeType = node.GetNodeType();//返回红点类型 
        bool isShow = node.IsShow("default");//返回给进来的红点显示状态
        checkMissionHotPoint(nodeType, isShow);

        bool showRoleRedPoint;
        switch (nodeType)
        {
            case CONFIG_RedPoint.RedPointMap.RedPointType.HERO_LIST_WINDOW_ROLE_SUMMON:
            case CONFIG_RedPoint.RedPointMap.RedPointType.ROLE_WINDOW_UPGRADE_STAR:
            case CONFIG_RedPoint.RedPointMap.RedPointType.ROLE_WINDOW_ADVANCED:
            case CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_FIX_EQUIP:
                if (nodeType == CONFIG_RedPoint.RedPointMap.RedPointType.ROLE_WINDOW_ADVANCED)
                {
                    blnRoleAdvance = isShow;
                }
                if (nodeType == CONFIG_RedPoint.RedPointMap.RedPointType.ROLE_WINDOW_UPGRADE_STAR)
                {
                    blnUpgradeStar = isShow;
                }
                if (nodeType == CONFIG_RedPoint.RedPointMap.RedPointType.HERO_LIST_WINDOW_ROLE_SUMMON)
                {
                    blnRoleSummon = isShow;
                }
                if (nodeType == CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_FIX_EQUIP)
                {
                    blnFixEquip = isShow;
                }

                // Example: summon true with the other three false shows the dot; a later
                // summon-false event hides it only if the other three are still false.
                showRoleRedPoint = (blnRoleAdvance || blnUpgradeStar || blnRoleSummon || blnFixEquip);
                ShowHotPoint(m_HeroBtn.transform, showRoleRedPoint);
                break;
        }
    }

    /// <summary>
    /// Example: DAILY true and TASK false shows the dot; a following DAILY false leaves both false
    /// and hides it. Types not in the dictionary change nothing.
    /// </summary>
    private void checkMissionHotPoint(CONFIG_RedPoint.RedPointMap.RedPointType type, bool show)
    {
        if (missionHotPoint.ContainsKey(type))
        {
            missionHotPoint[type] = show;

            bool showHotPoint = false;
            foreach (var v in missionHotPoint)
            {
                if (v.Value)
                {
                    showHotPoint = true;
                    break;
                }
            }

            ShowHotPoint(m_DailyBtn.transform, showHotPoint);
        }
    }

    /// <summary>
    /// Expects a direct child named "HotPoint" under the given transform.
    /// </summary>
    private void ShowHotPoint(Transform tr, bool show)
    {
        tr.FindChild("HotPoint").gameObject.SetActive(show);

    }

    /// <summary>
    /// Each effect comes from the UI pool under this ViewID, is parented to the view root and gets
    /// its render queue matched to the map background so it layers correctly over it. Only the
    /// explosion is hidden here; the other four are hidden by SetStagePartView.
    /// </summary>
    private void CreateEffect()
    {
        m_CurrentStageEffect = UIPoolManager.Instance.GetUIPrefab("Assets/Effect/Fx/UI/Fx_UI_Map(NEW)_anniu_01.prefab", ViewID.MainCopyView);
        UIUtility.AddChildToTarget(gameObject, m_CurrentStageEffect);
        RenderQueueHelper.AdjustQueueWithWidget(m_CurrentStageEffect, m_MapBgSprite);

        m_CurrentBossStageEffect = UIPoolManager.Instance.GetUIPrefab("Assets/Effect/Fx/UI/Fx_UI_Map(NEW)_anniu_02.prefab", ViewID.MainCopyView);
        UIUtility.AddChildToTarget(gameObject, m_CurrentBossStageEffect);
        RenderQueueHelper.AdjustQueueWithWidget(m_CurrentBossStageEffect, m_MapBgSprite);

        m_SmallBossStageEffect = UIPoolManager.Instance.GetUIPrefab("Assets/Effect/Fx/UI/Fx_UI_Map(NEW)_anniu_xiaoBoss.prefab", ViewID.MainCopyView);
        UIUtility.AddChildToTarget(gameObject, m_SmallBossStageEffect);
        RenderQueueHelper.AdjustQueueWithWidget(m_SmallBossStageEffect, m_MapBgSprite);

        m_BigBossStageEffect = UIPoolManager.Instance.GetUIPrefab("Assets/Effect/Fx/UI/Fx_UI_Map(NEW)_anniu_daBoss.prefab", ViewID.MainCopyView);
        UIUtility.AddChildToTarget(gameObject, m_BigBossStageEffect);
        RenderQueueHelper.AdjustQueueWithWidget(m_BigBossStageEffect, m_MapBgSprite);

        effectExplode = UIPoolManager.Instance.GetUIPrefab("Assets/Effect/Fx/UI/fx_tongguan.prefab", ViewID.MainCopyView);
        UIUtility.AddChildToTarget(gameObject, effectExplode);
        RenderQueueHelper.AdjustQueueWithWidget(effectExplode, m_MapBgSprite);
        effectExplode.SetActive(false);

    }
    /// <summary>
    /// Re-fires ActiveEvent each time the view is reactivated, not only after UpdateView.
    /// </summary>
    protected override void OnActive()
    {
        base.OnActive();
        if (ActiveEvent != null) ActiveEvent();
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        // Plays the entry tween on the whole view each time it is shown.
        CopyTweenHelper.EnterAnimation(gameObject, CopyTweenType.TweenPosition);
    }
    protected override void OnHideView(System.Action callbackAction)
    {
        base.OnHideView(callbackAction);
        // Hides the burst so a partly played explosion does not resume on the next show.
        effectExplode.SetActive(false);
    }
    #region 按钮显示
    /// <summary>
    /// Returns early if either texture widget is missing, using Unity's object-to-bool check. The
    /// level type is read from the stage config here, while SetBtnStatus reads it from the map
    /// config.
    /// </summary>
    private void SetMapBackground(WorldMapCfg worldMapCfg, CopyCfg copyCfg)
    {
        if (!m_MapBgSprite || !m_MapBgSprite2)
        {
            return;
        }
        //set CopyMap.png
        string iconName = string.Empty;
        if (copyCfg.levelType == 0)
        {
            iconName = "bg_map_PuTong.png";
        }
        else if (copyCfg.levelType == 1)
        {
            iconName = "bg_map_JingYing.png";
        }

        Texture t = AssetManager.Instance.LoadRes("Assets/Textures/PackIn/Map/" + iconName, typeof(Texture2D), false) as Texture2D;
        m_MapBgSprite2.mainTexture = t;

        // Example: levelPicture "map01" gives "Assets/Textures/PackIn/Map/map01.png".
        string texturepath = "Assets/Textures/PackIn/Map/" + worldMapCfg.levelPicture + ".png";
        GameUtil.SetTextureAndAlphaMask(m_MapBgSprite, texturepath, ViewID.MainCopyView);
    }

    private void SetMapName(string name)
    {
        m_MapNameLabel.text = name;
    }

    /// <summary>
    /// An arrow is evaluated only if its delegate was set. The neighbouring map counts as reachable
    /// when IsOpenMap says so or when the star count it reports is 3; its child effect is shown
    /// when that map has a gift to gain.
    /// </summary>
    private void SetArrowState(WorldMapCfg worldMapCfg)
    {
        if (m_ActiveDictionary["PrevMap"])
        {
            int star = 0;
            bool isOpenedPersional = CopyDataMgr.Instance.IsOpenMap(WorldMapCfgHelper.Instance.GetPreMap(worldMapCfg), out star);  //添加国家开启条件
            // Example: IsOpenMap false with star 3 still shows the arrow; false with star 2 hides
            // it.
            if (!isOpenedPersional && star == 3) isOpenedPersional = true;

            m_PrevMapBtn.SetActive(isOpenedPersional);
            GameObject leftEffectObj = m_PrevMapBtn.FindCom("left");
            leftEffectObj.SetActive(CopyDataMgr.Instance.HasCanGainGift(WorldMapCfgHelper.Instance.GetPreMap(worldMapCfg)));
        }

        if (m_ActiveDictionary["NextMap"])
        {
            int star = 0;
            bool isOpenedCustom = CopyDataMgr.Instance.IsOpenMap(WorldMapCfgHelper.Instance.GetNextMap(worldMapCfg), out star); //添加国家开启条件
            if (!isOpenedCustom && star == 3) isOpenedCustom = true;

            m_NextMapBtn.SetActive(isOpenedCustom);

            GameObject rightEffectObj = m_NextMapBtn.FindCom("right");
            rightEffectObj.SetActive(CopyDataMgr.Instance.HasCanGainGift(WorldMapCfgHelper.Instance.GetNextMap(worldMapCfg)));
        }
    }


    /// <summary>
    /// The reward box is hidden when either godBoxID or chapterRewardCfgId is 0. Otherwise it takes
    /// its icon from the reward config and a progress bar of passed stages over all stages in the
    /// map.
    /// </summary>
    private void SetChapterRewardIcon(WorldMapCfg worldMapCfg)
    {
        int chapterRewardId = worldMapCfg.chapterRewardCfgId;
        bool hasReward = !(worldMapCfg.godBoxID == 0 || chapterRewardId == 0);
        chapterRewardGO.SetActive(hasReward);
        if (hasReward)
        {
            CopyChapterRewardCfg rewardCfg = ICfgHelper<CopyChapterRewardCfgHelper, CopyChapterRewardCfg>.instance.GetCfg(chapterRewardId.ToString());
            string iconName = rewardCfg.Icon;
            btnChapterReward.normalSprite = iconName;


            // 显示特效逻辑
            MapRecord mapRecord = CopyDataMgr.Instance.GetMapRecord(worldMapCfg.id);
            bool isFinished = CopyDataMgr.Instance.IsFinishMap(worldMapCfg.id);   // 是否完成注意，这里是功能是否开放
            // The glow shows only when the map is finished and its chapter reward has not been
            // received yet.
            m_ChapterRewardEffect.SetActive(mapRecord.receiveChapterReward ? false : isFinished);  

            int passLevelNum = 0;
            int totalNum = worldMapCfg.list.Count;
            foreach (CopyCfg levelCfg in worldMapCfg.list)
            {
                if (CheckStagePass(levelCfg))
                    passLevelNum++;
            }
            CopyChapterRewardViewData viewData = CopyChapterRewardLogic.Instance.GetViewData();
            // Example: 4 of 10 stages passed gives a slider value of 0.4 and the label "4/10".
            chapterRewardGO.FindCom("progress").GetComponent<UISlider>().value = (float)passLevelNum / (float)totalNum;
            chapterRewardGO.FindCom("progress/num").GetComponent<UILabel>().text = string.Format("{0}/{1}", passLevelNum == 0 ? 1 : passLevelNum, totalNum);
        }
    }

    /// <summary>
    /// A stage counts as passed when its record holds at least one star.
    /// </summary>
    private bool CheckStagePass(CopyCfg targetCopyCfg)
    {
        TagCopyLevelRecord targetLevel = CopyDataMgr.Instance.GetCopyLevelRecordByLevelID(targetCopyCfg.levelID);
        if (targetLevel.passStar > 0) //判断是否通关
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Does nothing when no gift part logic is held, so it can be called at any time.
    /// </summary>
    public void UpdateMapGiftParts(WorldMapCfg worldMapCfg)
    {
        if (m_MapGiftPartLogic == null)
        {
            return;
        }
        m_MapGiftPartLogic.UpdateView(worldMapCfg);
    }

    public void SetEliteOpenState(bool isOpen)
    {
        // The lock overlay is the inverse of the open state.
        m_EliteLockSprite.SetActive(!isOpen);
    }

    /// <summary>
    /// Reuses cached box items by index and creates only the missing ones under the button list.
    /// Example: cache of 5 and a list of 3 updates items 0 to 2 and hides 3 and 4; a list of 7
    /// reuses all 5 and creates 2.
    /// </summary>
    private void SetCopyBox(List<CopyCfg> copyList)
    {
        int index = 0;
        CopyBoxItemLogic copyLogic;
        for (index = 0; index < copyList.Count; index++)
        {
            CopyCfg cfg = copyList[index];
            copyLogic = null;
            if (index >= m_CopyBoxCache.Count)
            {
                copyLogic = new CopyBoxItemLogic();
                copyLogic.InitView();
                UIUtility.AddChildToTarget(m_MapBtnListObject, copyLogic.GetBoxItem());
                m_CopyBoxCache.Add(copyLogic);
            }
            else
            {
                copyLogic = m_CopyBoxCache[index];
            }

            copyLogic.SetActive(true);
            copyLogic.Update(cfg);
        }

        for (int i = copyList.Count; i < m_CopyBoxCache.Count; i++)
        {
            m_CopyBoxCache[i].SetActive(false);
        }
    }

    /// <summary>
    /// Hides the four shared effects first so that only the stage parts that switch them on show
    /// them. Parts are reused or created by index, like SetCopyBox, and stages with non-empty
    /// rewardInfo are collected for the box row.
    /// </summary>
    private void SetStagePartView(List<CopyCfg> stageList, CopyCfg currentCopyCfg)
    {
        m_CurrentStageEffect.SetActive(false);
        m_SmallBossStageEffect.SetActive(false);
        m_BigBossStageEffect.SetActive(false);
        m_CurrentBossStageEffect.SetActive(false);

        List<CopyCfg> tempCopyList = new List<CopyCfg>();
        int index = 0;
        StagePartLogic logic = null;

        for (index = 0; index < stageList.Count; index++)
        {
            CopyCfg cfg = stageList[index];

            logic = null;
            if (index >= m_StagePartCache.Count)
            {
                logic = new StagePartLogic();
                logic.InitView();
                UIUtility.AddChildToTarget(m_MapBtnListObject, logic.View.GetViewRoot());
                logic.SetActive(true);
                m_StagePartCache.Add(logic);
            }
            else
            {
                logic = m_StagePartCache[index];
                logic.SetActive(true);
            }
            // Only the last stage in the list receives the 3D background object.
            if (index == stageList.Count - 1)
            {

                logic.UpdateView(cfg, currentCopyCfg, m_CurrentStageEffect, m_CurrentBossStageEffect, m_SmallBossStageEffect, m_BigBossStageEffect, m_SceneBg);
            }
            else
            {
                logic.UpdateView(cfg, currentCopyCfg, m_CurrentStageEffect, m_CurrentBossStageEffect, m_SmallBossStageEffect, m_BigBossStageEffect);
            }
            if (!StringUtils.isEmpty(cfg.rewardInfo))
            {
                tempCopyList.Add(cfg);
            }
        }

        // Parts beyond the current list are hidden and get RefreshBossModel so they keep no boss
        // model shown from an earlier map.
        for (int i = stageList.Count; i < m_StagePartCache.Count; i++)
        {
            m_StagePartCache[i].SetActive(false);
            m_StagePartCache[i].RefreshBossModel();
        }
        SetCopyBox(tempCopyList);
    }

    // 副本章节数据刷新
    public void RefreshCopyBox()
    {
        // Refreshes only the visible boxes; hidden cache entries from longer earlier lists are
        // skipped.
        for (int i = 0; i < m_CopyBoxCache.Count; i++)
        {
            if (m_CopyBoxCache[i].IsActive())
            {
                m_CopyBoxCache[i].UpdateInternal();
            }
        }
    }
    /// <summary>
    /// A null delegate leaves the button hidden as bound. Otherwise the button is shown and its
    /// onClick is replaced, not added to.
    /// </summary>
    private void SetLevelBtnDelegate(GameObject btn, System.Action<GameObject> voidDelegate)
    {
        if (voidDelegate == null) return;
        btn.SetActive(true);
        UIEventListener.Get(btn).onClick = voidDelegate;
    }

    public void SetNormalLevelDelegate(System.Action<GameObject> voidDelegate)
    {
        SetLevelBtnDelegate(m_NormalLevelBtn, voidDelegate);
    }

    public void SetEliteLevelDelegate(System.Action<GameObject> voidDelegate)
    {
        SetLevelBtnDelegate(m_EliteLevelBtn, voidDelegate);
    }

    /// <summary>
    /// The click event is wired now, but the arrow only appears after the next UpdateView, once
    /// SetArrowState sees the flag.
    /// </summary>
    public void SetNextMapDelegate(System.Action callback)
    {
        m_NextMapBtn.GetComponent<UIButton>().SetClickEvent(callback);
        m_ActiveDictionary["NextMap"] = true;
    }

    public void SetPrevMapDelegate(System.Action callback)
    {
        m_PrevMapBtn.GetComponent<UIButton>().SetClickEvent(callback);
        m_ActiveDictionary["PrevMap"] = true;
    }

    public void SetBtnChapterRewardCallback(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(btnChapterReward, callback);
    }

    public void SetBackDelegate(Action callback)
    {
        // The callback is captured and invoked at click time; a null callback fails only when the
        // button is clicked.
        System.Action close = delegate ()
        {
            callback();
        };
        m_BackBtn.GetComponent<UIButton>().SetClickEvent(close);
    }

    public void SetHeroBtnDelegate(Action callback)
    {
        // Replaces any earlier onClick; the clicked object argument is ignored.
        UIEventListener.Get(m_HeroBtn).onClick = delegate (GameObject gameObject)
        {
            callback();
        };
    }

    public void SetDailyBtnDelegate(Action callback)
    {
        UIEventListener.Get(m_DailyBtn).onClick = delegate (GameObject gameObject)
        {
            callback();
        };
    }

    public void SetFormationBtnDelegate(Action callback)
    {
        UIEventListener.Get(m_FormationBtn).onClick = delegate (GameObject gameObject)
        {
            callback();
        };
    }
    #endregion
    protected override void ViewWillDestroy()
    {
        Clear();
    }

    /// <summary>
    /// Closes and drops every stage part, closes the gift part if any, and empties the flag and
    /// red-point dictionaries.
    /// </summary>
    private void Clear()
    {
        m_ActiveDictionary.Clear();
        for (int i = 0; i < m_StagePartCache.Count; i++)
        {
            m_StagePartCache[i].Close();
        }
        m_StagePartCache.Clear();

        if (m_MapGiftPartLogic != null)
        {
            m_MapGiftPartLogic.Close();
        }
        m_MapGiftPartLogic = null;
        if (null != m_SceneBg)
        {
            m_SceneBg = null;
        }

        missionHotPoint.Clear();
    }

    /// <summary>
    /// Loads the prefab at m_ScenePath and keeps it so SetStagePartView can pass it to the last
    /// stage part.
    /// </summary>
    protected override GameObject Init3DBackGround()
    {
        GameObject go = AssetManager.Instance.LoadRes(m_ScenePath, typeof(GameObject), false) as GameObject;
        m_SceneBg = go;
        return m_SceneBg;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        // Set after the base call so it wins over the default the base assigns.
        Mix3DUIMode = true;
    }

    private void InitEffectStatus()
    {
        effectExplode.gameObject.SetActive(false);
    }

    public void ShowAllLevelFinishAnimation()
    {
        // Stopping by name before starting restarts the sequence from the first part instead of
        // running two at once. Unity only stops a coroutine by name when it was started by name,
        // so both calls must keep using the string.
        StopCoroutine("AllLevelFinishAniation");
        StartCoroutine("AllLevelFinishAniation");
    }

    /// <summary>
    /// Plays the finish effect on each active, non-one-time part, 0.1 s apart, then waits 0.5 s and
    /// fires the burst. GetAllLevelFinishAnimationTime mirrors these delays, so the two must change
    /// together.
    /// </summary>
    IEnumerator AllLevelFinishAniation()
    {
        StagePartLogic part;
        for (int i = 0; i < m_StagePartCache.Count; i++)
        {
            part = m_StagePartCache[i];
            if (part.IsActive() && !part.IsOneTimeLevel())
            {
                part.ShowFinishEffect();
                yield return new WaitForSeconds(0.1f);
            }
        }
        yield return new WaitForSeconds(0.5f);
        EffectExplode();
    }

    void EffectExplode()
    {
        // Turning it off before on re-enables it, so components that start on enable begin again
        // even if the burst was already visible.
        effectExplode.SetActive(false);
        effectExplode.SetActive(true);
    }

    /// <summary>
    /// Example: 6 eligible parts gives 6 × 0.1 + 0.5 + 0.8 = 1.9 seconds.
    /// </summary>
    public float GetAllLevelFinishAnimationTime()
    {
        float totalTime = 0f;
        StagePartLogic part;
        for (int i = 0; i < m_StagePartCache.Count; i++)
        {
            part = m_StagePartCache[i];
            if (part.IsActive() && !part.IsOneTimeLevel())
            {
                totalTime += 0.1f;
            }
        }
        totalTime += 0.5f;
        totalTime += 0.8f; //家园中的特效有这么长时间

        return totalTime;
    }

    public void ShowChapterSelectView(List<WorldMapCfg> mapList, WorldMapCfg selectMap)
    {
        // Rows that fit the clip height, minus one. Example: a 600-high clip and 100-high cells
        // give 5.
        float visibleNum = m_SelectPanel.baseClipRegion.w / m_GridComponent.cellHeight - 1;

        string childName = null;
        int selectIndex = 0;
        int firstUnopen = -1;

        // Reuses rows named by index or takes new ones from the pool, and highlights the selected
        // map. The first unopened map that is not last in the list is still shown, but the loop
        // stops after it.
        for (int i = 0; i < mapList.Count; i++)
        {
            var map = mapList[i];
            childName = "Part_StageSelect_" + i;
            GameObject part = m_GridObject.FindCom(childName);
            if (null == part)
            {
                part = UIPoolManager.Instance.GetUIPrefab(m_StageSelectPath, ViewID.MainCopyView);
                UIUtility.AddChildToTarget(m_GridObject, part);
                part.name = childName;
            }
            part.SetActive(true);
            CopyPartChapterSelect logic = part.ReuseOrAdd<CopyPartChapterSelect>();
            if (map.id == selectMap.id)
            {
                selectIndex = i;
                logic.ShowItem(map, true);
            }
            else
            {
                logic.ShowItem(map, false);
            }
            if (i != mapList.Count - 1 && !CopyDataMgr.Instance.IsOpenMap(mapList[i]))
            {
                firstUnopen = i;
                break;
            }
        }

        int count = m_GridObject.transform.childCount;
        // Rows past the first unopened map are hidden, including rows left from an earlier, longer
        // list.
        if (firstUnopen != -1)
        {
            for (int i = firstUnopen + 1; i < count; i++)
            {
                childName = "Part_StageSelect_" + i;
                GameObject part = m_GridObject.FindCom(childName);
                if (null != part)
                {
                    part.SetActive(false);
                }
            }
        }
        // Asks the grid to re-layout so hidden rows collapse before the scroll target is applied.
        m_GridComponent.repositionNow = true;
        float offset = 0.5f;
        // Example: visibleNum 5, selectIndex 8 and cell height 100 give cut 3.5 and a target 30 +
        // 350 = 380 above the original y, reached with a spring of strength 10.
        if (selectIndex > (int)visibleNum)  //不到最后一个
        {
            float cut = selectIndex - visibleNum + offset;
            float To = m_OriginalPos.y + 30 + cut * m_GridComponent.cellHeight;
            if (m_ScrollView.transform.localPosition.y < To)
            {
                SpringPanel.Begin(m_ScrollView, new Vector3(m_OriginalPos.x, To, m_OriginalPos.z), 10);
            }
            else
            {
                SpringPanel.Begin(m_ScrollView, new Vector3(m_OriginalPos.x, To, m_OriginalPos.z), 10);
            }
        }
        else
        {
            float originalY = m_OriginalPos.y;
            // When the selection is within the first screen, the list springs back only if it was
            // scrolled above its original position.
            if (m_ScrollView.transform.localPosition.y > originalY)
            {
                SpringPanel.Begin(m_ScrollView, new Vector3(m_OriginalPos.x, originalY, m_OriginalPos.z), 10);
            }
        }
    }

    public void ChapterRewardPlotEffect(bool status)
    {
        // Expects a child named "SilkBagbg_fly" under the reward box root; the sound plays only
        // when the effect is turned on.
        GameObject flyEffect = chapterRewardGO.FindCom("SilkBagbg_fly");
        flyEffect.gameObject.SetActive(status);
        if (status)
        {
            SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_CopyChapterRewardFlyMail.mp3");
        }

    }
}

//保存当前视图中的地图动画状态
#region
class MapAnimation
{
    /// <summary>
    /// Pairs a map id with an animation state; both default to 0.
    /// </summary>
    public int mapId = 0;                              //地图ID
    public int animationType = 0;         //地图状态
    public MapAnimation() { }
    public MapAnimation(int mapId, int animationType)
    {
        this.mapId = mapId;
        this.animationType = animationType;
    }
    /// <summary>
    /// These overloads do not override object.Equals, so == and hash-based collections still
    /// compare MapAnimation by reference.
    /// </summary>
    public bool Equals(MapAnimation map)
    {
        if (map == null)
            return false;
        else
        {
            if (this.mapId == map.mapId && this.animationType == map.animationType)
                return true;
            else
                return false;
        }
    }
    public bool Equals(int mapId, int aniType)
    {
        return this.mapId == mapId && this.animationType == aniType;
    }
}

/// <summary>
/// Holds one id/state pair for the normal mode and one for the elite mode, all defaulting to 0.
/// </summary>
public class MapAnimationState
{
    public int normalMapId = 0;                        //企鹅帝国的ID
    public int normalAnimState = 0;                    //企鹅帝国的地图状态
    public int eliteMapId = 0;                         //冰川帝国的ID
    public int eliteAnimState = 0;                     //冰川帝国的状态

    public MapAnimationState() { }
}
#endregion
