/*
 * Chooses which notices to show and formats marquee messages for the UI through a lazily created
 * single instance. getNoticeTypeList takes the NoticeCfg rows of one type and keeps those that
 * pass the time window and role level checks. For a marquee message, the PmdCfg row keyed by the
 * message id supplies a format string. ReplaceContent turns info values into coloured item names
 * or hero names depending on that row's type, and GetPmdClickEvent picks the click action from the
 * row id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CONFIG_mainmsg;

/// <summary>
//主信息工具类
/// </summary>
public class MainMsgHelper
{
    private static MainMsgHelper m_instance;

    public static MainMsgHelper Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new MainMsgHelper();
            }
            return m_instance;
        }
    }


    //\||一个类型有多条信息,取符合条件的一条 \\

    public List<NoticeCfg> getNoticeTypeList(int type)
    {
        List<NoticeCfg> result = new List<NoticeCfg>();
        bool passCheck;
        var retList = NoticeCfg.Get(obj => obj.Value.type == type);
        //首先排除掉时间和等级不符合要求的
        foreach (var item in retList)
        {
            passCheck = PassTimeCheck(item.Value) && PassLvCheck(item.Value);
            if (passCheck)
            {
                result.Add(item.Value);
            }
        }
        return result;
    }

    /// <summary> 信息推送时间是否达到要求 </summary>
    public static bool PassTimeCheck(NoticeCfg cfg)
    {
        // An empty rule means no time limit. Otherwise pushTime is split on ':'; rule 1 counts
        // days from the server open date, rule 2 compares absolute times, and any other first
        // number passes.
        if (string.IsNullOrEmpty(cfg.pushTime)) return true;

        string[] timeItems = cfg.pushTime.Split(':');

        int timeType = int.Parse(timeItems[0]);
        if (timeType == 1)  //时间类型 1 为：xx 号 至 xx 号  //这是以开服时间来算的  [还有一种是绝对时间的]
        {
            int start, end;
            start = int.Parse(timeItems[1]);
            end = int.Parse(timeItems[2]);
            UserData ud = NSGameData.GameData.GetUserDataByDataHolder();
            long openTimeStamp = ud.OpenTime;
            DateTime tmpDT = TimeUtil.GetDateByStamp(openTimeStamp);
            // Day offsets are anchored at 05:00 on the open day. For example, a server opened on
            // day D at 14:00 with rule "1:1:3" gives a window from D+1 05:00 to D+3 05:00, with
            // both ends included.
            DateTime zeroDT = new DateTime(tmpDT.Year, tmpDT.Month, tmpDT.Day, 5, 0, 0);
            //开服零点5点开始计时
            DateTime startDT = zeroDT.AddDays(start);
            DateTime endDT = zeroDT.AddDays(end);
            DateTime now = TimeUtil.GetServerDate();  //GetServerDate是带时区的
            if (startDT <= now && now <= endDT)
            {
                return true;
            }
            return false;
        }
        else if (timeType == 2)  //时间类型为 2 xx 月 xx 日活动  ( 这是绝对时间) 
        {
            //活动开始时间 结束时间  类型和活动副本配置表相同
            long startTime = ActivityUtil.GetDateTimeByStr(timeItems[1]);
            long endTime = ActivityUtil.GetDateTimeByStr(timeItems[2]);
            long nowT = TimeUtil.GetServerTime();  //这个获取的时候已经带时区 
            if (startTime <= nowT && nowT <= endTime)
            {
                return true;
            }
            return false;
        }
        return true;
    }

    /// <summary> 跑马灯推送等级是否达到要求 </summary>
    public static bool PassLvCheck(NoticeCfg cfg)
    {
        // Passes when the main role's level is at least pushLevel; a pushLevel of 0, which is also
        // the value of an unparsable cell, lets every level through.
        return NSGameData.GameData.MainRole.Level >= cfg.pushLevel;
    }


    /// <summary> 跑马灯推送对应活动是否已开启 </summary>
    public static bool PassActiCheck(NoticeCfg noticeCfg)
    {
        if (string.IsNullOrEmpty(noticeCfg.gotoType)) return true;

        // Only eGoToType.Activity is checked, with the second part as the activity id; any other
        // type, or an empty gotoType, counts as open.
        string[] strItem = noticeCfg.gotoType.Split(':');

        eGoToType type = (eGoToType)int.Parse(strItem[0]);
        if (type == eGoToType.Activity)
        {
            string actiID = strItem[1];
            //活动是否已开放
            return ActivityMainLogic.Instance.CheckSpecifyActivityOpen(actiID);
        }
        return true;
    }

    //\||跑马灯\\
    //根据id从配置表中获取一个跑马灯信息
    public PmdCfg getPmdCfg(int id)
    {
        // Config keys are strings, so id 24 becomes key "24".
        return PmdCfg.GetByKey("" + id);
    }

    public string getPmdInfo(MainMsg.MainMsgResponse cMsg, string textColor = "")
    {
        PmdCfg cfg = getPmdCfg(cMsg.id);
        if (cfg == null) { return cMsg.info1; }
        return ReplaceContent(cMsg, cfg, textColor);
    }

    public void GetPmdClickEvent(MainMsg.MainMsgResponse cMsg, out ChatService.eClickEvent clickEvent, out List<string> clickArg)
    {
        List<string> retArg = new List<string>();
        PmdCfg cfg = getPmdCfg(cMsg.id); if (cfg == null) { clickEvent = ChatService.eClickEvent.LOOKKPLAYER; clickArg = retArg; return; }

        // Row 2 maps to UNION with info2 as its argument and row 24 to TEAM with info1 and info4;
        // every other row, and a missing row, gets LOOKKPLAYER with an empty list.
        switch (cfg.id)
        {
            case 2:
                clickEvent = ChatService.eClickEvent.UNION; retArg.Add(cMsg.info2);
                clickArg = retArg;
                break;
            case 24:
                clickEvent = ChatService.eClickEvent.TEAM; retArg.Add(cMsg.info1); retArg.Add(cMsg.info4);
                clickArg = retArg;
                break;
            default: clickEvent = ChatService.eClickEvent.LOOKKPLAYER; clickArg = retArg; break;
        }
    }

    public string ReplaceContent(MainMsg.MainMsgResponse cMsg, PmdCfg cfg, string textColor = "")
    {
        string s1 = cMsg.info1;
        // Each info slot has its own list of type values for which it holds an item id. For
        // example, type 9 converts info1 to info4 but leaves info5, which converts only for type
        // 10.
        ReplaceSpecialItemID(ref s1, new[] { 6, 7, 8, 9, 10, 14, 15, 16 }, cfg.type, MainMsgParseType.GoodsId, textColor);//物品替换
        string s2 = cMsg.info2;
        ReplaceSpecialItemID(ref s2, new[] { 7, 8, 9, 10, 11, 15, 16 }, cfg.type, MainMsgParseType.GoodsId, textColor);//物品替换
        string s3 = cMsg.info3;
        ReplaceSpecialItemID(ref s3, new[] { 8, 9, 10, 12, 13 }, cfg.type, MainMsgParseType.GoodsId, textColor);//物品替换
        string s4 = cMsg.info4;
        ReplaceSpecialItemID(ref s4, new[] { 9, 10, 13 }, cfg.type, MainMsgParseType.GoodsId, textColor);//物品替换
        string s5 = cMsg.info5;
        ReplaceSpecialItemID(ref s5, new[] { 10 }, cfg.type, MainMsgParseType.GoodsId, textColor);//物品替换

        // Hero replacement runs after item replacement and applies only to info2 when the type is
        // 18; the empty lists never match.
        ReplaceSpecialItemID(ref s1, new int[] { }, cfg.type, MainMsgParseType.HeroTemplateId, textColor);//英雄替换
        ReplaceSpecialItemID(ref s2, new[] { 18 }, cfg.type, MainMsgParseType.HeroTemplateId, textColor);//英雄替换
        ReplaceSpecialItemID(ref s3, new int[] { }, cfg.type, MainMsgParseType.HeroTemplateId, textColor);//英雄替换
        ReplaceSpecialItemID(ref s4, new int[] { }, cfg.type, MainMsgParseType.HeroTemplateId, textColor);//英雄替换
        ReplaceSpecialItemID(ref s5, new int[] { }, cfg.type, MainMsgParseType.HeroTemplateId, textColor);//英雄替换

        string content = string.Format(cfg.content, s1, s2, s3, s4, s5);
        return content;
    }

    private static void ReplaceSpecialItemID(ref string cnt, ICollection<int> replaceLst, int type, MainMsgParseType parseType, string textColor = "")
    {
        string strRet = string.Empty;
        if (replaceLst.Contains(type))
        {
            switch (parseType)
            {
                case MainMsgParseType.GoodsId:
                    strRet = formatItemStr(cnt, textColor);
                    break;
                case MainMsgParseType.HeroTemplateId:
                    strRet = FormatHeroStr(cnt, textColor);
                    break;
            }
            // A null from the formatter, returned when the id does not parse or is not found,
            // leaves the original text in place.
            if (strRet != null)
            {
                cnt = strRet;
            }
        }
    }

    private static string formatItemStr(string id, string textColor = "")
    {
        int ret;
        if (int.TryParse(id, out ret))
        {
            BaseItemCfg item = ItemCfgHelper.instance.GetConfig(ret);
            if (null != item)
            {
                // Wraps the item name in parentheses after the quality colour tag and closes the
                // colour with "[-]"; a non-empty textColor is appended right after.
                string str = "(" + BaseQualityInfo.Instance(item.quality, QualityInfoType.COMMON).GetColor() + item.name + "[-])";//用在gameview中富文本格式
                if (!string.IsNullOrEmpty(textColor))
                {
                    return string.Format("{0}{1}", str, textColor);
                }
                return str;
            }
        }
        return null;
    }

    private static string FormatHeroStr(string templateId, string textColor = "")
    {
        // Hero names are returned as plain text; textColor is not used.
        CONFIG_role.RoleCfg role = RoleCfgHelper.instance.GetByTemplateID(templateId);
        if (null != role)
        {
            return role.name;
        }
        return null;
    }
}
