/*
 * Static helpers for the group-secret screens: text read from the text config, asset paths, time
 * formatting, icon and config lookups, cost and key-recovery tips, sorting, and hero filtering.
 * Most methods read a config through ICfgHelper or a data holder singleton, then either compute a
 * value or set a widget directly. Beyond the static fields, they keep no state of their own.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GroupSecretUtil
{
    //一些写死的字符串
    public static string BuyKeyTips = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("596").Text;
    public static string GroupCheck = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("597").Text;
    public static string BuyKeyLimit = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("598").Text;
    public static string ChooseSecretFinish = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("599").Text;
    public static string MatchSuccess = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("600").Text;
    public static string ExitGroup = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("601").Text;
    public static string BattleLimit = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("602").Text;
    public static string ResHeroLimit = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("603").Text;
    public static string GainRewardFirst = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("604").Text;
    //资源掉落头像的路径
    public static string dropHeadPath = "Assets/UIPrefab/MainCity/GroupSecret/Part_GroupSecretDropHead.prefab";
    //秘境资源锻造背景的路径
    public static string forgeFx = "Assets/Effect/Fx/UI/Fx_Forge_Magnifying.prefab";
    /// <summary>
    /// 获取剩余时间
    /// </summary>
    /// <param name="cd"> 当前剩余的秒数</param>
    /// <returns></returns>
    public static string GetTimeStr(int cd)
    {
        // Only the Hours, Minutes and Seconds parts are printed, so whole days are dropped: 3725
        // gives "01:02:05", while 90000 (25 hours) gives "01:00:00".
        TimeSpan ts = new TimeSpan(0, 0, cd);
        string str = $"{ts.Hours:D2}:{ts.Minutes:D2}:{ts.Seconds:D2}";
        return str;
    }

    public static string GetTowerHeroItemPath()
    {
        return "Assets/UIPrefab/MainCity/Tower/UI_TowerHeroItem.prefab";
    }

    public static Texture2D LoadHeadIcon(string imageId)
    {
        CONFIG_setting.headCfg cfg = HeadCfgHelper.GetHeadCfgByImageId(imageId);
        // The texture is loaded by the head config's sprite name with ".png" appended.
        Texture2D tex2D = AssetManager.Instance.LoadRes(cfg.spriteName + ".png", typeof(Texture2D)) as Texture2D;
        return tex2D;
    }

    public static int GetPower(SecretBaseInfoSynData data, SecretTeamInfoSynData teamData)
    {
        int power = 0;
        // Logs an error and reports 0 when there is no team or no defend entry under key 1;
        // otherwise the result is that entry's DefendFighting.
        if (teamData == null)
        {
            GameDebug.LogError("秘境防守界面，防守队伍是空的");
            return 0;
        }

        if (!teamData.DefendMap.ContainsKey(1))
        {
            GameDebug.LogError("找不到驻守信息");
            return 0;
        }
        power = teamData.DefendMap[1].TeamInfo.DefendFighting;
        return power;
    }

    public static void ChooseIcon(UISprite sprite, SecretBaseInfoSynData synData)
    {
        string iconStr = string.Empty;
        string atlasPath = string.Empty;
        // The main tag uses the single main-view config; every other view type looks up the
        // resource config by its CfgId.
        if (synData.ViewType == GroupSecretViewType.Main)
        {
            GroupSecretMainViewCfg cfg = ICfgHelper<GroupSecretMainViewCfgHelper, GroupSecretMainViewCfg>.instance.GetOnlyOneCfg();
            iconStr = cfg.Icon;
            atlasPath = string.Format("Assets/UIPrefab/Textures/{0}.prefab", cfg.Atlas);
        }
        else
        {
            GroupSecretResourceCfg cfg = ICfgHelper<GroupSecretResourceCfgHelper, GroupSecretResourceCfg>.instance.GetCfg(synData.CfgId.ToString());
            iconStr = cfg.Icon;
            atlasPath = string.Format("Assets/UIPrefab/Textures/{0}.prefab", cfg.Atlas);
        }
        sprite.spriteName = iconStr;
    }

    public static void ChooseIconWithResourceCfg(UISprite sprite, GroupSecretResourceCfg cfg)
    {
        string iconStr = cfg.Icon;
        string atlasPath = string.Format("Assets/UIPrefab/Textures/{0}.prefab", cfg.Atlas);
        sprite.spriteName = iconStr;
    }

    public static void UpdateDropHeadAnimatorStatus(GameObject dropHead, bool status)
    {
        Animator an = dropHead.FindCom("SpriteBack/PointMid").GetComponent<Animator>();
        an.enabled = status;
        // The sound effect plays only when the animator is switched on.
        if (status)
        {
            GameFramework.SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_GroupSecret_01.mp3", true);
        }
    }

    /// <summary>
    /// 获取匹配花费
    /// </summary>
    public static int CalMatchEnemyCost()
    {
        UserGroupSecretBaseData baseData = UserGroupSecretBaseDataHolder.Instance.getUserGroupSecretBaseData();
        GroupSecretBaseCfg dynamicCfg = ICfgHelper<GroupSecretBaseCfgHelper, GroupSecretBaseCfg>.instance.GetOnlyOneCfg();
        // The price depends on the user's MatchTimes count.
        int cost = dynamicCfg.CalMatchPriceByCount(baseData.MatchTimes);
        return cost;
    }

    public static int SortData(SecretBaseInfoSynData arg1, SecretBaseInfoSynData arg2)
    {
        // Sorts by ascending ViewType first; within the same type the later CreatTime comes first,
        // so creation times 100 and 200 return 1 and put the 200 entry ahead.
        int sortByViewType = SortUtil.CompareAscending((int)arg1.ViewType, (int)arg2.ViewType);
        if (sortByViewType == 0)
        {
            if (arg1.CreatTime < arg2.CreatTime)
            {
                return 1;
            }
            else if (arg1.CreatTime > arg2.CreatTime)
            {
                return -1;
            }

            return 0;
        }

        return sortByViewType;
    }

    public static int MatchOneItem(string configStr, int count)
    {
        string[] arr = configStr.Split(',');
        // A count past the end reuses the last price: with "10,20,50", count 1 gives 20 and count
        // 5 gives 50. A negative count matches no index, logs an error and returns 0.
        if (count >= arr.Length)
        {
            return int.Parse(arr[arr.Length - 1]);
        }
        else
        {
            for (int i = 0; i < arr.Length; i++)
            {
                if (count == i)
                {
                    return int.Parse(arr[i]);
                }
            }
        }
        GameDebug.LogError("匹配不到价格");
        return 0;
    }

    public static string GetTips()
    {
        GroupSecretBaseCfg dynacfg = ICfgHelper<GroupSecretBaseCfgHelper, GroupSecretBaseCfg>.instance.GetOnlyOneCfg();
        UserGroupSecretBaseData baseData = UserGroupSecretBaseDataHolder.Instance.getUserGroupSecretBaseData();
        int timeInterval = ICfgHelper<PublicDataCfgHelper, PublicDataCfg>.instance.GetPublicDataValueById(8);
        // Seconds until the next key: the interval in minutes times 60, minus the server-time gap
        // since the last recovery divided by 1000, clamped at 0.
        int itemSpanTime = (int) (timeInterval*60 -( TimeUtil.GetServerTime() - baseData.LastRecoveryTime)/1000);
        itemSpanTime = Mathf.Max(0, itemSpanTime);
        // Seconds until the keys are full: whole intervals for the keys still missing after the
        // next one, plus the time to the next key. With interval 30, limit 5, 2 keys and 600 s
        // elapsed, this gives 1200 s and 1800×2+1200 = 4800 s, shown as "01:20:00".
        var secondSpan = timeInterval * 60 * (dynacfg.KeyRecoveryLimit - baseData.KeyCount - 1) + itemSpanTime;
        secondSpan = Mathf.Max(0, secondSpan);
        // The clock text uses the device's local time, not the server time used above.
        var currentTimeStr = DateTime.Now.ToString("HH:mm:ss");
        var KeyCountStr = $"{baseData.BuyKeyTimes}/{dynacfg.BuyKeyLimit}";
        var itemSpanTimeStr = GetTimeStr(itemSpanTime);
        var secondSpanStr = GetTimeStr(secondSpan);
        var desc = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("605").Text, timeInterval);
        string str = string.Empty;
        // At or above the recovery limit, the full template gets only the clock and the bought-key
        // count; otherwise the two countdowns and the interval text are added.
        if (baseData.KeyCount >= dynacfg.KeyRecoveryLimit)
        {
            str = string.Format(dynacfg.TipsFull, currentTimeStr, KeyCountStr);
        }
        else
        {
            str = string.Format(dynacfg.TipsUnFull, currentTimeStr, KeyCountStr, itemSpanTimeStr, secondSpanStr, desc);
        }
       
        return str;
    }

    public static GroupSecretResourceCfg GetCfgByResTypeAndGrid(GroupSecretResType resType, GroupSecretResGrid grid)
    {
        List<GroupSecretResourceCfg> cfgs = ICfgHelper<GroupSecretResourceCfgHelper, GroupSecretResourceCfg>.instance.GetAllCfg();
        for (int i = 0; i < cfgs.Count; i++)
        {
            // Returns the first config that matches both resource type and grid, or null when none
            // does.
            if (cfgs[i].ResType == (int)resType && cfgs[i].GridId == (int)grid)
            {
                return cfgs[i];
            }
        }

        return null;
    }

    public static CONFIG_GroupSecret.GroupSecretLevelGetResCfg GetLevelGetResCfg(GroupSecretResourceCfg cfg)
    {
        // Stays null when no entry of the group is at or below the role level. At role level 30
        // with group entries at 10, 20 and 40 in that order, 10 is taken, 20 replaces it and 40 is
        // skipped.
        var result = default(CONFIG_GroupSecret.GroupSecretLevelGetResCfg);

        var roleLevel = NSGameData.GameData.MainRole.Level;
        var lastMatchLevel = roleLevel;

        var levelGroupCfgs = CONFIG_GroupSecret.GroupSecretLevelGetResCfg.Values();

        foreach (var e in levelGroupCfgs)
        {
            if (e == null) continue;

            // The first entry at or below the role level is taken; after that only an entry with a
            // level not lower than the last match replaces it, so the highest such level wins.
            if (cfg.LevelGroupId == e.levelGroupId && roleLevel >= e.level && (result == null || e.level >= lastMatchLevel))
            {
                lastMatchLevel = e.level;

                result = e;
            }
        }

        return result;
    }

    public static bool CheckIfInGroup()
    {
        return UserGroupDataHolder.Instance.hasGroup();
    }

    public static void FilerHeroList(List<tagRoleData> allHeroList)
    {
        GroupSecretBaseCfg cfg = ICfgHelper<GroupSecretBaseCfgHelper, GroupSecretBaseCfg>.instance.GetOnlyOneCfg();
        // Walking from the end means a removal never skips the element that shifts into the
        // removed slot.
        for (int i = allHeroList.Count - 1; i >= 0; i--)
        {
            if (allHeroList[i].Level < cfg.HeroLvLimit)
            {
                allHeroList.Remove(allHeroList[i]);
            }
        }
    }

    public static int GetLessHeroCount()
    {
        int lvLimit = ICfgHelper<GroupSecretBaseCfgHelper, GroupSecretBaseCfg>.instance.GetOnlyOneCfg().HeroLvLimit;
        int currHeroCount = NSGameData.GameData.Instance.GetHeroCount(lvLimit);
        int defendingHeroCount = UserGroupSecretTeamDataHolder.Instance.GetTeamData().DefendHeroList.Count;
        // One defending hero is not subtracted: a count of 10 from GetHeroCount with 3 defending
        // heroes returns 10 - 2 = 8.
        if (defendingHeroCount != 0) defendingHeroCount--;
        return currHeroCount - defendingHeroCount;
    }
}
