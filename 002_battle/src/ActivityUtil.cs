/*
 * Shared helpers for the activity UI: prefab path constants, parsing of compact time strings into
 * timestamps, countdown labels driven by ActivityTimeCD, filling and recycling reward sub-item
 * objects, reward pop-ups built from gift config or goods lists, status ordering, NGUI color
 * markup and localized text lookups. Sub-items are used as a cycle: GetSubItemGOFromCache hands
 * out objects by index, SetSubItemReward fills them, and PartItemInCacheListToPool empties and
 * hides them for the next refresh.
 */
using GameFramework;
using System.Collections.Generic;
using UnityEngine;
using CONFIG_RewardInfoCfg;
using System;

public class ActivityUtil
{
    public const string commonContainerPrefabPath = "Assets/UIPrefab/MainCity/Activity/Part_SubItemContainer.prefab";
    public const string commonSubItemPrefabPath = "Assets/UIPrefab/MainCity/Activity/Part_CommondItem.prefab";
    public const string commonTitlePrefabPath = "Assets/UIPrefab/MainCity/Activity/Part_ActivityCountTypeTitle.prefab";

    public const string PartRateTypeItemPrefabPath = "Assets/UIPrefab/MainCity/Activity/UI_DoubleDrop.prefab";
    public const string PartMonthCardContainerPrefabPath = "Assets/UIPrefab/MainCity/Activity/Part_MonthCard.prefab";
    public const string PartMonthCardTitlePrefabPath = "Assets/UIPrefab/MainCity/Activity/Part_MonthCardTitle.prefab";

    public const string activityProgressPrefabPath = "Assets/UIPrefab/MainCity/Activity/UI_ActivityProgress.prefab";

    public const string exchangeSubItemPrefabPath = "Assets/UIPrefab/MainCity/Activity/Part_ExchangeItem.prefab";

    public const string rankTypeContainerPrefabPath = "Assets/UIPrefab/MainCity/Activity/UI_FightCompare.prefab";
    public const string rankTypeSubItemPrefabPath = "Assets/UIPrefab/MainCity/Activity/Part_FightCompareItem.prefab";

    public const string dailyDiscountContainerPrefabPath = "Assets/UIPrefab/MainCity/Activity/UI_HappyBuy.prefab";
    public const string dailyDiscountSubItemPrefabPath = "Assets/UIPrefab/MainCity/Activity/Part_HappyBuyItem.prefab";

    public const string redEnvelopeContainerPrefabPath = "Assets/UIPrefab/MainCity/Activity/UI_RedPacket.prefab";

    public const string PartDailyChargeSubItenPrefabPath = "Assets/UIPrefab/MainCity/Activity/Part_DailyChargeItem.prefab";

    public const string PartRetrieveRewardItemPrefabPath = "Assets/UIPrefab/MainCity/Activity/Part_RetrieveRewardItem.prefab";

    public const string RetrieveRewardTitlePrefabPath = "Assets/UIPrefab/MainCity/Activity/UI_RetrieveReward.prefab";

    public const string RechargeRankPrefabPath = "Assets/UIPrefab/MainCity/Activity/UI_RechargeRank.prefab";

    public const string RechargeRankItemPrefabPath = "Assets/UIPrefab/MainCity/Activity/Part_RechargeRankItem.prefab";



    /// <summary>
    /// Reads a yyyyMMddHHmm string by position: four digits of year, then two each of month, day,
    /// hour and minute, with seconds fixed at 0, and converts the result through
    /// TimeUtil.GetTimeStamp. Strings shorter than 12 characters throw ArgumentOutOfRangeException,
    /// non-digits throw FormatException, and extra characters are ignored.
    /// </summary>
    public static long GetDateTimeByStr(string dateStr)
    {
        int year = int.Parse(dateStr.Substring(0, 4));
        int month = int.Parse(dateStr.Substring(4, 2));
        int day = int.Parse(dateStr.Substring(6, 2));
        int hour = int.Parse(dateStr.Substring(8, 2));
        int minute = int.Parse(dateStr.Substring(10, 2));
        DateTime time = new System.DateTime(year, month, day, hour, minute, 0);
        return TimeUtil.GetTimeStamp(time);
    }
    /// <summary>
    /// Same positional parsing as GetDateTimeByStr, but returns the DateTime without converting it
    /// to a timestamp.
    /// </summary>
    public static DateTime GetDataTime(string dateStr)
    {
        int year = int.Parse(dateStr.Substring(0, 4));
        int month = int.Parse(dateStr.Substring(4, 2));
        int day = int.Parse(dateStr.Substring(6, 2));
        int hour = int.Parse(dateStr.Substring(8, 2));
        int minute = int.Parse(dateStr.Substring(10, 2));
        DateTime time = new System.DateTime(year, month, day, hour, minute, 0);
        return time;
    }

