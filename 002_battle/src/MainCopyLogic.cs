/*
 * Runs the main stage-map screen through one private static instance. Each static entry point
 * first loads a starting stage config and its world map and checks that the map is unlocked, then
 * opens or adopts a MainCopyView and binds its buttons to instance methods, and finally switches
 * to normal or elite mode. The instance keeps the displayed map, the stage config, the current
 * mode and the last map viewed in each mode. Calls must run in that order: InitCopyData resets the
 * mode to NONE, so the mode callback that follows is not skipped by its own early return. Next,
 * previous and chapter-select navigation all check the unlock (showing a tip), may refresh the
 * stage config, update the view, remember the map for the mode and play the map animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainCopyLogic
{   
	/// <summary>
	/// The constructor is private, so the static field below holds the only instance, and every
	/// static method acts on it.
	/// </summary>
	MainCopyLogic()
	{   
	}
	
	
	/// <summary>
	/// Created when the class loads, so its fields persist between openings of the screen.
	/// </summary>
	static MainCopyLogic m_MainCopyLogic = new MainCopyLogic();
    /// <summary>
    /// 展示普通副本View
    /// </summary>
	public static void ShowNormalCopyView()
	{
        // With no argument this starts from the current normal stage. If that stage's world map is
        // locked, a tip is shown and no view opens.
        if(!m_MainCopyLogic.InitCopyData())
        {
            return;
        }
        if(!m_MainCopyLogic.InitCopyView())
        {
            return;
        }
        // The GameObject argument is unused. Because LazyInit set the mode to NONE, this call is
        // not skipped and enters normal mode.
        m_MainCopyLogic.DefaultNormalLevelButtonCallback(null);
	}
	
    /// <summary>
    /// 展示精英副本View
    /// </summary>
	public static void ShowEliteCopyView()
	{
        // The current elite stage's mapID picks the default world map that the unlock check tests.
        if(!m_MainCopyLogic.InitCopyData(CopyDataMgr.Instance.GetCurCopyCfg((int)MapLevelType.ELITE)))
        {
            return;
        }
        if(!m_MainCopyLogic.InitCopyView())
        {
            return;
        }
        m_MainCopyLogic.DefaultEliteLevelButtonCallback(null);
    }

    /// <summary>
    /// 额外展示历史记录
    /// </summary>
    public static void ShowHistoryCopyView(GameFramework.View baseView)
    {
        // This method is the callback InitCopyView hands to MainCopyView.Show. It rebinds the
        // supplied view's buttons to this instance.
        m_MainCopyLogic.InitCopyView(baseView as MainCopyView);

        // m_MainCopyLogic is never null here, so the test really asks whether a stage config was
        // set by an earlier opening.
        if(m_MainCopyLogic != null && m_MainCopyLogic.m_DefaultCopyCfg != null)
        {
            // Re-reads the current stage of the same level type but keeps m_DefaultWorldMapCfg, so
            // the player returns to the map they were viewing.
            m_MainCopyLogic.InitHistoryCopyData();
            if(m_MainCopyLogic.m_DefaultCopyCfg.levelType == (int)MapLevelType.NORMAL)
            {
                m_MainCopyLogic.ChangeToNormal();
            }
            else if(m_MainCopyLogic.m_DefaultCopyCfg.levelType == (int)MapLevelType.ELITE)
            {
                m_MainCopyLogic.ChangeToElite();
            }
        }
        else
        {
            // With no earlier config, this falls back to the current normal stage and normal mode.
            m_MainCopyLogic.InitCopyData();
            m_MainCopyLogic.DefaultNormalLevelButtonCallback(null);
        }
    }

    /// <summary>
    /// 根据副本展示界面
    /// </summary>
    /// <param name="levelId">副本id</param>
    public static bool ShowViewWithID(int levelId)
    {
        // A null config is also handled inside InitViewWithId: it logs an error and leaves
        // m_ViewInited false, so the check below covers both failures.
        CopyCfg copyCfg = CopyCfgHelper.Instance.GetCopyCfg(levelId);
        m_MainCopyLogic.InitViewWithId(copyCfg);
        if(copyCfg == null || !m_MainCopyLogic.m_ViewInited)
        {
            return false;
        }
        // Level types other than NORMAL and ELITE still return true, but no mode switch is made.
        if(copyCfg.levelType == (int)MapLevelType.NORMAL)
        {
            m_MainCopyLogic.DefaultNormalLevelButtonCallback(null);
        }
        else if(copyCfg.levelType == (int)MapLevelType.ELITE)
        {
            m_MainCopyLogic.DefaultEliteLevelButtonCallback(null);
        }

        return true;
    }

    //-------------------------------------------
    //通知其他模块更新赠送物品
    //-------------------------------------------
    public static void UpdateGift()
    {
        m_MainCopyLogic.SetGifts();
    }

    //-------------------------------------------
    //通知更新宝箱
    //-------------------------------------------
    public static void UpdateCopyBox()
    {
        m_MainCopyLogic.RefreshCopyBox();
    }

    private void RefreshCopyBox()
    {
        // Can be called before the screen has ever opened, when no view exists yet.
        if (m_MainCopyView == null)
            return;

        if (m_MainCopyView.IsOnShowing)
        {
            m_MainCopyView.RefreshCopyBox();
        }
    }

    /// <summary>
    /// 展示地图界面没
    /// </summary>
    public static bool IsShow()
    {
        return m_MainCopyLogic != null && m_MainCopyLogic.m_MainCopyView != null && m_MainCopyLogic.m_MainCopyView.IsOnShowing;
    }

    /// <summary>
    /// 隐藏主地图界面
    /// </summary>
    public static void Hide()
    {
        if(m_MainCopyLogic != null && m_MainCopyLogic.m_MainCopyView != null)
        {
            GameFramework.UIManager.Instance.CloseView(m_MainCopyLogic.m_MainCopyView);
        }
    }

	/// <summary>
	/// When isNeedRefreshCopyCfg is false, next and previous navigation keep the passed config
	/// instead of replacing it with the current stage. m_DefaultCopyCfg is dereferenced for mapID,
	/// so a null current stage would throw.
	/// </summary>
	public bool InitCopyData(CopyCfg copyCfg = null, bool isNeedRefreshCopyCfg = true)
    {
        // Clears the mode and the remembered per-mode maps, so each fresh opening starts from the
        // default map.
        LazyInit();
        m_RefreshCurrentCopyCfg = isNeedRefreshCopyCfg;

        //获得章节数据
        if(copyCfg == null)
        {
            m_DefaultCopyCfg = CopyDataMgr.Instance.GetCurCopyCfg((int)MapLevelType.NORMAL);
        }
        else
        {
			m_DefaultCopyCfg = copyCfg;
        }

        m_DefaultWorldMapCfg = WorldMapCfgHelper.Instance.GetCfg(m_DefaultCopyCfg.mapID);       
        // Both lists are loaded here so either mode's chapter-select view can be shown without
        // another lookup.
        m_EliteWorldMapList  = WorldMapCfgHelper.Instance.GetWorldMapList((int)MapLevelType.ELITE);  
        m_NormalWorldMapList = WorldMapCfgHelper.Instance.GetWorldMapList((int)MapLevelType.NORMAL);

        WorldMapCfg worldMapCfg = m_DefaultWorldMapCfg;
        //检查是否已解锁
        if(!IsOpen(worldMapCfg, (reasonType)=>
                {
                    // reasonType is ignored; every lock reason shows the same chapter-not-open
                    // tip.
                    UIMsgTips.Show(CommonConst.COPY_CHAPTER_MAP_NO_OPEN);                    
                }))
        {
            return false;
        }

        return true;
    }


    public bool InitHistoryCopyData()
    {
        // Example: if the player cleared stages since the last opening, the config moves to the
        // newer current stage of the same level type.
        m_DefaultCopyCfg = CopyDataMgr.Instance.GetCurCopyCfg(m_DefaultCopyCfg.levelType);
        return true;
    }

    //初始化章节数据
    public bool InitCopyView(MainCopyView view = null)	
	{
        //初始化地图数据
        if(view)
        {
            // A supplied view is reused. Otherwise a new view is opened with ShowHistoryCopyView
            // as its callback.
            m_MainCopyView = view;
        }
        else
        {
            m_MainCopyView = MainCopyView.Show(ShowHistoryCopyView);
        }

        // The delegates are bound again on every init, so a newly opened or adopted view always
        // routes its buttons to this instance.
        m_MainCopyView.ActiveEvent = SetEliteOpenState;
        m_MainCopyView.SetBackDelegate(DefaultBackButtonCallback);
        m_MainCopyView.SetNextMapDelegate(DefaultNextMapButtonCallback);
        m_MainCopyView.SetPrevMapDelegate(DefaultPrevButtonCallback);
        m_MainCopyView.SetBtnChapterRewardCallback(() =>
        {
            CopyChapterRewardLogic.Instance.ShowView();
        });

        m_MainCopyView.SetNormalLevelDelegate(DefaultNormalLevelButtonCallback);
        m_MainCopyView.SetEliteLevelDelegate(DefaultEliteLevelButtonCallback);
         m_MainCopyView.SetDailyBtnDelegate(DailyButtonCallback);
          
        m_MainCopyView.SetHeroBtnDelegate(HeroButtonCallback);
        m_MainCopyView.SetFormationBtnDelegate(FormationButtonCallback);

        RBEntryLogic.CheckAndShowEntryView();
        return true;
    }

    private void LazyInit()
    {
        m_MapLevelType = MapLevelType.NONE;
        m_OldNormalWorldMapCfg = null;
        m_OldEliteWorldMapCfg = null;
    }

    public void SetGifts() 
    {
        if (m_MainCopyView == null)
        {
            return;
        }

        // The gift popup is closed even when the screen is hidden; the gift parts are refreshed
        // only while it is showing.
        MapGiftLogic.CloseView();
        if (m_MainCopyView.IsOnShowing)
        {
            m_MainCopyView.UpdateMapGiftParts(m_DefaultWorldMapCfg);
        }
    }

    public void InitViewWithId(CopyCfg copyCfg)
    {
        // Reset first, so every early return below leaves false for ShowViewWithID to see.
        m_ViewInited = false;
        if(copyCfg == null)
        {
            Debug.LogError("MainCopyLogic::InitViewWithId 配置为空");
            return;
        }

        if(!CopyDataMgr.Instance.IsOpenLevel(copyCfg))
        {
            UIMsgTips.Show(CommonConst.COPY_STAGE_NO_OPEN);
            return;
        }
         
        // Passing false stops navigation from replacing the requested stage config.
        if(!m_MainCopyLogic.InitCopyData(copyCfg, false))
        {
            return;
        }
        if(!m_MainCopyLogic.InitCopyView())
        {
            return;
        }
        m_ViewInited = true;
    }

	// 默认返回按钮回调	
	public void DefaultBackButtonCallback()
	{
        // The map animation is closed before the view itself.
        CloseMapAnimation();
        GameFramework.UIManager.Instance.CloseView(m_MainCopyView);
    }
	
	// 默认下一张按钮回调
	public void DefaultNextMapButtonCallback()
	{
        if(m_DefaultWorldMapCfg == null)
        {
            return;
        }

        // The unlock check comes before any state change, so a locked neighbour leaves the screen
        // unchanged. SaveOldWorldMapCfg then stores the new map in the current mode's slot.
        WorldMapCfg nextWorldMapCfg = WorldMapCfgHelper.Instance.GetNextMap(m_DefaultWorldMapCfg);
        if(!IsOpenAndTip(nextWorldMapCfg))
        {
            return;
        }

        RefreshCurrentCopyCfg();
        m_DefaultWorldMapCfg = nextWorldMapCfg;
        m_MainCopyView.UpdateView(m_DefaultWorldMapCfg, m_DefaultCopyCfg);
        SaveOldWorldMapCfg(m_DefaultWorldMapCfg);
        CheckMapAnimation();
    }

    //默认上一张按钮回调
    public void  DefaultPrevButtonCallback()
    {
        if(m_DefaultWorldMapCfg == null)
        {
            return;
        }

        WorldMapCfg preWorldMapCfg = WorldMapCfgHelper.Instance.GetPreMap(m_DefaultWorldMapCfg);
        if(!IsOpenAndTip(preWorldMapCfg))
        {
            return;
        }

        RefreshCurrentCopyCfg();
        m_DefaultWorldMapCfg = preWorldMapCfg;
        m_MainCopyView.UpdateView(m_DefaultWorldMapCfg, m_DefaultCopyCfg);
        SaveOldWorldMapCfg(m_DefaultWorldMapCfg);
        CheckMapAnimation();
    }

    public static void ClickChapterSelect(WorldMapCfg goMap)
    {
        m_MainCopyLogic.ChapterSelectButtonClick(goMap);
    }
    private void ChapterSelectButtonClick(WorldMapCfg goMap)
    {
        WorldMapCfg goMapCfg = goMap;
        if (!IsOpenAndTip(goMapCfg))
        {
            return;
        }

        // The unlock check and its tip run before this same-map test, so a locked target still
        // shows the tip. Unlike next and previous, m_DefaultWorldMapCfg is not null-checked here.
        if (m_DefaultWorldMapCfg.id == goMap.id)
        {
            return;
        }


        RefreshCurrentCopyCfg();
        m_DefaultWorldMapCfg = goMapCfg;
        m_MainCopyView.UpdateView(m_DefaultWorldMapCfg, m_DefaultCopyCfg);
        SaveOldWorldMapCfg(m_DefaultWorldMapCfg);
        CheckMapAnimation();
        // Redraws the chapter list so the newly selected chapter is marked.
        UpdateChapterSelectSate();
    }

    public static MapLevelType GetCurrentMapType()
    {
        if (m_MainCopyLogic != null)
        {
            return m_MainCopyLogic.m_MapLevelType;
        }
        // Reached only if the static instance is missing. Otherwise the mode is NONE until a mode
        // callback or ChangeToNormal/ChangeToElite runs.
        return MapLevelType.NONE;
    }

    public void DefaultNormalLevelButtonCallback(GameObject go)
    {
        // Repeated taps on the normal button do nothing while normal mode is already shown.
        if(m_MapLevelType == MapLevelType.NORMAL)
        {
            return ;
        }

        WorldMapCfg worldMapCfg;
        // Example: the player views normal chapter 3, switches to elite, then back. The remembered
        // chapter 3 is reused. Without one, GetSameMap picks the normal counterpart of the shown
        // map.
        if(m_OldNormalWorldMapCfg != null)
        {
            worldMapCfg = m_OldNormalWorldMapCfg;
        }
        else
        {
            worldMapCfg = WorldMapCfgHelper.Instance.GetSameMap(m_DefaultWorldMapCfg, (int)MapLevelType.NORMAL);
        }

        // A locked map only logs an error; no tip is shown and the mode stays as it was.
        if(!CopyDataMgr.Instance.IsOpenMap(worldMapCfg))
        {
            Debug.LogError(string.Format("MainCopyLogic::DefaultNormalLevelButtonCallback {0} 未开放", worldMapCfg.ToString()));
            return;
        }
        
        // The mode is set before SaveOldWorldMapCfg so the map lands in the normal slot.
        m_MapLevelType = MapLevelType.NORMAL;
        m_DefaultWorldMapCfg = worldMapCfg;
        SaveOldWorldMapCfg(m_DefaultWorldMapCfg);
        // The stage config is reset to the current normal stage. After ShowViewWithID, the map
        // therefore comes from the requested stage while the config is the current one.
        m_DefaultCopyCfg = CopyDataMgr.Instance.GetCurCopyCfg((int)MapLevelType.NORMAL);
        m_MainCopyView.UpdateView(m_DefaultWorldMapCfg, m_DefaultCopyCfg);
        CheckMapAnimation();

        m_MainCopyView.ShowChapterSelectView(m_NormalWorldMapList, m_DefaultWorldMapCfg);
    }

    // 切换到 普通地图
    public void ChangeToNormal()
    {
        // Unlike the button callback, there is no early return, unlock check or remembered-map
        // lookup. The fields are shown exactly as the history path left them.
        m_MapLevelType = MapLevelType.NORMAL;
        m_MainCopyView.UpdateView(m_DefaultWorldMapCfg, m_DefaultCopyCfg);
        m_MainCopyView.ShowChapterSelectView(m_NormalWorldMapList, m_DefaultWorldMapCfg);
      
        CheckMapAnimation();
    }

    public static void UpdateView()
    {
        // Assumes a view has already been created.
        m_MainCopyLogic.m_MainCopyView.UpdateView(m_MainCopyLogic.m_DefaultWorldMapCfg, m_MainCopyLogic.m_DefaultCopyCfg);
    }
	
	public void DefaultEliteLevelButtonCallback(GameObject go)
	{
		if(m_MapLevelType == MapLevelType.ELITE)
        {
            return ;
        }

        WorldMapCfg worldMapCfg;
        // Fetched before the unlock check: its mapID gives the default elite map when none is
        // remembered, and it becomes the stage config on success.
        CopyCfg eliteCopyCfg = CopyDataMgr.Instance.GetCurCopyCfg((int)MapLevelType.ELITE);
        if(m_OldEliteWorldMapCfg != null)
        {
            worldMapCfg = m_OldEliteWorldMapCfg;
        }
        else
        {
            worldMapCfg = WorldMapCfgHelper.Instance.GetCfg(eliteCopyCfg.mapID);
        }

        // The elite path shows the detailed lock tip, whereas the normal path only logs.
        if(!IsOpenAndTip(worldMapCfg))
        {
            return;
        }

        m_MapLevelType = MapLevelType.ELITE;
        m_DefaultWorldMapCfg = worldMapCfg;
        SaveOldWorldMapCfg(m_DefaultWorldMapCfg);

        m_DefaultCopyCfg = eliteCopyCfg;
        m_MainCopyView.UpdateView(m_DefaultWorldMapCfg, m_DefaultCopyCfg);
        CheckMapAnimation();
        m_MainCopyView.ShowChapterSelectView(m_EliteWorldMapList, m_DefaultWorldMapCfg);
    }   

    // 切换到 精英地图
    public void ChangeToElite()
    {
        m_MapLevelType = MapLevelType.ELITE;
        m_MainCopyView.UpdateView(m_DefaultWorldMapCfg, m_DefaultCopyCfg);
        m_MainCopyView.ShowChapterSelectView(m_EliteWorldMapList, m_DefaultWorldMapCfg);
   
        CheckMapAnimation();
    }

    private void HeroButtonCallback()
    {
        RoleListLogic.Show();
    }
	
	private void DailyButtonCallback()
	{
        // The task view and the entrance event are raised only when the task feature's open check
        // passes.
        if (OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.TASK))
        {
              UIEventSystem.UIEventMgr.Raise(EntranceEvent.Entrance.ToString(), ViewID.Task);
            TaskView.Show();
        }
	}
	
	private void FormationButtonCallback()
	{
        MainViewEmbattleLogic.ShowView();
	}
	
    /// <summary>
    /// Receives the reason code filled in by CopyDataMgr.IsOpenMap.
    /// </summary>
    private delegate void ShowTip(int reasonType);


    private bool IsOpenAndTip(WorldMapCfg worldMapCfg)
    {
        // The tip names the stage before the map's start level, giving the map's level, that
        // stage's chapter and order, and its name. reasonType is not used.
        return IsOpen(worldMapCfg, reasonType =>
            {
                CopyCfg startLevelCfg = CopyCfgHelper.Instance.GetCopyCfg(worldMapCfg.startLevelId);
                CopyCfg preLevelCfg = CopyCfgHelper.Instance.GetCopyCfg(startLevelCfg.previousLevelID);
                int chapter, order;
                CopyCfgHelper.Instance.GetCopyChapterAndOrder(preLevelCfg.levelID, out chapter, out order);

                string tips = string.Format(CommonConst.COPY_STAGE_NO_OPEN2, worldMapCfg.level, chapter, order, preLevelCfg.name);
                UIMsgTips.Show(tips);
            });
    }

    /// <summary>
    /// showTip runs only when the map is locked. A null showTip checks silently.
    /// </summary>
    private bool IsOpen(WorldMapCfg worldMapCfg, ShowTip showTip = null)
    {
        int reasonType = 0;
        if(!CopyDataMgr.Instance.IsOpenMap(worldMapCfg, out reasonType))
        {
            if(showTip != null)
            {
                showTip(reasonType);
            }

            return false;
        }
        return true;
    }

    private void SaveOldWorldMapCfg(WorldMapCfg worldMapCfg)
    {
        // In NONE mode nothing is stored, for example when navigation happens right after
        // InitCopyData and before a mode is chosen.
        if(m_MapLevelType == MapLevelType.NORMAL)
        {
            m_OldNormalWorldMapCfg = worldMapCfg;
        }
        else if(m_MapLevelType == MapLevelType.ELITE)
        {
            m_OldEliteWorldMapCfg = worldMapCfg;
        }
    }

    public void SetEliteOpenState()
    {
        if(!IsShow())
        {
            return;
        }

        // Tests the current elite map, not the displayed one, and passes a null tip so no message
        // appears.
        WorldMapCfg eliteWorldMap = CopyDataMgr.Instance.GetCurMapCfg((int)MapLevelType.ELITE);
        m_MainCopyView.SetEliteOpenState(IsOpen(eliteWorldMap, null));
    }

    private void RefreshCurrentCopyCfg()
    {
        // false only when the screen was opened for a specific stage through InitViewWithId.
        if(!m_RefreshCurrentCopyCfg)
        {
            return;
        }
        m_DefaultCopyCfg = CopyDataMgr.Instance.GetCurCopyCfg(m_DefaultCopyCfg.levelType);
    }

    private void CheckMapAnimation()
    {
        // Requires m_DefaultWorldMapCfg to be set. The animation is keyed by the displayed map's
        // id.
        MapAnimationLogic.GetSingleton().Show(m_DefaultWorldMapCfg.id);
    }

    private void CloseMapAnimation()
    {
        MapAnimationLogic.GetSingleton().Close();
    }
	
    /// <summary>
    /// The world map currently displayed. Navigation, mode switches and the gift parts all read it.
    /// </summary>
    WorldMapCfg m_DefaultWorldMapCfg;
	/// <summary>
	/// The stage config handed to the view with the map. IsFarthestCopyId also reads it.
	/// </summary>
	public CopyCfg m_DefaultCopyCfg;

    /// <summary>
    /// The last map shown in each mode, written by SaveOldWorldMapCfg and cleared by LazyInit.
    /// </summary>
    WorldMapCfg m_OldNormalWorldMapCfg;
    WorldMapCfg m_OldEliteWorldMapCfg;

    /// <summary>
    /// Copied from InitCopyData's parameter and read by RefreshCurrentCopyCfg.
    /// </summary>
    bool m_RefreshCurrentCopyCfg;

    /// <summary>
    /// The result of the last InitViewWithId call.
    /// </summary>
    bool m_ViewInited;

	public MainCopyView m_MainCopyView;
	
    List<WorldMapCfg> m_NormalWorldMapList;
    List<WorldMapCfg> m_EliteWorldMapList;

    /// <summary>
    /// The current mode. The mode callbacks use it to skip redundant switches, and
    /// SaveOldWorldMapCfg uses it to choose a slot.
    /// </summary>
    MapLevelType m_MapLevelType = MapLevelType.NONE;

    public static WorldMapCfg GetCurWorldMapCfg()
    {
        return m_MainCopyLogic.m_DefaultWorldMapCfg;
    }
    public static void ShowAllLevelFinishAnimation()
    {
        // Assumes a view has already been created.
        m_MainCopyLogic.m_MainCopyView.ShowAllLevelFinishAnimation();
    }

    public static float GetAllLevelFinishAnimationTime()
    {
        return m_MainCopyLogic.m_MainCopyView.GetAllLevelFinishAnimationTime();
    }

    public static void UpdateChapterSelectSate()
    {
        // Nothing is redrawn in NONE mode.
        if (m_MainCopyLogic.m_MapLevelType == MapLevelType.NORMAL)
        {
            m_MainCopyLogic.m_MainCopyView.ShowChapterSelectView(m_MainCopyLogic.m_NormalWorldMapList, m_MainCopyLogic.m_DefaultWorldMapCfg);
        }
        else if (m_MainCopyLogic.m_MapLevelType == MapLevelType.ELITE)
        {
            m_MainCopyLogic.m_MainCopyView.ShowChapterSelectView(m_MainCopyLogic.m_EliteWorldMapList, m_MainCopyLogic.m_DefaultWorldMapCfg);
        }
    }

    public static void OpenChapterRewardWhenPlot()
    {
        m_MainCopyLogic.m_MainCopyView.ChapterRewardPlotEffect(true);
        // UI input stays locked for 1.2 seconds while the plot effect plays. The delayed action
        // then opens the reward view, stops the effect and unlocks the UI.
        GameFramework.UIManager.Instance.LockUI();
        System.Action delayCall = () =>
        {
            CopyChapterRewardLogic.Instance.ShowView(false, true);
            m_MainCopyLogic.m_MainCopyView.ChapterRewardPlotEffect(false);
            GameFramework.UIManager.Instance.UnlockUI();
        };
        GameFramework.TimerManager.Instance.CallDelay(1.2f, delayCall, null);
    }

    public static bool IsFarthestCopyId(int copyId)
    {
        // Returns false before any stage config is loaded. Otherwise it is true only when copyId
        // equals the held config's levelID.
        if(m_MainCopyLogic.m_DefaultCopyCfg == null)
        {
            return false;
        }
        return copyId == m_MainCopyLogic.m_DefaultCopyCfg.levelID;
    }
}
