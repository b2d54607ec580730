/*
 * Keeps the player's level and chapter (map) records from server data sync. From these and the
 * configs it answers whether levels and chapters are open or finished, how many attempts remain,
 * whether sweep or buying is allowed, and what state the reward chests are in. Two dictionaries
 * hold the records, keyed by level id and by map id. The Syn methods reload, update, insert or
 * delete entries, and logout clears both tables. The getters add an empty record for an unknown
 * id, so a missing level reads as zero stars. Level syncs fire WinNotification for each stored
 * level with at least one star.
 */
using System.Collections.Generic;
using UIEventSystem;
using UnityEngine;
using FRP;
using NSGameData;

/// <summary>
/// SynCopyMapRecord fills listGift from the comma-separated giftStates. GetCopyBoxState reads
/// rewardLvList as the set of level ids whose box is already received.
/// </summary>
public class MapRecord {
    public int mapId;
    public bool receiveChapterReward;
    public string id="";
    public string userId="";
    public string giftStates = "";
    public List<int> listGift = new List<int>();
    public List<int> rewardLvList = new List<int>();


}

public class TagCopyLevelRecord{
    public int levelId;
    public int passStar;
    public int currentCount;
    public int buyCount;
    public int state;
}


public class TagItemInfo {
    public int itemID;
    public int itemNum;
    public int star;
    // 奖励中是否是英雄奖励
    public bool isHero;

    public TagItemInfo() {

    }

    public TagItemInfo(int itemID, int itemNum) {
        this.itemID = itemID;
        this.itemNum = itemNum;
    }

    /// <summary>
    /// Only the item id is compared; count, star and isHero are ignored.
    /// </summary>
    public bool Equal(int itemId) {
        return itemId == itemID;
    }
}


public static class RewardInfoExt {
    /// <summary>
    /// The reward's type becomes itemID and its count becomes itemNum; star and isHero keep their
    /// defaults.
    /// </summary>
    public static TagItemInfo Convert(this BattleTowerServer.IRewardInfoMsg reward) {
        TagItemInfo info = new TagItemInfo();
        info.itemID = reward.type;
        info.itemNum = reward.count;
        return info;
    }
}

public partial class CopyDataMgr {
    public static readonly CopyDataMgr Instance = new CopyDataMgr();
    /// <summary>
    /// These chest states are used by GetStateGift and GetCopyBoxState: 0 can be received, 1 not
    /// yet reached, 2 already received.
    /// </summary>
    public const int STATE_GIFT_CAN = 0;
    public const int STATE_GIFT_NO = 1;
    public const int STATE_GIFT_GETED = 2;

    Dictionary<int, TagCopyLevelRecord> dicLevel = new Dictionary<int, TagCopyLevelRecord>();
    Dictionary<int, MapRecord> dicMap = new Dictionary<int, MapRecord>();

    List<MapAnimation> mapAnimationList = new List<MapAnimation>();

    // 事件 windStream
    EventStreamPower<object> winNotification = EventStream.Create<object>();

    public IEventStream<object> WinNotification { get { return winNotification; } }

    void fireWinStream(int id) {
        TagCopyLevelRecord data;
        dicLevel.TryGetValue(id, out data);
        // The level id fires only when a stored record has at least one star, so syncing an
        // unpassed level stays silent. A passed level fires again on every sync that stores it,
        // including each entry of a reload.
        if (data != null && data.passStar > 0) {
            winNotification.Fire(id);
        }
    }

    public CopyDataMgr() {
        // On logout both record tables are emptied, so progress reads as zero until the next sync
        // arrives.
        UIEventMgr.Register(Main.GameMainEvent.OnLogout.ToString(), (string typ, object arg) => {
            if (dicLevel != null) {
                dicLevel.Clear();
            }

            if (dicMap != null) {
                dicMap.Clear();
            }
        }); 
    }
	
	public TagCopyLevelRecord GetCopyLevelRecordByLevelID(int Id) {
		// A missing id gets a zero-star, zero-count record added to the table, so unknown levels
		// read as not passed.
		if (!dicLevel.ContainsKey(Id)) {
			TagCopyLevelRecord data = new TagCopyLevelRecord();
			data.levelId = Id;
			dicLevel.Add(Id, data);
		}

		return dicLevel[Id];
	}
	
