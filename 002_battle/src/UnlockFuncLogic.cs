/*
 * Tracks which configured features are unlocked and which main-view icons may show, holds each
 * state in a static event stream, and drives the unlock hint on the main view. Before the main
 * view shows, Init's handler holds fresh UnlockFuncData and HideIconData and subscribes to
 * player-data changes and copy wins. It fires a stream only when its object reports a change. On
 * logout the handler drops those subscriptions and recreates both streams. ShowUnlockEffect
 * attaches the hint to a main-view object, subscribes to both streams, and schedules a UI task
 * that opens UnlockFuncTip for the top newly unlocked feature not yet announced to this user. Most
 * members first ask CSharpFunctionToLua whether a Lua function replaces them; if so, they forward
 * the call and skip the C# body.
 */
using FP;
using FRP;
using GameFramework;
using static Main;
using System;
using System.Collections.Generic;
using UIEventSystem;
using UnityEngine;

public class UnlockFuncLogic
{
    /// <summary>
    /// Holds the task and subscriptions made by ShowUnlockEffect; both ShowUnlockEffect and
    /// HideUnlockEffect pass it through DoOnceNull before reuse, so a second show does not stack on
    /// the first.
    /// </summary>
    private static Action cancelUnlockListener;
    private static GameObject unlock;
    private static GameObject unlockIconGo;

    /// <summary>
    /// Holds the subscriptions made when the main view is about to show; logout and each later
    /// main-view entry pass it through DoOnceNull.
    /// </summary>
    private static Action cancel;

    /// <summary>
    /// Cached on first use, so every ShowUnlockEffect call hands the same delegate to the task
    /// runner.
    /// </summary>
    private static Action checkLastUnlockTask;

    /// <summary>
    /// Opens the unlock tip only while some feature is still locked, that is, while
    /// lockHighestPriority is not null.
    /// </summary>
    public static void OnUnlockClickMainView()
    {
        if (CSharpFunctionToLua.Check("UnlockFuncLogic", "OnUnlockClickMainView"))
        {
            CSharpFunctionToLua.CallLuaFunction("UnlockFuncLogic", "OnUnlockClickMainView", new object[0]);
            return;
        }
        IUnlockFuncData data = UnlockDataStream.Sample();
        if (data == null)
        {
            return;
        }
        var funcCfg = data.lockHighestPriority;
        if (funcCfg != null)
        {
            OnUnlockClick();
        }
    }

    private static void OnUnlockClick()
    {
        var data = unlockDataStream.Sample() as UnlockFuncData;
        // Cleared so the tip opened from a click gets no target and config pair left from the
        // unlock task.
        data.ShowUnlockEffect = null;
        UnlockFuncTip.Show(UnlockDataStream);
    }

    public static void ShowUnlockEffect(GameObject unlockGo)
    {
        if (CSharpFunctionToLua.Check("UnlockFuncLogic", "ShowUnlockEffect"))
        {
            CSharpFunctionToLua.CallLuaFunction("UnlockFuncLogic", "ShowUnlockEffect", new object[] { unlockGo });
            return;
        }
        // Stored before the data check, so the object and its icon child are kept even when there
        // is no data yet and nothing gets subscribed.
        unlock = unlockGo;
        unlockIconGo = unlock.FindCom("icon");
        IUnlockFuncData data = UnlockDataStream.Sample();
        if (data == null)
        {
            return;
        }
        // Earlier listeners are dropped before new ones are added.
        cancelUnlockListener = cancelUnlockListener.DoOnceNull();
        cancelUnlockListener += MultiTasks.AsynUITask.Run(checkLastUnlockTask ?? (checkLastUnlockTask = delegate
        {
            // Runs as a UI task: CheckLastUnlock picks a feature, and when both a config and its
            // on-screen object are found, the pair is put on the data before the tip reads the
            // stream.
            GameObject maxTarget;
            CONFIG_FuncUnlock.UnlockCfg cfg = CheckLastUnlock(out maxTarget);
            if ((cfg != null) && (maxTarget != null))
            {
                UnlockFuncData unlockData = unlockDataStream.Sample() as UnlockFuncData;
                unlockData.ShowUnlockEffect = FP.Tuple.Create(maxTarget, cfg);
                UnlockFuncTip.Show(UnlockDataStream);
            }
        }));
        cancelUnlockListener += UnlockDataStream.Subscribe(CheckUnlockFunc);
        cancelUnlockListener += HideIconDataStream.Subscribe(CheckHideIcon);
        Reposition();
        // Applies the current state at once instead of waiting for the next fire.
        CheckUnlockFunc(UnlockDataStream.Sample(), false);
    }