    /// <summary>
    /// Reads an HHmmss string and places it on the current server date, so "143005" becomes
    /// 14:30:05 of today's server date before the timestamp is taken.
    /// </summary>
    public static long GetDateTimeByStrForHours(string hourStr)
    {
         int hour = int.Parse(hourStr.Substring(0, 2));
        int minute = int.Parse(hourStr.Substring(2, 2));
        int second = int.Parse(hourStr.Substring(4, 2));
        DateTime date = TimeUtil.GetServerDate();
        DateTime time = new System.DateTime(date.Year, date.Month, date.Day, hour, minute, second,0);
        return TimeUtil.GetTimeStamp(time);
    }

    /// <summary>
    /// Sets the label for one of three cases. Before startTime it shows the not-started text. At or
    /// after endTime it shows the over text and stops the countdown. Otherwise it starts a
    /// per-second countdown that runs until endTime.
    /// </summary>
    public static void UpdateTitleCD(UILabel activityTimeCD, ActivityTimeCD CDComponent, long startTime, long endTime)
    {
        activityTimeCD.text = string.Empty;

        string activitynotStart = CodeChineseHelper.instance.GetCfg("244").Text;
        string activityOver = CodeChineseHelper.instance.GetCfg("247").Text;
        int CDTime = 0;
        // Splits the remaining seconds into days, hours, minutes and seconds for text 248; 90061
        // seconds gives 1 day, 1 hour, 1 minute and 1 second.
        System.Action<int> CDBack = (int cd) =>
        {
            TimeSpan time = new TimeSpan(0, 0, cd);
            string timeString = string.Format(CodeChineseHelper.instance.GetCfg("248").Text, (int)time.TotalDays, time.Hours, time.Minutes, time.Seconds);
            activityTimeCD.text = timeString;
        };

        System.Action end = () =>
        {
            activityTimeCD.text = activityOver;
        };

        if (TimeUtil.GetServerTime() < startTime)
        {
            activityTimeCD.text = activitynotStart;
        }
        else if (TimeUtil.GetServerTime() >= endTime)
        {
            activityTimeCD.text = activityOver;
            CDComponent.ClearCDTime();
        }
        else //正常开始计时
        {
            // The timestamps are treated as milliseconds and the division truncates, so 90500 ms
            // left gives 90 seconds.
            CDTime = (int)((endTime - TimeUtil.GetServerTime()) / 1000);        //换算为秒
            CDComponent.ResetCDTime(CDTime, CDBack, end);     //一秒一回调
        }

    }

    /// <summary>
    /// Looks up the gift config and adds one item icon per gift entry under the BonusDetails child,
    /// each showing a tip when pressed. It then repositions the UITable so the new icons lay out.
    /// An unknown giftId is logged and the child is left as it was.
    /// </summary>
    public static void SetSubItemReward(string giftId, GameObject subItemGO)
    {
        List<GameObject> commonDetailList = GameObjectExtension.FindCom(subItemGO, "BonusDetails").GetAllChild().ToList();
        ComGiftCfg giftCfg = ComGiftCfgHelper.instance.GetCfg(giftId);
        if (giftCfg == null)
        {
            UnityEngine.Debug.LogError(string.Format(CodeChineseHelper.instance.GetCfg("249").Text, giftId));
            return;
        }
        GameObject BonusDetails = GameObjectExtension.FindCom(subItemGO, "BonusDetails");
        for (int i = 0; i < giftCfg.GiftList.Count; i++)
        {
            GiftCount giftCount = giftCfg.GiftList[i];
            PartItemIcon iteIcon=PartItemIcon.GetItemIcon(BonusDetails.transform, true, true);
            iteIcon.bPressShowTip = true;
           
            // GiftId is stored as a string and must parse as an integer item id.
            iteIcon.SetData(int.Parse(giftCount.GiftId), giftCount.Count, false);
        }
        GameObjectExtension.FindCom(subItemGO, "BonusDetails").GetComponent<UITable>().Reposition();
    }

