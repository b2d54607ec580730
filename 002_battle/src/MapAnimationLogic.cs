/*
 * Decides, per map, whether a chapter-open or chapter-finish animation still has to be played,
 * plays one of them through MapAnimationView, and reports the played state to the server. Show
 * rebuilds a private queue of pending MapAnimation entries by comparing CopyDataMgr progress with
 * the MapAnimationState kept in user game data, then picks the first entry for the map. After the
 * view has played that entry, it is removed and its map id and animation type are written into the
 * normal or elite slot of that state. The whole state is then sent in a Map_Animation request. The
 * single instance is created lazily and dropped on logout.
 */
using System.Collections.Generic;
using UIEventSystem;
using static Main;
using CopyService;
using NSGameData;
using GameFramework;

public class MapAnimationLogic
{
    /// <summary>
    /// The constructor subscribes to logout so that the queue is cleared and the static instance
    /// released; the next GetSingleton then builds a fresh instance.
    /// </summary>
    private MapAnimationLogic() 
    {
        // When CSharpFunctionToLua reports a Lua version of this method, the call and its
        // arguments go to Lua and the C# body is skipped; every public entry point here follows
        // the same pattern.
        if (CSharpFunctionToLua.Check("MapAnimationLogic", "MapAnimationLogic"))
        {
            CSharpFunctionToLua.CallLuaFunction("MapAnimationLogic", "MapAnimationLogic", new object[0]);
            return;
        }
        UIEventMgr.Register(GameMainEvent.OnLogout.ToString(), (string typ, object arg) =>
        {
            m_MapAnimationList.Clear();
            ReleaseSingleton();
        });
    }

    /// <summary>
    /// Chapter-one maps never get an open animation queued; see AddAnimationWhenCheck.
    /// </summary>
    const int firstNormalMapId = 1001;
    const int firstEliteMapId = 1002;
    private static MapAnimationLogic m_MapAnimationLogic;

    public static MapAnimationLogic GetSingleton()
    {
        if (m_MapAnimationLogic == null)
        {
            m_MapAnimationLogic = new MapAnimationLogic();
        }
        return m_MapAnimationLogic;
    }

    public static void ReleaseSingleton()
    {
        if (CSharpFunctionToLua.Check("MapAnimationLogic", "ReleaseSingleton"))
        {
            CSharpFunctionToLua.CallLuaFunction("MapAnimationLogic", "ReleaseSingleton", new object[0]);
            return;
        }
        m_MapAnimationLogic = null;
    }

    private MapAnimationView m_MapAnimationView;

    int m_NormalMapId;
    int m_EliteMapId;

    /// <summary>
    /// Map passed to the latest Show; both chapter methods read its WorldMapCfg for the description
    /// text.
    /// </summary>
    private int curMapId;

    /// <summary>
    /// Entry being played, shared with the delayed timer callbacks of ShowChapterFinishAnimation;
    /// those callbacks read the field when they fire, so a new Show before then changes what they
    /// remove and record.
    /// </summary>
    private MapAnimation animation;
    private List<MapAnimation> m_MapAnimationList = new List<MapAnimation>();

    private bool m_InitMapData = false;
    private MapAnimationState mapAnimState;