    public static void HideUnlockEffect()
    {
        if (CSharpFunctionToLua.Check("UnlockFuncLogic", "HideUnlockEffect"))
        {
            CSharpFunctionToLua.CallLuaFunction("UnlockFuncLogic", "HideUnlockEffect", new object[0]);
            return;
        }
        // Drops the listeners and clears the stored objects; with unlock null, a later
        // CheckUnlockFunc call changes nothing.
        cancelUnlockListener = cancelUnlockListener.DoOnceNull();
        unlockIconGo = unlock = null;
    }
    private static void Reposition()
    {
    }


    /// <summary>
    /// Replaced by CloseAndReCreate on logout; the property below reads the field on each access,
    /// so later callers get the new stream, while earlier subscriptions belong to the old one.
    /// </summary>
    static EventStreamPower<IUnlockFuncData> unlockDataStream = EventStream.Create<IUnlockFuncData>();

    public static IEventStream<IUnlockFuncData> UnlockDataStream
    {
        get
        {
            return unlockDataStream;
        }
    }

    static EventStreamPower<IHideIconData> hideIconDataStream = EventStream.Create<IHideIconData>();

    public static IEventStream<IHideIconData> HideIconDataStream
    {
        get
        {
            return hideIconDataStream;
        }
    }

    /// <summary>
    /// Ignores the close notice and null data. Each target for an entry still off is hidden and
    /// each target for an entry turned on is shown, so one call sets every entry in the map.
    /// </summary>
    private static void CheckHideIcon(IHideIconData data, bool isClose)
    {
        if (isClose)
        {
            return;
        }
        if (data == null)
        {
            return;
        }
        var guideSupporter = GuideSupporter.Instance;
        foreach (var path in data.hideIconPathList)
        {

            bool forked;
            GameObject forkTarget;
            var target = guideSupporter.FindTarget(path, out forked, out forkTarget);
            target.FastVisible(false);
        }

        foreach (var path in data.showIconPathList)
        {
            bool forked;
            GameObject forkTarget;
            var target = guideSupporter.FindTarget(path, out forked, out forkTarget, false);
            target.FastVisible(true);
        }
        Reposition();
    }


    /// <summary>
    /// The unlock entry stays visible only while some feature is still locked, and its icon loads
    /// from the highest-priority locked feature; with no stored object nothing changes.
    /// </summary>
    private static void CheckUnlockFunc(IUnlockFuncData data, bool isClose)
    {
        if (isClose)
        {
            return;
        }
        if (data == null)
        {
            return;
        }
        if (unlock != null)
        {
            var cfg = data.lockHighestPriority;
            unlock.FastVisible(cfg != null);
            if (cfg != null)
            {
                var texture = unlockIconGo.GetComponent<UITexture>();
                texture.LoadTexture(cfg.iconPath, null, false);
            }
        }
    }

