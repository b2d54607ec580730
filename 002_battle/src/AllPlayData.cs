/*
 * A single shared instance exposes game state to the guidance expression system. It holds a stream
 * that fires at the end of a frame when a Msg_Rec UI event arrives or Update is called, a stream
 * of hidden objects, a simulated click on the guide target, and queries over hero, item, copy,
 * plot, task and arena data. Most string-taking queries parse ids with int.TryParse and return a
 * default such as false or 0 when parsing or a lookup fails. A cached target lookup lets guidance
 * skip repeated searches. Server guidance progress is kept in a static record until logout, and
 * SneakInData attaches changed progress to outgoing requests.
 */
using System;
using System.Collections.Generic;
using GuidanceService;
using GuidanceImpl;
using CONFIG_role;
using FRP;
using UnityEngine;
using Object = UnityEngine.Object;
using System.Text;


/// <summary>
/// 各种游戏数据更新事件，给表达式系统客户端使用
/// </summary>
public sealed class AllPlayData
{
    /// <summary>
    /// Created by the static field initializer, so the private constructor and its two event
    /// registrations run no later than the first access to instance.
    /// </summary>
    public static readonly AllPlayData instance = new AllPlayData();

    private AllPlayData()
    {
        // Built once, so every Update call hands ScheduleOnceEndFrame the same delegate instance;
        // when it runs it fires _dataPumb with this object, so subscribers re-evaluate against
        // current data.
        fireUpdates = () => _dataPumb.FireNonNull(this);

        // Register returns a cancel action that is appended to CancelEvent; each Msg_Rec event
        // schedules a data update, and the handler checks the event type again before acting.
        CancelEvent += UIEventSystem.UIEventMgr.Register(Main.GameMainEvent.Msg_Rec.ToString(), (string typ, object arg) =>
        {
            if (typ.Equals(Main.GameMainEvent.Msg_Rec.ToString()))
            {
                Update();
            }
        });

        // On logout the static guidance record and the guidance config state are cleared, so saved
        // progress is absent until SaveGuidanceProgress runs again.
        CancelEvent += UIEventSystem.UIEventMgr.Register(Main.GameMainEvent.OnLogout.ToString(), (string typ, object arg) =>
        {
            if (typ.Equals(Main.GameMainEvent.OnLogout.ToString()))
            {
                ClearWhenLogOut();
            }
        });
    }

    #region implement FRP update event stream
    /// <summary>
    /// 数据更新点，表达式解析程序订阅此事件
    /// </summary>
    private EventStream<AllPlayData> _dataPumb = EventStream<AllPlayData>.Create();
    public IEventStream<AllPlayData> dataPumb
    {
        get { return _dataPumb; }
    }

    /// <summary>
    /// Multicast list of the cancel actions returned by the two Register calls in the constructor;
    /// invoking it would remove both handlers.
    /// </summary>
    private System.Action CancelEvent;
    #endregion

    #region implement hide object event
    /// <summary>
    /// Objects passed to HidingObject are pushed here to every subscriber of HideStream.
    /// </summary>
    private EventStream<GameObject> _hideStream = EventStream<GameObject>.Create();
    public IEventStream<GameObject> HideStream
    {
        get { return _hideStream; }
    }
    public void HidingObject(GameObject hideObj)
    {
        _hideStream.FireNonNull(hideObj);
    }
    #endregion

    #region implement guide target
    /// <summary>
    /// Set from outside; HitTarget uses it as the object to click and logs an error instead when it
    /// is null.
    /// </summary>
    public GameObject GuideTarget { get; set; }