	public MapRecord GetMapRecord(int Id) {
        // A missing id gets an empty record added to the table, so an unknown map reads as not
        // received, with no gift flags.
        if (!dicMap.ContainsKey(Id)) {
            MapRecord data = new MapRecord();
            data.mapId = Id;
            dicMap.Add(Id, data);
        }

        return dicMap[Id];
    }

    bool IsOpen(int levelID) {
        CopyCfg copyCfg = CopyCfgHelper.Instance.GetCopyCfg(levelID);
        if (copyCfg == null) {
            return false;
		}
		else
		{
	        // A level is open if it has no previous level (previousLevelID 0) or its previous
	        // level has stars; an unknown config counts as closed. The map and role level checks
	        // are added by IsOpenLevel.
	        if (copyCfg.previousLevelID == 0) {
	            return true;
	        }

	        if(GetCopyLevelRecordByLevelID(copyCfg.previousLevelID).passStar > 0)
			{
	            return true;
	        }
        }

        return false;
    }

    public bool IsOpenLevel(int levelID) {
        CopyCfg copyCfg = CopyCfgHelper.Instance.GetCopyCfg(levelID);
        return IsOpenLevel(copyCfg);
    }

    public bool IsOpenLevel(CopyCfg copyCfg) {
        // The checks run in this order: the config exists, map id 0 is always open, the map config
        // exists, the role level reaches the map's level, then IsOpen. For example, role level 20
        // on a map needing 25 gives false even if the previous level has stars.
        if(copyCfg == null) 
        {
            return false;
        }

        //第一关的mapid设为0
        if(copyCfg.mapID == 0)
        {
            return true;
        }

        WorldMapCfg worldCfg = WorldMapCfgHelper.Instance.GetCfg(copyCfg.mapID);
        if(worldCfg == null) 
        {
            return false;
        }

        if(GameData.MainRole.Level < worldCfg.level)
        {
            return false;
        }

        return IsOpen(copyCfg.levelID);
    }

    /* 与IsOpenMap功能一致，只是输出参数定义为引用类型	*/
	public object[] IsOpenMapNoOut(WorldMapCfg mapCfg)
	{
		// IsOpenMap's result is packed as [bool, int reason] for callers that cannot take out
		// parameters.
		var objs = new object[2];
		int reasonType = 0;
		var flag = IsOpenMap(mapCfg, out reasonType);
		objs [0] = flag;
		objs [1] = reasonType;
		return objs;
	}

    /// <summary>
    /// The reason codes are 0 open, 1 no config, 2 start level not open, 3 role level too low. Only
    /// the map's start level is tested with IsOpen, and that test comes before the level check.
    /// </summary>
    public bool IsOpenMap(WorldMapCfg mapCfg, out int reasonType) {
        if (mapCfg == null) {
            // 章节配置不存在
            reasonType = 1;
            return false;
        }

        bool isOpen = IsOpen(mapCfg.startLevelId);
        if (!isOpen) {
            // 前置章节未开启
            reasonType = 2;
            return isOpen;
        }

        if (GameData.MainRole.Level < mapCfg.level) {
            // 等级不足
            reasonType = 3;
            return false;
        }

        reasonType = 0;
        return isOpen;
    }

    public bool IsOpenMap(WorldMapCfg mapCfg) {
        int reasonType = 0;
        return IsOpenMap(mapCfg, out reasonType);
    }

    public bool IsOpenMap(int mapID) {
        WorldMapCfg mapCfg = WorldMapCfgHelper.Instance.GetCfg(mapID);
        return IsOpenMap(mapCfg);
    }

    public bool IsFinishMap(int mapID) {
        WorldMapCfg mapCfg = WorldMapCfgHelper.Instance.GetCfg(mapID);
        // A map is finished when its end level is open and has at least one star.
        bool isOpen = IsOpenLevel(mapCfg.endLevelId);
        if (!isOpen) {
            return false;
        }

        var record = GetCopyLevelRecordByLevelID(mapCfg.endLevelId);
        if (record.passStar <= 0) {
            return false;
        }

        return true;

    }

    public bool IsCanBuyTimes(CopyCfg copyCfg) {
        // levelType 1 is the only type that allows buying attempts.
        switch (copyCfg.levelType) {
            // 精英副本可以购买次数
            case 1:
                return true;
        }

        return false;
    }

    public int GetCanBattleCount(int levelId) {
        TagCopyLevelRecord record = Instance.GetCopyLevelRecordByLevelID(levelId);
        CopyCfg copyCfg = CopyCfgHelper.Instance.GetCopyCfg(levelId);

        // The remaining attempts are clamped at 0. For example, resetNum 5 with 7 used gives 0
        // rather than -2.
        int count = copyCfg.resetNum - record.currentCount;
        return count >= 0 ? count : 0;
    }