    /// <summary>
    /// Chooses one newly unlocked feature to announce and returns it, with its on-screen object in
    /// maxTarget; it returns null and a null target when none qualifies.
    /// </summary>
    private static CONFIG_FuncUnlock.UnlockCfg CheckLastUnlock(out GameObject maxTarget)
    {
        var guideSupporter = GuideSupporter.Instance;
        var tagPlayerData = NSGameData.GameData.MainRole;
        var src = unlockDataStream.Sample().unlockList;
        CONFIG_FuncUnlock.UnlockCfg result = null;
        var maxPrio = int.MinValue;
        maxTarget = null;
        var resultKey = string.Empty;
        foreach (var config in src)
        {
            if (config == null)
            {
                continue;
            }
            var key = string.Format("UnlockFunc_{0}_{1}", tagPlayerData.UserId, config.target);
            // The key is per user and per target, and PlayerPrefs.GetInt returns 0 for a missing
            // key, so an entry is skipped only after it has been announced.
            if (PlayerPrefs.GetInt(key) != 0)
            {
                continue;
            }
            bool forked;
            GameObject forkTarget;
            var target = guideSupporter.FindTarget(config.target, out forked, out forkTarget, false);

            // A missing or inactive target is logged and skipped, which leaves the feature for a
            // later call.
            if (target == null || !target.IsTruelyActive())
            {
                GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "config error: target {0} not found or hide by UnlockCfg.csv", config.target);
                continue;
            }
            // Only a strictly higher priority replaces the pick, so an equal priority keeps the
            // earlier config.
            if (maxPrio < config.priority)
            {
                result = config;
                maxPrio = config.priority;
                maxTarget = target;
                resultKey = key;
            }
        }
        if (result != null)
        {
            // Only the winner is marked, so the rest stay eligible: with priorities 5 and 8 both
            // unmarked and visible, this call returns 8 and the next returns 5.
            PlayerPrefs.SetInt(resultKey, 1);
        }
        return result;
    }
    #region UnlockData
    /// <summary>
    /// Unlock state for one main-view session: one flag per UnlockCfg id, raised by player level,
    /// VIP level and checkpoints.
    /// </summary>
    class UnlockFuncData : IUnlockFuncData
    {

        /// <summary>
        /// Starts with every configured id present and set to false.
        /// </summary>
        public UnlockFuncData()
        {
            if (CSharpFunctionToLua.Check("UnlockFuncLogic", "UnlockFuncData"))
            {
                CSharpFunctionToLua.CallLuaFunction("UnlockFuncLogic", "UnlockFuncData", new object[0]);
                return;
            }
            unlockMap = new Dictionary<int, bool>();
            var keys = CONFIG_FuncUnlock.UnlockCfg.Keys();
            foreach (var id in keys)
            {
                unlockMap.Add(id, false);
            }
        }
        public Dictionary<int, bool> unlockMap;
        /// <summary>
        /// Highest level and VIP level seen so far; update only raises them.
        /// </summary>
        private int level;
        private int vipLevel;

        #region IUnlockFuncData
        public FP.Tuple<GameObject, CONFIG_FuncUnlock.UnlockCfg> ShowUnlockEffect
        {
            get;
            set;
        }
        /// <summary>
        /// Counts the ids currently flagged true.
        /// </summary>
        public int unlockListCount
        {
            get
            {
                if (CSharpFunctionToLua.Check("UnlockFuncLogic", "unlockListCount"))
                {
                    var ret = CSharpFunctionToLua.CallLuaFunction("UnlockFuncLogic", "unlockListCount", new object[0]);
                    return (int)CSharpFunctionToLua.ConvertReturnValue(ret, "int");
                }
                var count = 0;
                foreach (var entry in unlockMap)
                {
                    if (entry.Value)
                    {
                        count++;
                    }
                }
                return count;
            }
        }
        /// <summary>
        /// Lazy: the map is read while the result is enumerated, not when the property is read.
        /// </summary>
        public IEnumerable<CONFIG_FuncUnlock.UnlockCfg> unlockList
        {
            get
            {
                foreach (var entry in unlockMap)
                {
                    if (entry.Value)
                    {
                        yield return CONFIG_FuncUnlock.UnlockCfg.GetByKey(entry.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Highest priority among still-locked ids, or null once all are unlocked; an equal
        /// priority does not replace the earlier pick.
        /// </summary>
        public CONFIG_FuncUnlock.UnlockCfg lockHighestPriority
        {
            get
            {
                if (CSharpFunctionToLua.Check("UnlockFuncLogic", "lockHighestPriority"))
                {
                    var ret = CSharpFunctionToLua.CallLuaFunction("UnlockFuncLogic", "lockHighestPriority", new object[0]);
                    return (CONFIG_FuncUnlock.UnlockCfg)CSharpFunctionToLua.ConvertReturnValue(ret, "UnlockCfg");
                }
                var maxPrio = int.MinValue;
                CONFIG_FuncUnlock.UnlockCfg result = null;
                foreach (var entry in unlockMap)
                {
                    if (entry.Value == false)
                    {
                        var cfg = CONFIG_FuncUnlock.UnlockCfg.GetByKey(entry.Key);
                        if (cfg.priority > maxPrio)
                        {
                            result = cfg;
                            maxPrio = cfg.priority;
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Returns the unlocked feature with the top priority, or null while nothing is unlocked.
        /// </summary>
        public CONFIG_FuncUnlock.UnlockCfg HighestUnlock
        {
            get
            {
                var maxPrio = int.MinValue;
                CONFIG_FuncUnlock.UnlockCfg result = null;
                foreach (var entry in unlockMap)
                {
                    if (entry.Value)
                    {
                        var cfg = CONFIG_FuncUnlock.UnlockCfg.GetByKey(entry.Key);
                        if (cfg.priority > maxPrio)
                        {
                            result = cfg;
                            maxPrio = cfg.priority;
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Rechecks with the stored levels only; used after a copy win, when a checkpoint may have
        /// just been passed.
        /// </summary>
        public bool update()
        {
            if (CSharpFunctionToLua.Check("UnlockFuncLogic", "update"))
            {
                var ret = CSharpFunctionToLua.CallLuaFunction("UnlockFuncLogic", "update", new object[0]);
                return (bool)CSharpFunctionToLua.ConvertReturnValue(ret, "bool");
            }
            return update(null);
        }
        public bool update(tagPlayerData data)
        {
            if (CSharpFunctionToLua.Check("UnlockFuncLogic", "update"))
            {
                var ret = CSharpFunctionToLua.CallLuaFunction("UnlockFuncLogic", "update", new object[] { data });
                return (bool)CSharpFunctionToLua.ConvertReturnValue(ret, "bool");
            }
            // Null data leaves the levels unchanged, and lower values never reduce them.
            if (data != null)
            {
                if (level < data.Level)
                    level = data.Level;

                if (vipLevel < data.Vip)
                    vipLevel = data.Vip;
            }

            bool updated = false;
            var cfgs = CONFIG_FuncUnlock.UnlockCfg.Values();
            foreach (var cfg in cfgs)
            {
                // Level and VIP level must both be strictly above the config's values, so
                // cfg.level 10 unlocks at level 11, not at 10. Flags are only ever set to true
                // here, and updateMap runs only when the earlier checks pass.
                if (cfg.level < level && cfg.vipLevel < vipLevel && isPassCheckPoint(cfg.checkpoint)
                    && updateMap(cfg, true))
                {
                    updated = true;
                }
            }
            return updated;
        }

        public bool isPassCheckPoint(string checkpoint)
        {
            if (CSharpFunctionToLua.Check("UnlockFuncLogic", "isPassCheckPoint"))
            {
                var ret = CSharpFunctionToLua.CallLuaFunction("UnlockFuncLogic", "isPassCheckPoint", new object[] { checkpoint });
                return (bool)CSharpFunctionToLua.ConvertReturnValue(ret, "bool");
            }
            // A null or empty checkpoint counts as passed.
            if (String.IsNullOrEmpty(checkpoint))
                return true;
            return AllPlayData.instance.isCheckpointComplete(checkpoint);
        }

        #endregion

        /// <summary>
        /// Returns true only when the id was absent or its flag differs from value. For example, a
        /// stored false with value true is replaced and returns true, while a stored true returns
        /// false.
        /// </summary>
        private bool updateMap(CONFIG_FuncUnlock.UnlockCfg cfg, bool value)
        {
            if (CSharpFunctionToLua.Check("UnlockFuncLogic", "updateMap"))
            {
                var ret = CSharpFunctionToLua.CallLuaFunction("UnlockFuncLogic", "updateMap", new object[] { cfg, value });
                return (bool)CSharpFunctionToLua.ConvertReturnValue(ret, "bool");
            }
            bool blnValue;
            if (unlockMap.TryGetValue(cfg.id, out blnValue))
            {
                // XOR is true exactly when the stored flag and value differ.
                if (blnValue ^ value)
                {
                    unlockMap.Remove(cfg.id);
                    unlockMap.Add(cfg.id, value);
                    return true;
                }
            }
            else
            {
                unlockMap.Add(cfg.id, value);
                return true;
            }
            return false;
        }
    }
    #endregion

    #region HideIconData
    /// <summary>
    /// Visibility flags for ShowEntryCfg icons, one per id, turned on by player level.
    /// </summary>
    class HideIconData : IHideIconData
    {
        /// <summary>
        /// Every configured entry starts hidden.
        /// </summary>
        public HideIconData()
        {
            showMap = new Dictionary<int, bool>();
            var keys = CONFIG_FuncUnlock.ShowEntryCfg.Keys();
            foreach (var id in keys)
            {
                showMap.Add(id, false);
            }
        }

        public Dictionary<int, bool> showMap;
        private int level;

        /// <summary>
        /// Returns false without scanning for null data or for a level no higher than the last one.
        /// Otherwise each entry whose cfg.level is strictly below the new level is set to true and
        /// never back, so cfg.level 5 stays hidden at level 5, shows at 6 and returns true.
        /// </summary>
        public bool update(tagPlayerData data)
        {
            if (data == null)
            {
                return false;
            }
            if (data.Level <= level)
            {
                return false;
            }
            level = data.Level;

            bool updated = false;
            var cfgs = CONFIG_FuncUnlock.ShowEntryCfg.Values();
            foreach (var cfg in cfgs)
            {
                if (level > cfg.level)
                {
                    bool blnValue;
                    if (showMap.TryGetValue(cfg.id, out blnValue))
                    {
                        if (!blnValue)
                        {
                            showMap.Remove(cfg.id);
                            showMap.Add(cfg.id, true);
                            updated = true;
                        }
                    }
                    else
                    {
                        showMap.Add(cfg.id, true);
                        updated = true;
                    }
                }
            }
            return updated;
        }

        /// <summary>
        /// Targets of the entries turned on; the hide list below yields the rest, so each entry in
        /// showMap appears in exactly one of the two.
        /// </summary>
        public IEnumerable<string> showIconPathList
        {
            get
            {
                foreach (var entry in showMap)
                {
                    if (entry.Value)
                    {
                        yield return CONFIG_FuncUnlock.ShowEntryCfg.GetByKey(entry.Key).target;
                    }
                }
            }
        }

        public IEnumerable<string> hideIconPathList
        {
            get
            {
                foreach (var entry in showMap)
                {
                    if (!entry.Value)
                    {
                        yield return CONFIG_FuncUnlock.ShowEntryCfg.GetByKey(entry.Key).target;
                    }
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// These handlers are created once and reused by later Init calls.
    /// </summary>
    private static Action<string, object> onLogoutHandler;

    private static Action<string, object> onBeforeShowMainViewHandler;

    private static Action<tagPlayerData, bool> onPlayerDataChanged;

    private static Action<object, bool> onCopyWin;

    public static void Init()
    {
        var logout = Main.GameMainEvent.OnLogout.ToString();

        // On logout the session's subscriptions are dropped and both streams are closed and
        // recreated, so the next main-view entry holds fresh data in new streams.
        UIEventMgr.Register(logout, onLogoutHandler ?? (onLogoutHandler = delegate(string arg1, object msg)
            {
                if (arg1.Equals(Main.GameMainEvent.OnLogout.ToString()))
                {
                    cancel = cancel.DoOnceNull();
                    unlockDataStream = unlockDataStream.CloseAndReCreate();
                    hideIconDataStream = hideIconDataStream.CloseAndReCreate();
                }
            })
        );
        var enterMainScene = MainScene.MainSceneEvent.BeforeShowMainView.ToString();

        UIEventMgr.Register(enterMainScene, onBeforeShowMainViewHandler ?? (onBeforeShowMainViewHandler = delegate(string arg1, object msg)
            {
                if (arg1.Equals(MainScene.MainSceneEvent.BeforeShowMainView.ToString()))
                {
                    // Fresh state objects for each main-view entry: every feature locked, every
                    // entry hidden, and stored levels at zero.
                    unlockDataStream.Hold(new UnlockFuncData());
                    hideIconDataStream.Hold(new HideIconData());
                    // Earlier subscriptions are dropped before new ones are added, so repeated
                    // entries do not stack.
                    cancel = cancel.DoOnceNull();

                    var tagPlayerDataStream = NSGameData.GameData.MainRole.tagPlayerDataStream;
                    // With no player stream the data stays held, but nothing will update it.
                    if (tagPlayerDataStream == null)
                    {
                        GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "tagPlayerDataStream 初始化有 bug");
                        return;
                    }
                    cancel += tagPlayerDataStream.SubscribeAndFire(onPlayerDataChanged ?? (onPlayerDataChanged = delegate(tagPlayerData playerData, bool isClose)
                        {
                            if (isClose)
                            {
                                return;
                            }
                            // Icon data is updated before unlock data, and each stream fires only
                            // when its own update reports a change.
                            var hideData = hideIconDataStream.Sample() as HideIconData;
                            if (hideData != null)
                            {
                                if (hideData.update(playerData))
                                {
                                    hideIconDataStream.Fire();
                                }
                            }

                            var unlockData = unlockDataStream.Sample() as UnlockFuncData;
                            if (unlockData != null)
                            {
                                if (unlockData.update(playerData))
                                {
                                    unlockDataStream.Fire();
                                }
                            }
                        }));

                    cancel += CopyDataMgr.Instance.WinNotification.Subscribe(onCopyWin ?? (onCopyWin = delegate(object copyId, bool arg2)
                        {
                            var unlockData = unlockDataStream.Sample() as UnlockFuncData;
                            if (unlockData != null)
                            {
                                // No player data here: the stored levels are reused, so only
                                // checkpoint progress can add unlocks.
                                if (unlockData.update())
                                {
                                    unlockDataStream.Fire();
                                }
                            }
                        }));
                }
            }));
    }
}
