/*
 * Holds the player's monthly sign-in state and rebuilds it from server responses. DealWithSignData
 * copies the header fields marked as specified and recreates one record per configured day of the
 * month. It then overwrites records from the response's comma-separated entries. Each record holds
 * an EBtnStatus code, getSignCount counts the days marked signed, and SignUtil.checkLegal screens
 * every entry before it is applied.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


[Serializable]
public class SignDataMgr
{
    public int year;
    public int month;
    public int reSignCount;
    /// <summary>
    /// Set true by ChangeRecord when an entry reports the current day; only setSignable sets it
    /// back.
    /// </summary>
    private bool isSignable;
    public string currentSignRewardId;
    public int signNum;
    public int requireSignNum;
    /// <summary>
    /// Keys are year_month_day without zero padding; values are EBtnStatus codes.
    /// </summary>
    public Dictionary<string, int> signRecords;

    public SignDataMgr()
    {
        // Defaults to today's year and month until a response supplies them.
        year = System.DateTime.Today.Year;
        month = System.DateTime.Today.Month;
        signRecords = new Dictionary<string, int>();
    }

    public void setSignable(bool value)
    {
        isSignable = value;
    }

    public bool getSignable()
    {
        return isSignable;
    }

    public static SignDataMgr GetMyself()
    {
        tagPlayerData tagData = NSGameData.GameData.MainRole;
        return tagData.GetSignDataMgr();
    }

    public bool DealWithSignData(SignService.MsgSignResponse RecvMsg)
    {
        List<string> recvistList = RecvMsg.tagSignData;

        // Only fields flagged as specified are overwritten, so an omitted field keeps its previous
        // value.
        if (RecvMsg.yearSpecified)
        {
            year = RecvMsg.year;
        }
        if (RecvMsg.monthSpecified)
        {
            month = RecvMsg.month;
        }
        if (RecvMsg.reSignCountSpecified)
        {
            reSignCount = RecvMsg.reSignCount;
        }
        if (RecvMsg.currentSignRewardIdSpecified)
        {
            currentSignRewardId = RecvMsg.currentSignRewardId;
        }
        if (RecvMsg.signNumSpecified)
        {
            signNum = RecvMsg.signNum;
        }
        if (RecvMsg.requireSignNumSpecified)
        {
            requireSignNum = RecvMsg.requireSignNum;
        }

        bool initResult = true;
        bool dealResult = false;
        // If year or month is 0, the old records are kept and initResult stays true.
        if (year != 0 && month != 0)
        {
            initResult = InitRecord(year, month);//有趣，需要判定年月
        }

        dealResult = SetDataToRecord(recvistList);
        // True only if at least one day was configured (or init was skipped) and the response held
        // at least one entry.
        return initResult && dealResult;
    }
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="year"></param>
    /// <param name="month"></param>
    /// <returns></returns>
    private bool InitRecord(int year, int month)
    {
        bool isInitSuccess = false;
        // Clearing drops every earlier status, so the records cover only this month.
        signRecords.Clear();
        // DateTime.DaysInMonth throws ArgumentOutOfRangeException for a month outside 1 to 12.
        int dayCount = DateTime.DaysInMonth(year, month);
        for (int item_DayNum = 0; item_DayNum < (dayCount); item_DayNum++)//去多
        {
            // For a 30-day month the keys end in _1 through _30; days without a sign config get no
            // record.
            string key = year + "_" + month + "_" + (item_DayNum + 1);
            CONFIG_sign.sign signCfg = CONFIG_sign.sign.GetByKey(key);//count以此为主
            if (signCfg == null)
            {
                continue;
            }
            int value = EBtnStatus.NOT_SIGN;//外面用count为主
            signRecords.Add(key, value);
            isInitSuccess = true;
        }
        return isInitSuccess;
    }

    /// <summary>
    /// 把服务器返回回来的数据分条处理
    /// </summary>
    /// <param name="signList">返回回来的数组</param>
    private bool SetDataToRecord(List<string> signList)
    {
        bool isChanged = false;
        // A null or empty list leaves the records as initialised and returns false.
        if (signList == null || signList.Count == 0)
        {
            Debug.Log("签到回传数据为空");
        }
        else
        {
            for (int i = 0; i < signList.Count; i++)
            {
                string singleData = signList[i];
                ChangeRecord(singleData);

            }
            // True once any entries were processed, even if every one was rejected.
            isChanged = true;
            GameDebug.Log("签到数据已经加载完毕");
        }
        return isChanged;
    }
    /// <summary>
    /// 改变单条签到数据字段
    /// </summary>
    /// <param name="strData"></param>
    private void ChangeRecord(string strData)
    {
        // Each entry is expected in the form key,first,second.
        string[] chgResult = strData.Split(',');
        if (SignUtil.checkLegal(chgResult) == true)//对字符串数据进行了细分
        {
            string key = chgResult[0];//第一栏为id
            bool curSignStatus = int.Parse(chgResult[1]) == 1&&int.Parse(chgResult[2]) == 1;//第二栏为当前签到计数
            bool sunSignable = int.Parse(chgResult[1]) == 0 && int.Parse(chgResult[2]) == 0;
            bool doubleSignable = int.Parse(chgResult[1]) == 1 && int.Parse(chgResult[2]) == 0;
            bool resignable = int.Parse(chgResult[1]) == 0 && int.Parse(chgResult[2]) == 1;//第三栏为补签计数
            // The two flags map as (1,1) CURRENT, (0,0) SIGN_YET, (1,0) DOUBLE_ABLE and (0,1)
            // RESIGNABLE, so "k,1,0" sets DOUBLE_ABLE. A first value such as 2 falls through to
            // the log branch.
            if (curSignStatus)
            {
                // The indexer also adds the key if InitRecord did not create it.
                signRecords[key] = EBtnStatus.CURRENT;
                isSignable = true;
            }
            else if (sunSignable)
            {
                signRecords[key] = EBtnStatus.SIGN_YET;
            }
            else if (doubleSignable)
            {
                signRecords[key] = EBtnStatus.DOUBLE_ABLE;
            }
            else if (resignable)
            {
                signRecords[key] = EBtnStatus.RESIGNABLE;
            }
            else
            {
                Debug.Log("传送数据有误或者被修改");
            }
        }

    }

    public int getSignCount()
    {
        int count = 0;
        foreach (var item in signRecords)
        {
            // Only SIGN_YET and DOUBLE_ABLE count as signed; CURRENT, RESIGNABLE and NOT_SIGN do
            // not.
            if (item.Value == EBtnStatus.SIGN_YET || item.Value == EBtnStatus.DOUBLE_ABLE)
            {
                count++;
            }
        }
        return count;
    }

}





/// <summary>
/// Status codes stored as values in signRecords.
/// </summary>
public class EBtnStatus
{
    public const int CURRENT = 1;
    public const int DOUBLE_ABLE = 2;
    public const int RESIGNABLE = 3;
    public const int NOT_SIGN = 4;
    public const int SIGN_YET = 5;
}

public class SignUtil
{
    /// <summary>
    /// Accepts an entry only if it has exactly three fields, a key present in the sign config, a
    /// numeric second field and a third field of 0 or 1.
    /// </summary>
    public static bool checkLegal(string[] strData)
    {

        if (strData.Length != 3)
        {
            GameDebug.Log("签到数据返回的格式不对");
            return false;
        }
        string key = strData[0];
        CONFIG_sign.sign signCfg = CONFIG_sign.sign.GetByKey(key);
        if (signCfg == null)
        {
            GameDebug.Log("签到数据返回的ID，无效" + key);
            return false;
        }
        if (!GameUtil.isNumberic(strData[1]))
        {
            GameDebug.Log("签到数据返回的剩余签到次数，无效" + key);
            return false;
        }
        // Short-circuit evaluation means int.Parse runs only after the numeric check passes.
        if (!GameUtil.isNumberic(strData[2]) || int.Parse(strData[2]) > 1 || int.Parse(strData[2]) < 0)
        {
            GameDebug.Log("签到数据返回的补签标签，无效" + key);
            return false;
        }
        return true;
    }
}