    /// <summary>
    /// Reuses the cached object at index or, past the end of the cache, creates one under
    /// containerGO from the pooled prefab and appends it. Indexes are expected to run 0, 1, 2 in
    /// order. With two cached objects, asking for index 5 appends at position 2, and a later call
    /// with index 2 returns that same object.
    /// </summary>
    public static GameObject GetSubItemGOFromCache(int index, List<GameObject> subItemGOCacheList, GameObject containerGO, string subItemPrefabPath = ActivityUtil.commonSubItemPrefabPath)
    {
        GameObject subItemGO;

        if (index >= subItemGOCacheList.Count)
        {
            //生成新的
            subItemGO = GameFramework.UIUtility.AddChildToTarget(containerGO, GameFramework.UIPoolManager.Instance.GetUIPrefab(subItemPrefabPath, ViewID.ActivityMain), false);
            subItemGOCacheList.Add(subItemGO);
        }
        else
        {
            //从cache拿出出来用
            subItemGO = subItemGOCacheList[index];
        }

        // Reused objects may have been hidden by PartItemInCacheListToPool, so each one is
        // reactivated here.
        subItemGO.SetActive(true);

        return subItemGO;
    }

    /// <summary>
    /// Returns every reward icon under each cached object's BonusDetails to the common pool and
    /// hides the object. The object stays in the list so GetSubItemGOFromCache can reuse it by
    /// index.
    /// </summary>
    public static void PartItemInCacheListToPool(List<GameObject> subItemGOCacheList)
    {
        //按顺序用, 用完把缓存的条目回池
        for (int i = 0; i < subItemGOCacheList.Count; i++)
        {
            GameObject rewardPartBonusDetails = GameObjectExtension.FindCom(subItemGOCacheList[i], "BonusDetails");
            GameUtil.DeleteAllChildrenToCommonPool(rewardPartBonusDetails.transform);
            subItemGOCacheList[i].SetActive(false);
        }
    }


    /// <summary>
    /// Converts each entry of the gift config into a TagItemInfo with parsed item id and count,
    /// then opens the general activity reward view; toPopupList is passed inverted as the view's
    /// last argument.
    /// </summary>
    public static void ShowRewardListPopUpView(string giftId, bool toPopupList = false)
    {
        object[] param = new object[] { "haha" };
        ComGiftCfg giftCfg = ComGiftCfgHelper.instance.GetCfg(giftId);
        List<TagItemInfo> tagItemList = new List<TagItemInfo>();
        foreach (GiftCount gift in giftCfg.GiftList)
        {
            TagItemInfo item = new TagItemInfo();
            item.itemID = int.Parse(gift.GiftId);
            item.itemNum = gift.Count;
            tagItemList.Add(item);
        }
        ShowRewardLogic.ShowRewardView(RewardInfoCfg.RewardID.GeneralActivity, tagItemList, true, string.Empty, null, true, param, true, false, null, !toPopupList);
    }
    /// <summary>
    /// Builds the same pop-up from configured goods, whose ids are already integers.
    /// </summary>
    public static void ShowRewardListPopUpView(List<ActivityCfgGoods> cfgGoods, bool toPopupList = false)
    {
        List<TagItemInfo> tagItemList = new List<TagItemInfo>();
        for (int i = 0; i < cfgGoods.Count; i++)
        {
            TagItemInfo item = new TagItemInfo();
            item.itemID = cfgGoods[i].GoodsId;
            item.itemNum = cfgGoods[i].GoodsCount;
            tagItemList.Add(item);
        }
        object[] param = new object[] { "haha" };
        ShowRewardLogic.ShowRewardView(RewardInfoCfg.RewardID.GeneralActivity, tagItemList, true, string.Empty, null, true, param, true, false, null, !toPopupList);
    }