    public bool IsLoop(CopyCfg copyCfg) {
        // 普通副本不能扫荡
        if (copyCfg.subtype == 1) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 是否可以显示扫荡按钮
    /// </summary>
    public bool IsCanSweep(TagCopyLevelRecord copyRecord ,CopyCfg copyCfg) {
        // Sweep needs a level whose subtype is not 1 and that has three or more stars.
        if (!IsLoop(copyCfg)) {
            return false;
        }

        // 没集齐 3 颗星不能扫荡
        if (copyRecord.passStar < 3) {
            return false;
        }

        return true;
    }

    public WorldMapCfg GetMapOtherType(WorldMapCfg nowMapCfg, int levelType) {
        WorldMapCfg mapCfg = null;

        // This returns the first map, in dictionary enumeration order, that shares the group and
        // has the given type, or null if none does.
        foreach (var item in WorldMapCfgHelper.Instance.dic) {
            if (nowMapCfg.group == item.Value.group && item.Value.levelType == levelType) {
                mapCfg = item.Value;
                break;
            }
        }

        return mapCfg;
    }

    public WorldMapCfg GetCurMapCfg(int levelType) {
        //取已开启章节中id最大的章节
        WorldMapCfg mapCfg = null;

        foreach (var item in WorldMapCfgHelper.Instance.dic) {
            if (item.Value.levelType == levelType) {
                // The keys are parsed as ints, and among open maps of the type the highest id
                // wins; for example, open maps 3 and 7 give 7. If none is open, the helper's
                // default for the type is used.
                if (IsOpenMap(int.Parse(item.Key))) {
                    if (mapCfg == null) {
                        mapCfg = item.Value;
                    } else {
                        if (mapCfg.id < item.Value.id) {
                            mapCfg = item.Value;
                        }
                    }
                }
            }
        }

        if (mapCfg == null) {
            mapCfg = WorldMapCfgHelper.Instance.GetDefaultWorldMapCfg(levelType);
        }

        return mapCfg;
    }

    /// <summary>
    /// 获取当前应该显示的副本
    /// </summary>
    public CopyCfg GetCurCopyCfg(int levelType) {
        WorldMapCfg worldCfg = GetCurMapCfg(levelType);

        return GetCurCopyCfg(worldCfg);
    }

    /// <summary>
    /// 通过章节配置获取当前可以显示的副本
    /// </summary>
    public CopyCfg GetCurCopyCfg(WorldMapCfg worldMapCfg) {
        // The walk starts from the map's start level, then follows the level list and stops at the
        // first closed level, so the result is the last open level before a gap. For example, A
        // and B open with C closed gives B. If the first listed level is closed, the start level
        // is returned.
        CopyCfg cfg, curLevelCfg = CopyCfgHelper.Instance.GetCopyCfg(worldMapCfg.startLevelId);

        for (int i = 0; i < worldMapCfg.list.Count; ++i) {
            cfg = worldMapCfg.list[i];
            if (Instance.IsOpenLevel(cfg)) {
                curLevelCfg = cfg;
            } else {
                break;
            }
        }

        return curLevelCfg;
    }

    /// <summary>
    /// The result holds one item list per sweep round, keyed by round index 0, 1 and so on, and
    /// each entry is parsed by CopyUtil. Null input logs and returns null.
    /// </summary>
    public Dictionary<int, List<TagItemInfo>> UpdateSweep(List<CopyService.TagSweepInfo> sweepInfo, int levelId) {
        if (sweepInfo == null) {
            Debug.LogError("服务器错误");
        } else {
            List<TagItemInfo> list;
            TagItemInfo itemData;
            
            Dictionary<int, List<TagItemInfo>> tagItemList = new Dictionary<int, List<TagItemInfo>>();
            for (int i = 0; i < sweepInfo.Count; ++i) {
                list = new List<TagItemInfo>();
                foreach(var tagItem in sweepInfo[i].tagItemList){
                    itemData = CopyUtil.DepartStringToItemInfo(tagItem);
                    list.Add(itemData);
                }

                tagItemList.Add(i, list);
            }

            return tagItemList;
        }
        return null;
    }

    internal bool IsCountStar(CopyCfg copyCfg) {
        // Gold box levels never count toward stars; otherwise only subtypes 2 and 3 count.
        if (copyCfg.levelType == (int)CopyType.GOLD_BOX) {
            return false;
        }

        if (copyCfg.subtype == 3 || copyCfg.subtype == 2) {
            return true;
        }

        return false;
    }

    internal int GetCountStar(WorldMapCfg nowMapCfg) {
        int countStar = 0;
        // Stars of the counted levels in the map are summed; a level with no record adds 0.
        for (int i = 0; i < nowMapCfg.list.Count; ++i) {
            var cfg = nowMapCfg.list[i];
            if (IsCountStar(cfg)) {
                var copyLevelRecord = GetCopyLevelRecordByLevelID(cfg.levelID);
                countStar += copyLevelRecord.passStar;
            }
        }

        return countStar;
    }

    internal int GetStateGift(WorldMapCfg mapCfg, int index) {
        //章節宝箱 0:可领取 1:未完成 2:已领取
        int stateGift = STATE_GIFT_CAN;
        int countStar = GetCountStar(mapCfg); 
        // index is 1-based, so index 1 reads rewardStarList[0]. For example, 12 stars against a
        // threshold of 15 gives STATE_GIFT_NO, but a received flag below turns either state into
        // STATE_GIFT_GETED.
        if(countStar < mapCfg.rewardStarList[index - 1])
        {
            stateGift = STATE_GIFT_NO;
        }

        MapRecord mapRecord = Instance.GetMapRecord(mapCfg.id);
        // An empty listGift means nothing has been received; otherwise a positive flag at index -
        // 1 marks the chest as received.
        if(mapRecord.listGift.Count > 0 && mapRecord.listGift[index - 1] > 0)
        {
            stateGift = STATE_GIFT_GETED;
        }

        return stateGift;
    }

    /// <summary>
    /// 是否有章节奖励可领取
    /// </summary>
    public bool HasCanGainGift(WorldMapCfg mapCfg) {
        if (mapCfg == null) {
            return false;
        }

        MapRecord mapRecord = Instance.GetMapRecord(mapCfg.id);
        int countStar = GetCountStar(mapCfg);

        // A chest can be claimed when its threshold is met and its flag is 0; with an empty
        // listGift, every met threshold counts as unclaimed. For example, thresholds 5, 10, 15
        // with 11 stars and flags 1,0,0 return true on the second.
        for (int i = 0; i < mapCfg.rewardStarList.Count; ++i) {
            if (countStar >= mapCfg.rewardStarList[i]) {
                if (mapRecord.listGift.Count == 0 || mapRecord.listGift[i] == 0) {
                    return true;
                }
            }
        }

        return false;
    }

    internal bool IsTimesLimit(CopyCfg copyCfg) {
        // A resetNum of 0 means no attempt limit.
        return copyCfg.resetNum > 0;
    }

    public bool SynCopyLevelRecord(DataSyn.MsgDataSyn msgDataSyn) {
        // Any other sync type returns false and leaves dicLevel unchanged.
        if (msgDataSyn.synType != DataSyn.eSynType.TYPE_SYNDATA_COPY_LEVEL) {
            return false;
        }

        JsonOpt jsonOpt = JsonOpt.NewInstance(msgDataSyn);

        if (msgDataSyn.synOpType == DataSyn.eSynOpType.OP_RELOAD) {
            // A reload clears the table and rebuilds it from every entry, firing a win for each
            // starred level.
            dicLevel.Clear();
            for (int index = 0; index < msgDataSyn.SynData.Count; ++index) {
                DataSyn.SynData synData = msgDataSyn.SynData[index];
                var record = DataSynHelper.ToObject<TagCopyLevelRecord>(synData.jsonData, jsonOpt);
                dicLevel[record.levelId] = record;
                fireWinStream(record.levelId);
            }
        } else if (msgDataSyn.synOpType == DataSyn.eSynOpType.OP_UPDATE) {
            // Update, insert and delete read only the first sync entry.
            DataSyn.SynData synData = msgDataSyn.SynData[0];
            var record = DataSynHelper.ToObject<TagCopyLevelRecord>(synData.jsonData, jsonOpt);
            // An update applies only to a level already stored, and an unknown id is dropped; an
            // insert always stores.
            if (dicLevel.ContainsKey(record.levelId)) {
                dicLevel[record.levelId] = record;
                fireWinStream(record.levelId);
            }
        } else if (msgDataSyn.synOpType == DataSyn.eSynOpType.OP_INSERT) {
            DataSyn.SynData synData = msgDataSyn.SynData[0];
            var record = DataSynHelper.ToObject<TagCopyLevelRecord>(synData.jsonData, jsonOpt);
            dicLevel[record.levelId] = record;
            fireWinStream(record.levelId);
        } else if (msgDataSyn.synOpType == DataSyn.eSynOpType.OP_DELETE) {
            DataSyn.SynData synData = msgDataSyn.SynData[0];
            var record = DataSynHelper.ToObject<TagCopyLevelRecord>(synData.jsonData, jsonOpt);
            // A delete removes by the level id parsed from the entry's JSON.
            dicLevel.Remove(record.levelId);
        }

        AsyncMapAnimationData();

        return true;
    }

    public bool SynCopyMapRecord(DataSyn.MsgDataSyn msgDataSyn) {
        // This follows the same flow as the level sync but for map records, with no win events;
        // listGift is rebuilt from giftStates on every stored record.
        if (msgDataSyn.synType != DataSyn.eSynType.TYPE_SYNDATA_MAP_RECORD) {
            return false;
        }

        JsonOpt jsonOpt = JsonOpt.NewInstance(msgDataSyn);

        if (msgDataSyn.synOpType == DataSyn.eSynOpType.OP_RELOAD) {
            dicMap.Clear();
            for (int index = 0; index < msgDataSyn.SynData.Count; ++index) {
                DataSyn.SynData synData = msgDataSyn.SynData[index];
                var record = DataSynHelper.ToObject<MapRecord>(synData.jsonData, jsonOpt);
                // giftStates is a comma list of ints; an empty string gives an empty list.
                record.listGift = GeneralListWithString(record.giftStates);
                dicMap[record.mapId] = record;
            }
        } else if (msgDataSyn.synOpType == DataSyn.eSynOpType.OP_UPDATE) {
            DataSyn.SynData synData = msgDataSyn.SynData[0];
            var record = DataSynHelper.ToObject<MapRecord>(synData.jsonData, jsonOpt);
            record.listGift = GeneralListWithString(record.giftStates);
            // As with levels, an update for a map id not yet stored is dropped.
            if (dicMap.ContainsKey(record.mapId)) {
                dicMap[record.mapId] = record;
            }
        } else if (msgDataSyn.synOpType == DataSyn.eSynOpType.OP_INSERT) {
            DataSyn.SynData synData = msgDataSyn.SynData[0];
            var record = DataSynHelper.ToObject<MapRecord>(synData.jsonData, jsonOpt);
            record.listGift = GeneralListWithString(record.giftStates);
            dicMap[record.mapId] = record;
        } else if (msgDataSyn.synOpType == DataSyn.eSynOpType.OP_DELETE) {
            DataSyn.SynData synData = msgDataSyn.SynData[0];
            var record = DataSynHelper.ToObject<MapRecord>(synData.jsonData, jsonOpt);
            dicMap.Remove(record.mapId);
        }

        return true;
    }

    List<int> GeneralListWithString(string str) {
        if (string.IsNullOrEmpty(str)) {
            return new List<int>();
        }
        // The string is split on commas and each part parsed, so "1,0,2" gives [1, 0, 2];
        // int.Parse throws on a non-numeric part.
        string[] B =str.Split(',');
        List<int> giftStates=new List<int>();
        for (int i = 0; i < B.Length; i++) {
            giftStates.Add(int.Parse(B[i]));
        }

        return giftStates;
    }

    void AsyncMapAnimationData() {
        WorldMapCfg mapCfg = Instance.GetCurMapCfg((int)CopyType.COPY_TYPE_NORMAL);
        WorldMapCfg eliteCfg = Instance.GetCurMapCfg((int)CopyType.COPY_TYPE_ELITE);
    }


    public int GetCopyBoxState(CopyCfg copyCfg) {
        // With no stars the box is not reached (1). With stars it can be received (0), unless the
        // level id is in the map's rewardLvList, which gives 2.
        int state = STATE_GIFT_NO;
        var copyLevelRecord = GetCopyLevelRecordByLevelID(copyCfg.levelID);
        if (copyLevelRecord.passStar <= 0) {
            return state;
        }

        state = STATE_GIFT_CAN;
        MapRecord mapRecord = GetMapRecord(copyCfg.mapID);
        if(mapRecord != null 
		   && mapRecord.rewardLvList.Contains(copyCfg.levelID))
		{
            state = STATE_GIFT_GETED;
        }

        return state;
    }

}