    public void Show(int mapId)
    {
        if (CSharpFunctionToLua.Check("MapAnimationLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("MapAnimationLogic", "Show", new object[] { mapId });
            return;
        }
        curMapId = mapId;
        // SynAnimation clears and refills the queue, so afterwards only entries for this mapId
        // exist.
        SynAnimation(mapId);
        animation = GetMapAnimation(mapId);
        // Entries of type 0 are dropped until an open (1) or finish (2) entry is in front; when
        // both were queued the finish entry comes first, so this call plays only the finish
        // animation.
        while (animation != null)
        {
            if (animation.animationType == 0)
            {
                RemoveMapAnimation(animation);
                animation = GetMapAnimation(mapId);
            }
            else
            {
                break;
            }
        }
        // Nothing pending: no view is opened.
        if (animation == null)
        {
            return;
        }

        m_MapAnimationView = MapAnimationView.Show(() =>
        {
        });
        // Type 1 plays the open animation; any other remaining type plays the finish one.
        if (animation.animationType == 1)
        {
            ShowChapterStartAnimation();
        }
        else
        {
            ShowChapterFinishAnimation();
        }
    }

    /// <summary>
    /// Locks input for the finish-animation duration plus 0.8 s. At the end of the duration the
    /// view shows the end animation and the entry is recorded; 0.8 s later the view hides and the
    /// chapter reward view opens, which matches the unlock time. Example: a duration of 2 s updates
    /// the view at 2 s and hides it and unlocks input at 2.8 s.
    /// </summary>
    private void ShowChapterFinishAnimation()
    {
        WorldMapCfg mapCfg = WorldMapCfgHelper.Instance.GetCfg(curMapId);

        UIManager.Instance.LockUI();
        TimerManager.Instance.CallDelay(MainCopyLogic.GetAllLevelFinishAnimationTime() + 0.8f, () => {
            UIManager.Instance.UnlockUI();
        });

        MainCopyLogic.ShowAllLevelFinishAnimation();

        // update view
        TimerManager.Instance.CallDelay(MainCopyLogic.GetAllLevelFinishAnimationTime(), () =>
        {
            m_MapAnimationView.UpdateView(false, mapCfg.description);
            RemoveMapAnimation(animation);
            UpdateMapAnimState(animation);
            TimerManager.Instance.CallDelay(0.8f, ()=>{
                m_MapAnimationView.HideAllAnimation();
                CopyChapterRewardLogic.Instance.ShowView(true, false);
            });
        });

    }

    /// <summary>
    /// Shows the open animation with the map description at once and records it immediately; the
    /// view closes itself after one second.
    /// </summary>
    private void ShowChapterStartAnimation()
    {
        WorldMapCfg mapCfg = WorldMapCfgHelper.Instance.GetCfg(curMapId);

        m_MapAnimationView.UpdateView(true, mapCfg.description);
        RemoveMapAnimation(animation);
        UpdateMapAnimState(animation);
    }

    public void Close()
    {
        if (CSharpFunctionToLua.Check("MapAnimationLogic", "Close"))
        {
            CSharpFunctionToLua.CallLuaFunction("MapAnimationLogic", "Close", new object[0]);
            return;
        }
        GameFramework.UIManager.Instance.CloseView(ViewID.MapAnimationView);
    }

    /// <summary>
    /// Returns the first entry with the given map id, or null for an empty list or no match.
    /// </summary>
    private MapAnimation GetMapAnimation(int mapId)
    {
        if (m_MapAnimationList.Count <= 0)
        {
            return null;
        }

        for (int i = 0; i < m_MapAnimationList.Count; ++i)
        {
            if (m_MapAnimationList[i].mapId == mapId)
            {
                return m_MapAnimationList[i];
            }
        }

        return null;
    }

    private void RemoveMapAnimation(MapAnimation animation)
    {
        //防止动画重复
        if (m_MapAnimationList.Contains(animation))
        {
            m_MapAnimationList.Remove(animation);
        }
    }

    /// <summary>
    /// Writes into the normal or elite slot chosen by the map's level type; other level types leave
    /// the state untouched, but the request is still sent. A slot holds one map id and one type, so
    /// recording (1003, 2) makes both animations of 1003, and every lower map of that slot, count
    /// as shown.
    /// </summary>
    private void UpdateMapAnimState(MapAnimation animation)
    {
        MapAnimationState animState = GameData.GetUserGameDataByDataHolder().MapAnimationState;
        WorldMapCfg mapCfg = WorldMapCfgHelper.Instance.GetCfg(animation.mapId);
        if (mapCfg.levelType == CopyType.COPY_TYPE_NORMAL)
        {
            animState.normalMapId = animation.mapId;
            animState.normalAnimState = animation.animationType;
        }
        else if (mapCfg.levelType == CopyType.COPY_TYPE_ELITE)
        {
            animState.eliteMapId = animation.mapId;
            animState.eliteAnimState = animation.animationType;
        }
        //request to show animation logic
        RequestShowAnimation();
    }

    //check面板的时候需要增加动画 
    public void AddAnimationWhenCheck(int mapId)
    {
        if (CSharpFunctionToLua.Check("MapAnimationLogic", "AddAnimationWhenCheck"))
        {
            CSharpFunctionToLua.CallLuaFunction("MapAnimationLogic", "AddAnimationWhenCheck", new object[] { mapId });
            return;
        }
        // Clearing first means the queue only holds entries for this map: at most one finish entry
        // followed by one open entry. Example: with the normal slot at (1001, 1), and map 1003
        // both finished and open, the queue becomes [(1003, 2), (1003, 1)].
        m_MapAnimationList.Clear();
        bool isFinish = CopyDataMgr.Instance.IsFinishMap(mapId);
        bool hasFinishShowAnim = AnimationShowed(mapId, 2);
        bool isOpen = CopyDataMgr.Instance.IsOpenMap(mapId);
        bool hasOpenShowAnim = AnimationShowed(mapId, 1);
        if (isFinish && !hasFinishShowAnim)
        {
            m_MapAnimationList.Add(new MapAnimation(mapId, 2));
        }
        if (isOpen && !hasOpenShowAnim && mapId != firstNormalMapId && mapId != firstEliteMapId)
        {
            //第一章普通章节 和 第一章精英章节，通关不显示开启动画
            m_MapAnimationList.Add(new MapAnimation(mapId, 1));
        }
    }

    /// <summary>
    /// Reports whether an animation was already played. A map below the slot's id counts as played,
    /// a map above it as not, and the same map as played when the type is at most the stored one.
    /// Example: with slot (1005, 1), map 1003 gives true, 1007 gives false, 1005 type 1 gives true
    /// and 1005 type 2 gives false. A missing state returns false; an unknown level type logs an
    /// error and returns true, so nothing is queued.
    /// </summary>
    private bool AnimationShowed(int mapID, int animationType)
    {
        MapAnimationState animState = GameData.GetUserGameDataByDataHolder().MapAnimationState;
        if (animState == null)
        {
            return false;
        }
        WorldMapCfg mapCfg = WorldMapCfgHelper.Instance.GetCfg(mapID);
        int mapId = 0;
        int animSt = 0;
        if (mapCfg.levelType == CopyType.COPY_TYPE_NORMAL)
        {
            mapId = animState.normalMapId;
            animSt = animState.normalAnimState;
        }
        else if (mapCfg.levelType == CopyType.COPY_TYPE_ELITE)
        {
            mapId = animState.eliteMapId;
            animSt = animState.eliteAnimState;
        }
        else
        {
            GameDebug.LogError(string.Format("未定义类型,mapId:{0}, animState:{1}", mapID, animationType));
            return true;
        }

        if (mapID < mapId)
        {
            return true;
        }
        else if (mapID > mapId)
        {
            return false;
        }

        return animationType <= animSt;
    }

    private void SynAnimation(int mapId)
    {
        AddAnimationWhenCheck(mapId);
    }

    //map动画已经显示通知服务器记录
    private void RequestShowAnimation()
    {
        // Copies the four fields from the user-data state into the CopyService message type of the
        // same name; the response is not handled.
        MsgCopyRequest req = new MsgCopyRequest();
        req.requestType = ERequestType.Map_Animation;
        MapAnimationState animState = GameData.GetUserGameDataByDataHolder().MapAnimationState;
        CopyService.MapAnimationState newState = new CopyService.MapAnimationState();
        newState.normalMapId = animState.normalMapId;
        newState.normalAnimState = animState.normalAnimState;
        newState.eliteMapId = animState.eliteMapId;
        newState.eliteAnimState = animState.eliteAnimState;
        req.mapAnima = newState;

        RequestSender.SendMessage<MsgCopyRequest, MsgCopyResponse>(MsgDef.Command.CMD_EFFECT_COPY, req, (cmdId, seqId, resp) =>
        {

        });
    }
}
