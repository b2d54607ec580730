/*
 * Static read-only queries that turn the activity map in GameData.Instance.FresherActivityHolder
 * into what the newbie activity screens show. They give the items of one tab, per-tab open state
 * with a not-open message, the activity types per tab, the final reward progress, and whether the
 * activity entry should still be available. Each call reads the live map and, where needed, the
 * server time, so results are fresh snapshots and nothing is cached. ParseReward turns a reward
 * config string into pairs of item id and count.
 */
using NSGameData;
using System.Collections.Generic;
using UnityEngine;

public class FrshActDataMgr
{

    public class OpenInfo
    {
        public bool isOpen;
        public string noOpenStr;
    }
    public class FrshActFinalReward
    {
        public string curProgress;
        public string curProgressPercent;
        public int rewardId;
        public int cfgId;
        public string desc;
        public RewardItemInfo[] curCanRewardList;
        public float progressValue;
        public int intProgressValue;
        public int achieveRewardId;
        public string achieveProgress;
        public bool canReceive;
        public float fCurProgressPercent;
    }

    public class RewardItemInfo
    {
        public int _itemModelId;
        public int _itemCount;

        public RewardItemInfo(int itemModelId, int itemCount)
        {
            this._itemModelId = itemModelId;
            this._itemCount = itemCount;
        }
    }

    #region API

    public static List<FrshActItem> GetActList(EFrshActTabType tab)
    {
        Dictionary<int, FrshActItem> dicAll = GameData.Instance.FresherActivityHolder.FresherActivityMap;
        List<FrshActItem> tabList = new List<FrshActItem>();
        foreach (var item in dicAll)
        {
            if (item.Value.Cfg.tabType == (int)tab)
            {
                tabList.Add(item.Value);
            }
        }
        return tabList;
    }
    /// <summary>
    /// Yields one entry per tab: the first item met in the map for a tab decides it, and later
    /// items of that tab are skipped. A tab counts as open only when that item's StartTime is
    /// strictly before server time. SortedList returns tabs in enum order.
    /// </summary>
    public static SortedList<EFrshActTabType, OpenInfo> GetActsIsOpen()
    {
        var result = new SortedList<EFrshActTabType, OpenInfo>();
        Dictionary<int, FrshActItem> dicAll = GameData.Instance.FresherActivityHolder.FresherActivityMap;
        var serverTime = TimeUtil.GetServerTime();
        foreach (var item in dicAll)
        {
            var type = (EFrshActTabType)item.Value.Cfg.tabType;
            if (result.ContainsKey(type))
            {
                continue;
            }
            OpenInfo info = new OpenInfo();
            bool isOpen = item.Value.StartTime < serverTime;
            info.isOpen = isOpen;
            int openDayNumber = 0;
            if (int.TryParse(item.Value.Cfg.startTime, out openDayNumber))
                openDayNumber = int.Parse(item.Value.Cfg.startTime);
            openDayNumber++;//该时间要从1开始计算，比如开服时间从1号开始，那么3天是指3号开启
            // The day number sits between two localized texts; a config startTime of "2" puts 3 in
            // the message, and an unparsable startTime leaves 0 and so shows 1.
            info.noOpenStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("418").Text + openDayNumber + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("447").Text;
            GameDebug.Log(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("448").Text + type.ToString() + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("449").Text + item.Value.StartTime + "；当前时间：" + serverTime + "；差值：" + (item.Value.StartTime - serverTime) + "；" + isOpen);
            result.Add(type, info);
        }
        return result;
    }

    /// <summary>
    /// For one tab, maps each activity type to the typeDesc of the first item of that type found;
    /// the result is sorted by type.
    /// </summary>
    public static SortedList<eActivityType, string> GetActivityTypeByTab(EFrshActTabType tab)
    {
        var result = new SortedList<eActivityType, string>();
        Dictionary<int, FrshActItem> dicAll = GameData.Instance.FresherActivityHolder.FresherActivityMap;
        foreach (var item in dicAll)
        {
            if (item.Value.Cfg.tabType == (int)tab && (!result.ContainsKey(item.Value.Type)))
            {
                result.Add(item.Value.Type, item.Value.Cfg.typeDesc);
            }
        }
        return result;
    }
    public static long actEndTime
    {
        get { return GameData.Instance.FresherActivityHolder.FrshActEndTime; }
    }