    /// <summary>
    /// Comparator that puts Finish statuses last and CanTake first, leaving all other pairs equal.
    /// CanTake against Finish returns -1 from the second check, so CanTake sorts ahead; Finish
    /// against Finish falls through to 0.
    /// </summary>
    public static int SortActivityStatus(ActivityStatus s1, ActivityStatus s2)
    {
        if (s1 == ActivityStatus.Finish && s2 != ActivityStatus.Finish)
        {
            return 1;
        }
        else if (s1 != ActivityStatus.Finish && s2 == ActivityStatus.Finish)
        {
            return -1;
        }
        else if (s1 == ActivityStatus.CanTake && s2 != ActivityStatus.CanTake)
        {
            return -1;
        }
        else if (s1 != ActivityStatus.CanTake && s2 == ActivityStatus.CanTake)
        {
            return 1;
        }
        return 0;
    }

    public static string StrRedColor(string str)
    {
        return StrColor("ff0000", str);
    }
    public static string StrBlackColor(string str)
    {
        return StrColor("2f2f2f", str);
    }
    public static string StrGreenColor(string str)
    {
        return StrColor("25ae00", str);
    }


    /// <summary>
    /// Wraps text in NGUI color markup: StrColor("ff0000", "x") gives "[ff0000]x[-]", where [-]
    /// restores the previous color.
    /// </summary>
    public static string StrColor(string color, string str)
    {
        return string.Format("[{0}]{1}[-]", color, str);
    }

    /// <summary>
    /// Maps each listed career to its localized name by text key; any other value gets the text
    /// under key 251.
    /// </summary>
    public static string GetCarrerName(eCareerType career)
    {
        string CarrerName = string.Empty;
        switch (career)
        {
            case eCareerType.Magican:
                CarrerName = CodeChineseHelper.instance.GetCfg("71").Text;
                break;
            case eCareerType.Priest:
                CarrerName = CodeChineseHelper.instance.GetCfg("250").Text;
                break;
            case eCareerType.SwordsMan:
                CarrerName = CodeChineseHelper.instance.GetCfg("70").Text;
                break;
            case eCareerType.Warrior:
                CarrerName = CodeChineseHelper.instance.GetCfg("69").Text;
                break;
            default:
                CarrerName = CodeChineseHelper.instance.GetCfg("251").Text;
                break;
        }
        return CarrerName;
    }

    /// <summary>
    /// Only ranks 1 to 3 have a sprite name; any other rank gives an empty string.
    /// </summary>
    public static string GetRankTopNSprite(int n)
    {
        string spriteResult = string.Empty;
        switch (n)
        {
            case 1:
                spriteResult = "font_1st";
                break;
            case 2:
                spriteResult = "font_2nd";
                break;
            case 3:
                spriteResult = "font_3rd";
                break;
        }
        return spriteResult;
    }

    /// <summary>
    /// Removes every element for which condition is true, walking from the end so removals do not
    /// shift elements still to be checked. Each removal is logged as a configuration error with its
    /// type and CfgId, so T must implement IActivityItem or the cast gives null.
    /// </summary>
    public static void AFilter<T>(List<T> aList, Func<T, bool> condition)
    {
        for (int i = aList.Count - 1; i >= 0; i--)
        {
            if (condition(aList[i]) == true)
            {
                var item = aList[i] as IActivityItem;
                GameDebug.LogError(string.Format("配置错误: type:{0}; cfgId:{1}", item.ToString(), item.CfgId));
                aList.Remove(aList[i]);
            }
        }
    }

    /// <summary>
    /// Adds prefab under target as part of the ActivityMain view.
    /// </summary>
    public static GameObject AddPrefabToTarget(GameObject target, GameObject prefab)
    {
        return UIUtility.AddChildToTarget(target, prefab, true, ViewID.ActivityMain);
    }
}