    //模拟点击
    public void HitTarget() {
        if (GuideTarget == null)
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "guide target not found, can not simulate hit target");
            return;
        }

        GameDebug.LogWithFormat(GameDebug.Color.red, "HitTarget ({0})", GuideTarget.name);

        if (GuideTarget != null)
        {
            // CallOnClick is tried first; only when it returns false is OnClick sent through
            // SendMessage, and DontRequireReceiver stops Unity from reporting an error when no
            // component handles it.
            if(!GuideTarget.CallOnClick())
                GuideTarget.SendMessage("OnClick", GuideTarget, SendMessageOptions.DontRequireReceiver);
        }
    }
    #endregion

    private System.Action fireUpdates;
    /// <summary>
    /// 模拟数据变化和时间变化
    /// </summary>
    public void Update()
    {
        // Defers the fire to the end of the frame instead of firing inside the caller; the
        // argument 9 is passed through as given.
        MultiTasks.AsynUITask.ScheduleOnceEndFrame(fireUpdates, 9);
    }

    public void UpdateNextFrame()
    {
        // Rather than scheduling directly, the scheduling call itself is handed to AsynUITask.Run,
        // so the end-of-frame fire is queued only when that task runs.
        System.Action _fun = () => 
        {
            MultiTasks.AsynUITask.ScheduleOnceEndFrame(fireUpdates, 9);
        };

        MultiTasks.AsynUITask.Run(_fun);
    }


    #region implement guidance condition query methods
    public int GetRoleQuality(int roleId)
    {
        // Returns -1 when the player owns no hero with this model id or the hero's quality id has
        // no config, so callers can tell missing data from a real quality.
        var role = NSGameData.GameData.Instance.GetHeroByModelID(roleId);
        if (role == null)
        {
            return -1;
        }

        var roleQuality = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetCfg(role.QualityId);
        if (roleQuality == null)
        {
            return -1;
        }

        return roleQuality.quality;
    }

    public bool IsBossDie()
    {
        // Outside boss mode, or when no boss character exists, the boss counts as dead; otherwise
        // it is dead when its hp count is zero or below.
        if (battle.BattleInfo.Instance.IsBossMode)
        {
            battle.Character boss = battle.PlayerMgr.Instance.GetBoss();
            if (boss == null)
                return true;

            int curHp = boss.GetHpCount();
            return curHp <= 0;
        }
        return true;
    }

    public bool isTargetInsideScreen(string targetName)
    {
        //本函数仅仅用于表达式系统，guidancesupport 有缓存机制
        bool is2D;
        //不管是否为孤立对象，一律取第一个找到的元素
        GameObject root;
        GameObject target = GuideSupporter.Instance.FindTarget(targetName, out is2D, out root);
        return target != null && target.transform.isInsideScreen();
    }

    /// <summary>
    /// 表达式调用该函数查询一个任务是否完成
    /// </summary>
    /// <param name="taskID"></param>
    /// <returns></returns>
    public bool isTaskComplete(string taskID)
    {
        return TaskMgr.instance.isTaskComplete(taskID);
    }
    
    public bool isPlotComplete(string plotID)
    {
        return PlotPlayMgr.instance.IsPlotComplete(plotID);
    }

    public bool isPlotTrigger(string plotID, string indexStr)
    {
        int index;
        // A non-numeric index yields false without querying PlotPlayMgr.
        if (int.TryParse(indexStr, out index))
        {
            return PlotPlayMgr.instance.IsPlotTriggers(plotID, index);
        }

        return false;
    }

    public bool isCheckpointComplete(string checkpointID)
    {
        int ckptID;
        if (int.TryParse(checkpointID, out ckptID))
        {
            // A checkpoint counts as complete only when a record exists and at least one star was
            // earned; a record with passStar 0 is not complete.
            var rec = CopyDataMgr.Instance.GetCopyLevelRecordByLevelID(ckptID);
            return rec != null && rec.passStar > 0;              
        }
        
        return false;
    }

    public int getCheckpointStarNum(string checkpointID)
    {
        int ckptID;
        if (int.TryParse(checkpointID, out ckptID))
        {
            var rec = CopyDataMgr.Instance.GetCopyLevelRecordByLevelID(ckptID);
            if (rec != null)
            {
                return rec.passStar;
            }
        }

        return 0;
    }

    /// <summary>
    /// Both strings must parse; the difficulty selects which current copy config is compared, and
    /// true means that config's levelID equals the checkpoint id.
    /// </summary>
    public bool isCurrentCheckpoint(string checkpointID,string DifficultLevel)
    {
        int ckptID;
        int dfcltLevel;
        if (int.TryParse(checkpointID, out ckptID)&&
            int.TryParse(DifficultLevel,out dfcltLevel))
        {
            var copyCfg = CopyDataMgr.Instance.GetCurCopyCfg(dfcltLevel);
            return copyCfg != null && copyCfg.levelID == ckptID;
        }

        return false;
    }

    public int getHeroLevel(string modelIDStr)
    {
        int curHeroID;
        if (!int.TryParse(modelIDStr, out curHeroID))
        {
            return 0;
        }

        var heroData = NSGameData.GameData.Instance.GetHeroByModelID(curHeroID);
        if (heroData == null)
        {
            return 0;
        }

        return heroData.Level ;
    }

    public bool isInBattle(string modelName,string battleType)
    {
        string nm = modelName;

        // The text after the first "Hero_" is used as the model id, e.g. "UI/Hero_1001" gives
        // "1001"; names without "Hero_" return false.
        int index = nm.IndexOf ("Hero_");
        if (index == -1) 
        {
            return false;
        }
        nm = nm.Substring(index + "Hero_".Length);

        tagPlayerData player = NSGameData.GameData.MainRole;

        // Reads the "copy" main-battle lineup of the main role; a role matches when its model id
        // as a string equals the extracted text and its Position is above 0.
        List<tagRoleData> list =  EmbattleFormationLogic.Revert(BattleCommon.eBattlePositionType.PLAY_BATTLE_MAIN, "copy", NSGameData.GameData.MainRole.UUID);

        var result = list.Find(role => { 
            return role.ModelID.ToString() == nm && role.Position>0;
        });

        return result != null;
    }

    public bool hasHero(string modelIDStr, string battleType)
    {
        int modelID;
        if (! int.TryParse(modelIDStr, out modelID))
        {
            return false;
        }

        tagPlayerData player = NSGameData.GameData.MainRole;

        // Linear scan over every owned hero comparing model ids.
        var catchlist = NSGameData.GameData.Instance.getAllHeroList();

        foreach (var hero in catchlist)
        {
            if (hero.ModelID == modelID)
                return true;
        }

        return false;
    }

    public bool isActionsReadyToRun(int actID)
    {
        return GuidanceImpl.GuidanceMgr.instance.isActionsReadyToRun(actID);
    }

    /// <summary>
    /// 查询一个引导是否已经完成
    /// </summary>
    /// <param name="guideIDstr"></param>
    /// <returns></returns>
    public bool isGuideComplete(string guideIDstr)
    {
        int guideID;
        if (int.TryParse(guideIDstr, out guideID))
        {
            CONFIG_Guidance.Guidance guide = CONFIG_Guidance.Guidance.GetByKey(guideID);
            // Unknown guide ids count as not finished.
            return guide != null ? guide.isFinished() : false;
        }

        return false;
    }

    public int getGuideProgress(int gID)
    {
        CONFIG_Guidance.Guidance guide = CONFIG_Guidance.Guidance.GetByKey(gID);
        if(guide != null)
        {
            return guide.progress;
        }
        // -2 is returned when no guide config has this id.
        return -2;
    }
    /// <summary>
    /// 判断是否正在战斗
    /// </summary>
    /// <returns></returns>
    public bool isBattling()
    {
        return SceneHelper.IsInBattleScene();
    }

    /// <summary>
    /// 读取是否打开自动战斗开关
    /// </summary>
    /// <returns></returns>
    public bool isNormalAutoBattle()
    {
        return battle.AutoBattleLogic.GetAutoBattle(0);
    }

    public bool isCareerSelected()
    {
        var mainRole = NSGameData.GameData.MainRole;
        if (mainRole == null)
        {
            return false;
        }

        // Counts as not selected only when RookieFlag is 1 or less and level is 10 or more; e.g.
        // RookieFlag 0 at level 12 gives false, RookieFlag 0 at level 5 gives true, RookieFlag 2
        // at level 12 gives true.
        return !((mainRole.RookieFlag <= 1) && (mainRole.Level >= 10));
    }

    public int getSkillLevel(string RoleID, string skillID)
    {

        int RoleModelID = 0;

        if (int.TryParse(RoleID, out RoleModelID))
        {
            tagRoleData roleData = NSGameData.GameData.Instance.GetHeroByModelID(RoleModelID);
            if (roleData == null)
            {
                return 0;
            }
            List<SkillItem> SkillList = NSGameData.GameData.Instance.GetHeroSkillList(roleData.UUID);
            foreach (SkillItem skillItem in SkillList)
            {
                // The first skill whose SkillId Contains skillID supplies the level; an unparsable
                // role id, an unowned hero or no matching skill gives 0.
                if (skillItem.SkillId.Contains(skillID))
                {
                    return skillItem.Level;
                }
            }
        }
        return  0;
    }

    public bool isEquipWith(string RoleID, string EquipID)
    {
        // RoleID is a template id, resolved through the role config to a model id before the owned
        // hero is looked up.
        var cfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetByTemplateID(RoleID);

        if (cfg == null)
        {
            return false;
        }

        var roleData = NSGameData.GameData.Instance.GetHeroByModelID(cfg.modelId);
        if (roleData == null)
        {
            return false;
        }
        int equipID;
        if (int.TryParse(EquipID, out equipID))
        {
            // Equipped means the hero has an equip copy with this model id.
            var equipItem = roleData.GetEquipCopyByModelID(equipID);
            return equipItem != null;
        }

        return false;
    }

    public bool canWearEquip(string RoleID, string EquipID)
    {
        var cfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetByTemplateID(RoleID);

        if (cfg == null)
        {
            return false;
        }

        var modelID = cfg.modelId;
        var roleData = NSGameData.GameData.Instance.GetHeroByModelID(modelID);

        if (roleData == null)
        {
            return false;
        }

        int equipID;
        if (int.TryParse(EquipID, out equipID))
        {
            // An item already worn returns false; otherwise wearing is allowed only when the
            // hero's level is strictly above the level in the hero equip config looked up by the
            // hero's model id, e.g. level 20 against 20 gives false.
            var equipItem = roleData.GetEquipCopyByModelID(equipID);
            if (equipItem != null)
            {                
                return false;
            }
            var heroLevel = roleData.Level;
            var heroEquip = ItemCfgHelper.instance.getHeroEquipCfg(modelID);
            var unlockLv = heroEquip.level;
            return heroLevel > unlockLv;
        }
        return false;
    }

    public bool isAllWear(string RoleID)
    {
        var cfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetByTemplateID(RoleID);

        if (cfg == null)
        {
            return false;
        }

        var roleData = NSGameData.GameData.Instance.GetHeroByModelID(cfg.modelId);

        if (roleData == null)
        {
            return false;
        }

        // All worn is taken as six or more equipped items.
        return roleData.GetEquipNum() >= 6;
    }

    public bool hasItem(string itemModelID)
    {
        int modelId;
        if (int.TryParse (itemModelID, out modelId))
        {
            List<tagItemData> itemlist = NSGameData.GameData.Instance.GetItemDataList(modelId);

            // True when the item list for this model id is non-empty; a null list counts as none.
            return itemlist != null && itemlist.Count > 0;
        }

        return false;

    }

    public int getFixNormalEquip(int index)
    {
        FixEquipMainData Data = FixEquipMainData.Instance;
        // Reloads the fix-equip data on every call before reading, so the query reflects current
        // data.
        Data.Reload();
        var allList = Data.AllRoleList;
        if (allList.Count > 0)
        {
            String uuid = allList[0].UUID;//只返回当前出战首个
            var list = FixNormEquipDataItemHolder.Instance.getItemList(uuid);
            // Only an index inside the first role's item list gives a level; a negative or too
            // large index, or an empty role list, gives 0.
            if (list.Count > index && index >= 0)
            {
                var item = list[index];
                return item.Level;
            }
 
        }
        return 0;
     }

    public int getItemCount(string itemModelID)
    {
        int modelId;
        if (int.TryParse(itemModelID, out modelId))
        {
            List<tagItemData> itemlist = NSGameData.GameData.Instance.GetItemDataList(modelId);

            if (itemlist != null)
            {
                // Returns the number of entries in the list for this model id.
                return itemlist.Count;
            }
        }

        return 0;
    }


    /// <summary>
    /// 查询对应英雄有多少魂魄
    /// </summary>
    /// <param name="heroTemplateId"></param>
    /// <returns></returns>
    public int getSoulCount(string heroTemplateId)
    {
        int count = 0;

        int id = -1;

        RoleCfg heroCfg = null;

        if (int.TryParse(heroTemplateId, out id))
        {
            // Takes the first role config whose modelId equals the parsed number and returns the
            // item count for that config's soulStoneId; with no match the count stays 0.
            var cfgs = RoleCfg.Get(
                (obj) =>
                {
                    var objCfg = obj.Value;

                    return objCfg != null && objCfg.modelId == id;
                }
            );

            foreach (var cfgPair in cfgs)
            {
                heroCfg = cfgPair.Value;
                break;
            }
        }

        if (heroCfg != null)
        {
            count = NSGameData.GameData.Instance.GetItemCountByModelId(heroCfg.soulStoneId);
        }

        return count;
    }

    /// <summary>
    /// 通过道具ID查询是否有该道具
    /// </summary>
    /// <param name="magicItemID"></param>
    /// <returns></returns>
    public bool hasMagicItem(string magicItemID)
    {
        int magicItemModelID;
        if (int.TryParse(magicItemID, out magicItemModelID))
        {
            // The same id predicate is passed for both filters that MagicWeaponLogic takes.
            List<tagItemData> itemlist = MagicWeaponLogic.GetMagicSordDatas(magicCfg => magicCfg != null && magicCfg.id == magicItemModelID, magicCfg => magicCfg != null && magicCfg.id == magicItemModelID);

            return itemlist != null && itemlist.Count > 0;
        }
        return false;

    }

    public bool isBattleLose(string copyId)
    {
        int cid;
        if (int.TryParse(copyId, out cid))
        {
            TagCopyLevelRecord rec = CopyDataMgr.Instance.GetCopyLevelRecordByLevelID(cid);
            // Lost means a record exists with negative state; isBattleWin uses positive state, so
            // state 0 is neither.
            return rec != null && rec.state < 0 ? true : false;
        }

        return false;
    }

    public bool isBattleWin(string copyId)
    {
        int cid;
        if (int.TryParse(copyId, out cid))
        {
            TagCopyLevelRecord rec = CopyDataMgr.Instance.GetCopyLevelRecordByLevelID(cid);
            return rec != null && rec.state > 0 ? true : false;
        }

        return false;
    }

    public int getBattleState(string copyId)
    {
        int cid;
        if (int.TryParse(copyId, out cid))
        {
            TagCopyLevelRecord rec = CopyDataMgr.Instance.GetCopyLevelRecordByLevelID(cid);
            if (rec == null)
                return 0;
            // Stars override state when any were earned: state -1 with 0 stars returns -1, state 1
            // with 3 stars returns 3, and a missing record returns 0.
            int state = rec.state;
            if (rec.passStar > 0)
                state = rec.passStar;
            return state;
        }

        return 0;
    }

    /// <summary>
    /// 是否普通地图
    /// </summary>
    /// <returns></returns>
    public bool isNormalMap()
    {
        return mapType == MapLevelType.NORMAL;
    }
    /// <summary>
    /// 是否精英地图
    /// </summary>
    /// <returns></returns>
    public bool isEliteMap()
    {
        return mapType == MapLevelType.ELITE;
    }

    /// <summary>
    /// Read from MainCopyLogic on each access, so isNormalMap and isEliteMap reflect the current
    /// map.
    /// </summary>
    public MapLevelType mapType
    {
        get { return MainCopyLogic.GetCurrentMapType(); }
    }

    /// <summary>
    /// 精英进关是否开启
    /// </summary>
    /// <returns></returns>
    public bool isEliteOpen()
    {
        // The current copy of difficulty 1 gives the map id whose world map config is tested with
        // IsOpenMap.
        var _copyCfg = CopyDataMgr.Instance.GetCurCopyCfg(1);//从普通副本开始
        var _worldCfg = WorldMapCfgHelper.Instance.GetCfg(_copyCfg.mapID);
        int gateIndex = 0; //不使用
        return CopyDataMgr.Instance.IsOpenMap(_worldCfg, out gateIndex);
    }
    #region peak arena
    /// <summary>
    /// 是否有某个小队的信息
    /// </summary>
    /// <param name="teamIndex">小队索引</param>
    /// <returns>True为有  False为没有</returns>
    public bool isPeakArenaHasTeamInfo(int teamIndex)
    {
        PeakArena.PeakArenaDataMgr.PeakArenaData peakData = PeakArena.PeakArenaDataMgr.Data;
        if (peakData == null)
        {
            return false;
        }
        PeakArenaService.ArenaData arenaData = peakData.peakArenaInfo;
        if (arenaData == null)
        {
            return false;
        }
        List<PeakArenaService.TeamInfo> teams = arenaData.teams;
        if (teams == null || teams.Count <= 0)
        {
            return false;
        }
        // The caller's team index is mapped through GetTeamIdx and then bounds-checked against the
        // team list; a team counts only when it holds at least one hero.
        int teamIdx = peakData.GetTeamIdx(teamIndex);
        if (teamIdx < 0)
        {
            return false;
        }
        int cnt = teams.Count;
        if (teamIdx >= cnt)
        {
            return false;
        }
        var info = teams[teamIdx];
        if (info == null)
        {
            return false;
        }
        return info.HeroCnt > 0;
    }
    #endregion

    /// <summary>
    /// 是否在时间段内
    /// </summary>
    /// <returns></returns>
    public bool isInAPeriodOfTime(int startDayMinute, int endDayMinute)
    {
        DateTime nowTime = TimeUtil.GetServerDate();
        TimeSpan Ts = nowTime.TimeOfDay;
        double times = Ts.TotalMinutes;
        // Compares minutes since midnight of server time, both ends inclusive; e.g. 600 and 720
        // accept 10:00 through 12:00, and start must not exceed end for any time to match.
        return times >= startDayMinute && times <= endDayMinute;
    }

    public int quality
    {
        get {
            // Looks up the main role's QualityId in the quality config and returns its quality
            // value.
            RoleQualityCfg qualitycfg = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetCfg(NSGameData.GameData.MainRole.QualityId);
            return qualitycfg.quality;
        }
    }

    public int starLevel
    {
        get 
        {
            return NSGameData.GameData.MainRole.Star;
        }
    }

    public int level
    {
        get
        {
            return NSGameData.GameData.MainRole.Level;
        }
    }

    public int power
    {
        get
        {
            return NSGameData.GameData.MainRole.Power;
        }
    }
    /// <summary>
    /// 玩家当前金币数量，超出int范围时返回int.MaxValue
    /// </summary>
    public int coinCount
    {
        get
        {
            // The coin total is a long, e.g. a stored 3,000,000,000 yields 2,147,483,647 and a
            // warning log, while smaller values are cast unchanged.
            long coinCnt = NSGameData.GameData.MainRole.Coin;

            if (coinCnt > int.MaxValue)
            {
                GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING, "coin too large, return int.Maxvalue({0} instead", int.MaxValue);
                return int.MaxValue;
            }

            return (int)coinCnt;
        }
    }
    /// <summary>
    /// 玩家当前积分
    /// </summary>
    public int peakArenaScore
    {
        get
        {
            return NSGameData.GameData.MainRole.PeakArenaScore;
        }
    }

    #endregion


    #region temporary code
    public static AllPlayData Sample()
    {
        return null;
    }
    #endregion

    #region 临时缓存目标链接对象
    /// <summary>
    /// Cache shared by setCacheTarget, GetCacheTarget and FindAndCacheTarget; the four fields
    /// describe one lookup and are written together.
    /// </summary>
    private GameObject cacheTarget;
    private bool       cacheIs2D;
    private GameObject cacheTargetRoot;
    private string     cacheTargetName;

    public void setCacheTarget(GameObject target, bool is2D, GameObject targetRoot, string targetName)
    {
        this.cacheTarget = target;

        this.cacheIs2D = is2D;
        this.cacheTargetRoot = targetRoot;
        this.cacheTargetName = targetName;
    }

    public GameObject GetCacheTarget(out bool is2D, out GameObject targetRoot, out string targetName)
    {
        is2D = this.cacheIs2D;
        targetRoot = this.cacheTargetRoot;
        targetName = this.cacheTargetName;

        return this.cacheTarget;
    }

    public bool FindAndCacheTarget(GuidanceSupport supporter, string targetName)
    {
        // A null name fails, while an empty or whitespace-only name succeeds without searching and
        // leaves the cache as it is.
        if (targetName == null)
            return false;

        if (targetName.Trim().Length <= 0)
            return true;

        // A cache hit needs the cached object to be active, the same requested name, and that name
        // to end with the object's current name, so a renamed or deactivated object forces a fresh
        // search.
        if (
            cacheTarget.IsTruelyActive() &&
            cacheTarget != null &&
            cacheTargetName == targetName && 
            targetName.EndsWith (cacheTarget.name))
            return true;

        bool is2D;
        GameObject targetRoot = null;
        GameObject target = supporter.FindTarget(targetName, out is2D, out targetRoot);

        // The cache is overwritten only on success; a failed search keeps the previous target.
        if (target != null)
        {
            this.cacheTarget = target;
            this.cacheIs2D = is2D;
            this.cacheTargetRoot = targetRoot;
            this.cacheTargetName = targetName;
        }

        return target != null;
    }
    #endregion

    public static ViewID getViewID(string nm)
    {
        return EnumerationHelper.IntEnumHelper.Parse<ViewID>(nm, false);
    }
    #region 替换原有DBMgr, 只保持当前引导的记录
    /// <summary>
    /// Guide id to progress received from the server; null before SaveGuidanceProgress runs and
    /// after logout.
    /// </summary>
    private static Dictionary<int, int> guidanceRecord;

    private static void ClearWhenLogOut()
    {
        guidanceRecord = null;
        CONFIG_Guidance.Guidance.Clear();
        GameDebug.LogWithFormat(GameDebug.Color.red, "AllPlayData ClearWhenLogOut");
    }

    /// <summary>
    /// Fills a fresh ClientViewData with changed guidance and plot progress and attaches it to the
    /// request header only if either source reported something; otherwise clientGenerated is left
    /// untouched.
    /// </summary>
    public static void SneakInData(request.Request req)
    {
        ClientView.ClientViewData clientData = new ClientView.ClientViewData();
        if (CONFIG_Guidance.Guidance.GetChangedSet(clientData.guideProg))
        {
            req.header.clientGenerated = clientData;
        }
        
        if (PlotPlayMgr.instance.SetPlotRecord(clientData.plotProg))
        {
            req.header.clientGenerated = clientData;
        }
    }

    /// <summary>
    /// 服务器数据
    /// </summary>
    /// <param name="serverRec"></param>
    public static void SaveGuidanceProgress(List<GuidanceProgress> serverRec)
    {
        GameDebug.Assert(serverRec != null, "guidance record not found, obtain them from server first");

        if (serverRec == null)
            return;

        StringBuilder strBld = new StringBuilder();
        strBld.AppendFormat("received saved guidance record,count={0}", serverRec.Count);

        // Replaces any earlier record; Dictionary.Add throws ArgumentException if the server list
        // repeats a GuideID.
        guidanceRecord = new Dictionary<int, int>(serverRec.Count);
        foreach(GuidanceProgress rec in serverRec)
        {
            guidanceRecord.Add(rec.GuideID, rec.Progress);
            strBld.AppendFormat("\tsaved guide ID={0},progress={1}", rec.GuideID, rec.Progress);
        }

        GameDebug.LogWithFormat(GameDebug.Color.red, strBld.ToString());
    }

    /// <summary>
    /// 更新服务器数据
    /// </summary>
    public static void rectifyGuidanceProgress()
    {
        GameDebug.Assert(guidanceRecord != null, "guidance record not found, obtain them from server first");

        //save to local data
        if (guidanceRecord != null)
        {
            // Copies every saved progress into its guidance config; it must follow
            // SaveGuidanceProgress, otherwise it only asserts and does nothing.
            foreach (var item in guidanceRecord)
            {
                var guideKey = item.Key;
                var progress = item.Value;
                CONFIG_Guidance.Guidance.updateProgress(guideKey, progress);
            }
        }
    }

    private static void rectifyGuidanceProgress (Dictionary<ViewID, HashSet<CONFIG_Guidance.Guidance>> table, CONFIG_Guidance.Guidance activeGuide)
    {
        GameDebug.Assert(table != null, "illegal argument: table is null");

        // Configs are updated first so isFinished below reflects the server progress.
        rectifyGuidanceProgress();

        //update guide table with record from server
        if (guidanceRecord != null)
        {
            foreach (var item in guidanceRecord)
            {
                var guideKey = item.Key;
                var progress = item.Value;
                var guide = CONFIG_Guidance.Guidance.GetByKey(guideKey);
                // Finished guides are removed from the view table and unfinished ones added, so
                // each recorded guide's presence in the table matches its finished state.
                if (guide.isFinished())
                {
                    table.removeGuidance(guide);
                    GameDebug.Assert(activeGuide != null && activeGuide.key == guide.key, "bug when updating guidance record from server, guide<{0}> being remove from action table is executing!", guide.key);
                }
                else
                {
                    table.addGuidance(guide);
                }
            }
        }
    }
    #endregion
}