    /// <summary>
    /// Built anew on every read by walking all items once: the final item supplies cfgId and
    /// achieveRewardId, and the others are counted. An item counts as progress when its state is
    /// not unfinish and its StartTime is not after server time. For example, 3 counted of 4 gives
    /// "3/4", 0.75, 75 and "75%".
    /// </summary>
    public static FrshActFinalReward frshActFinalReward
    {
        get
        {
            var finalReward = new FrshActFinalReward();
            Dictionary<int, FrshActItem> dicAll = GameData.Instance.FresherActivityHolder.FresherActivityMap;
            int totalCount = 0;
            int progressCount = 0;
            long serverTime = TimeUtil.GetServerTime();
            foreach (var item in dicAll)
            {
                if (item.Value.Type == eActivityType.A_Final)
                {
                    finalReward.cfgId = item.Value.CfgId;
                    // An empty CurrentValue becomes -1; a non-numeric one throws, which this
                    // getter does not catch.
                    finalReward.achieveRewardId = !StringUtils.isEmpty(item.Value.CurrentValue) ? int.Parse(item.Value.CurrentValue) : -1;
                }
                else
                {
                    //进度个数
                    if (item.Value.state != FrshActItem.State.unfinish && (item.Value.StartTime <= serverTime))
                    {
                        progressCount++;
                    }
                    totalCount++;
                }
            }
            finalReward.curProgress = progressCount + "/" + totalCount;
            finalReward.progressValue = (float)progressCount / (float)totalCount;
            finalReward.fCurProgressPercent = Mathf.RoundToInt(finalReward.progressValue * 100);
            finalReward.curProgressPercent = finalReward.fCurProgressPercent+"%";
            finalReward.desc = ChineseCfgHelper.instance.GetString("FrshDesc").Replace('_', '\n');
            // The remaining fields are left to GetFrshActFinalReward, which receives this same
            // object.
            ICfgHelper<FrshActFinalRewardCfgHelper, FrshActFinalRewardCfg>.instance.GetFrshActFinalReward(finalReward);
            return finalReward;
        }
    }

    /// <summary>
    /// Checks run in order: an empty map means no activity, and before FrshActEndTime the entry is
    /// open. After that time, any item still waiting to be claimed keeps it open. Last of all, the
    /// final reward's canReceive decides, which rebuilds the whole frshActFinalReward snapshot.
    /// </summary>
    public static bool FrshActOpen()
    {
        Dictionary<int, FrshActItem> dicAll = GameData.Instance.FresherActivityHolder.FresherActivityMap;
        if (dicAll.Count <= 0) return false;
        if (TimeUtil.GetServerTime() - actEndTime < 0) return true;
        int unReceiveNumber = 0;
        FrshActItem switchToFinal = null;
        foreach (var item in dicAll)
        {
            if (item.Value.state == FrshActItem.State.unreceive)
            {
                return true;
            }
            if (item.Value.Type == eActivityType.A_Final)
            {
                switchToFinal = item.Value;
            }
            if (item.Value.state == FrshActItem.State.unreceive) ++unReceiveNumber;
        }
        if (frshActFinalReward.canReceive || unReceiveNumber > 0) return true;
        return false;
    }

    /// <summary>
    /// Expects "id:count" pairs split by ';', so "1001:5;1002:1" gives (1001,5) and (1002,1). An
    /// empty string, a trailing ';' or a pair without ':' throws, because int.Parse or the index
    /// into rewardChild fails.
    /// </summary>
    public static RewardItemInfo[] ParseReward(string reward)
    {
        string[] rewards = reward.Split(new char[] { ';' });
        RewardItemInfo[] rewardlist = new RewardItemInfo[rewards.Length];
        int i = 0;
        foreach (string item in rewards)
        {
            string[] rewardChild = item.Split(new char[] { ':' });
            int itemModelId = int.Parse(rewardChild[0]);
            int itemCount = int.Parse(rewardChild[1]);
            RewardItemInfo itemInfo = new RewardItemInfo(itemModelId, itemCount);
            rewardlist.SetValue(itemInfo, i);
            i++;
        }
        return rewardlist;
    }
    #endregion
}
