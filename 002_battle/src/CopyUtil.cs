/*
 * Stores and reads a team's hero ids under a per-user key chosen by level type, and parses an
 * "id,count" string into a TagItemInfo.
 */
using System;
using System.Collections.Generic;
using NSGameData;
using UnityEngine;

public class CopyUtil
{

    /// <summary>
    /// Gets the local team. 得到缓存里存好的队伍ID
    /// </summary>
    /// <returns>The local team.</returns>
    /// <param name="levelType">Level type.</param>
	/// <param name="team">Team.</param>
    public static List<string> GetLocalTeam(int levelType, int team)
    {
        string key = GetLocalKey(levelType, team);
        // An empty key means this level type has no saved team, so null is returned.
        if (key == string.Empty)
            return null;
        return LocalDataMgr.instance.GetObject<List<string>>(key);
    }

    /// <summary>
    /// 保存队伍数据。储存已经编辑好的数据在缓存
    /// </summary>
    /// <param name="levelType">Level type.</param>
    /// <param name="listHeroId">List hero identifier.</param>
    internal static void SetLocalTeam(int levelType, int team, List<string> listHeroId)
    {
        LocalDataMgr.instance.SetObject(GetLocalKey(levelType, team), listHeroId);
        // PlayerPrefs.Save writes Unity's preferences to disk right after storing.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The key is the current user's id plus a suffix: Normal, Elite and TeamStorm share one, Peak
    /// adds the team number, and any other level type gives an empty string.
    /// </summary>
    public static string GetLocalKey(int levelType, int team)
    {
        string uid = GameData.MainRole.UserId;
        string key = string.Empty;
        switch (levelType)
        {
            case (int)CopyCfg.LevelType.Normal:
            case (int)CopyCfg.LevelType.Elite:
            case (int)CopyCfg.LevelType.TeamStorm:
                key = uid + "Normal";
                break;

            case (int)CopyCfg.LevelType.Activity:
                key = uid + "TRIAL";
                break;

            case (int)CopyCfg.LevelType.Celestial:
                key = uid + "CELES";
                break;
            case (int)CopyCfg.LevelType.Peak:
                key = uid + "PEAK" + team;
                break;


        }

        return key;

    }


    /// <summary>
    /// Expects exactly two parts that GameUtil.isNumberic accepts: "1001,5" gives id 1001 and count
    /// 5, while "1001" or "1001,5,2" logs an error and returns null.
    /// </summary>
    public static TagItemInfo DepartStringToItemInfo(string itemInfoString)
    {
        TagItemInfo itemInfo = null;
        string[] itemInfoArr = itemInfoString.Split(',');

        bool isNum = true;
        if (itemInfoArr.Length != 2)
        {
            isNum = false;
        }
        for (int i = 0; i < itemInfoArr.Length; i++)
        {
            bool isNumber = GameUtil.isNumberic(itemInfoArr[i]);
            if (!isNumber)
            {
                isNum = false;
                break;
            }
        }
        if (isNum)
        {
            itemInfo = new TagItemInfo();
            itemInfo.itemID = int.Parse(itemInfoArr[0]);
            itemInfo.itemNum = int.Parse(itemInfoArr[1]);
        }
        else
        {
            Debug.LogError("回传的字符串不合法, 格式应为：806001,10 记录 物品ID,物品数量， 回传的数据为： " + itemInfoString);
        }
        return itemInfo;
    }
}
