/*
 * Lazy singleton holding the server-zone data used at login: the saved user list, zones grouped
 * into pages, and the last zone logged into. SetZoneCfgMap wraps the page messages in ServerPage
 * and calls toZoneGroup. That builds a map from group name to zones: the configured first key
 * holds every zone, then each page name holds its own zones. RefreshLastZone must run after the
 * map exists; it either swaps LastZone for the map's entry with the same id or, when none is set,
 * picks the largest zone id. SetLastZone and GetLastZone convert between message zone types and
 * tagZoneInfo by copying fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ZoneListMgr
{
    public const int CLOSE = 0;
    private static ZoneListMgr m_Instance = null;

    /// <summary>
    /// Both group keys are read from the text config when the class is first initialized.
    /// </summary>
    public static string firstZoneGroupKey = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("220").Text;

    public static string lastLogin = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("221").Text;

    /// <summary>
    /// Flat list of all zones in arrival order, rebuilt by each toZoneGroup call.
    /// </summary>
    public List<tagZoneInfo> _zoneDic = new List<tagZoneInfo>();

    //上次登录过的用户列表
    private List<AccountLogin.UserInfo> userInfoList = new List<AccountLogin.UserInfo>();

    //服务器分组
    private Dictionary<string, List<tagZoneInfo>> zoneCfgMap = null;

    //本地存储的上次登录的服务器
    private tagZoneInfo lastZoneCfg = null;

    private int m_lastZoneId = -1;

    private int zoneGroupCount = 10;

    /// <summary>
    /// Total zone count, set by toZoneGroup.
    /// </summary>
    public int itemNum;

    public ZoneListMgr()
    {

    }

    public static ZoneListMgr instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new ZoneListMgr();
            }
            return m_Instance;
        }
    }

    public void Clean(){
        // Only the last zone is cleared; the user list and the zone map are kept.
        LastZone = null;
    }

    /// <summary>
    /// 为该类设置用户列表
    /// </summary>
    /// <param name="list"></param>
	public void SetUserInfoList(List<AccountLogin.UserInfo> list)
	{
        // Items are copied into this object's own list, so later changes to the caller's list do
        // not affect it; the entries themselves are shared.
        userInfoList.Clear();
        foreach(var item in list)
        {
            userInfoList.Add(item);
        }
	}

    public List<AccountLogin.UserInfo> GetUserInfoList()
    {
        // The internal list itself is returned, so changes made by the caller change this
        // manager's state.
        return userInfoList;

    }

    /// <summary>
    /// 为该类设置服务器分组信息
    /// </summary>
    /// <param name="allZone">服务器数字索引和相关信息数组</param>
    /// <param name="serverPages">服务器的分组信息</param>
    public void SetZoneCfgMap(List<tagZoneInfo> allZone, List<AccountLogin.ServerPageInfo> serverPages)
    {
        List<ServerPage> tempServerPages = new List<ServerPage>();
        for (int i = 0; i < serverPages.Count; i++)
        {
            AccountLogin.ServerPageInfo spi = serverPages[i];
            ServerPage sPage = new ServerPage();
            sPage.Init(spi);
            tempServerPages.Add(sPage);
        }
        // Each call replaces the whole map.
        zoneCfgMap = toZoneGroup(allZone, tempServerPages);
    }

    /// <summary>
    /// 设置最后登录的服务器
    /// </summary>
    /// <param name="zone"></param>
    public void SetLastZone(AccountLogin.ZoneInfo zone)
    {
        // A null zone leaves LastZone unchanged; otherwise a new tagZoneInfo receives the fields.
        if (zone != null)
        {
            tagZoneInfo zoneInfo = new tagZoneInfo();
            zoneInfo.zoneId = zone.zoneId;
            zoneInfo.zoneName = zone.zoneName;
            zoneInfo.serverIp = zone.serverIp;
            zoneInfo.port = zone.port;
            zoneInfo.status = zone.status;
            zoneInfo.color = zone.color;
            zoneInfo.isOpen = zone.isOpen;
            zoneInfo.tips = zone.tips;
            LastZone = zoneInfo;
        }
    }

    public void SetLastZone(SDKVerify.ZoneInfo zone)
    {
        if (zone != null)
        {
            tagZoneInfo zoneInfo = new tagZoneInfo();
            zoneInfo.zoneId = zone.zoneId;
            zoneInfo.zoneName = zone.zoneName;
            zoneInfo.serverIp = zone.serverIp;
            zoneInfo.port = zone.port;
            zoneInfo.status = zone.status;
            zoneInfo.color = zone.color;
            zoneInfo.isOpen = zone.isOpen;
            zoneInfo.tips = zone.tips;
            LastZone = zoneInfo;
        }
    }

    /// <summary>
    /// 获取上次登录服务器
    /// </summary>
    public AccountLogin.ZoneInfo GetLastZone()
    {
        // Returns a fresh copy of the stored zone, or null if none is stored.
        AccountLogin.ZoneInfo res = null;
        if (LastZone != null)
        {
            res = new AccountLogin.ZoneInfo();
            res.zoneId = LastZone.zoneId;
            res.zoneName = LastZone.zoneName;
            res.serverIp = LastZone.serverIp;
            res.port = LastZone.port;
            res.status = LastZone.status;
            res.color = LastZone.color;
            res.isOpen = LastZone.isOpen;
            res.tips = LastZone.tips;
        }
        return res;
    }

    /// <summary>
    /// 获得分组cfg
    /// </summary>
    /// <returns></returns>
    public Dictionary<string, List<tagZoneInfo>> GetZoneCfgMap()
    {
        // Returns null until SetZoneCfgMap has run.
        return zoneCfgMap;
    }

    /// <summary>
    /// 获取第一组key
    /// </summary>
    public string FirstZoneGroupKey
    {
        get { return firstZoneGroupKey; }
    }

    /// <summary>
    /// 获取上次登录key
    /// </summary>
    public string LastLogin
    {
        get { return lastLogin; }
    }

	public tagZoneInfo LastZone 
    {
        get { return lastZoneCfg; }
        set { lastZoneCfg = value; }
    }

    /// <summary>
    /// 把所有的服务器信息根据后台发来的分组的具体信息分配到每个组里边。
    /// </summary>
    /// <param name="allZone">包含了所有服务器的信息</param>
    /// <param name="serverPages">服务器分组信息</param>
    private Dictionary<string, List<tagZoneInfo>> toZoneGroup(List<
    
    tagZoneInfo> allZone, List<ServerPage> serverPages)
    {
        _zoneDic.Clear();
        itemNum = allZone.Count;

        // Pages are sorted by PageId so they are added to the map in ascending id order.
        serverPages.Sort((x, y) => x.PageId.CompareTo(y.PageId));
        Dictionary<string, List<tagZoneInfo>> res = new Dictionary<string, List<tagZoneInfo>>();
        Dictionary<int, tagZoneInfo> allZoneMap = new Dictionary<int, tagZoneInfo>();
        for (int i = 0; i < allZone.Count; i++)
        {
            tagZoneInfo zoneInfo = allZone[i];
            // Dictionary.Add throws on a duplicate zoneId, so every zone id in allZone must be
            // unique.
            allZoneMap.Add(zoneInfo.zoneId, zoneInfo);

            _zoneDic.Add(zoneInfo);
        }
        // The first key maps to the caller's allZone list itself, not a copy. A page whose name
        // equals this key, or repeats another page's name, makes Add throw.
        res.Add(ZoneListMgr.firstZoneGroupKey, allZone);

        for (int i = 0; i < serverPages.Count; i++)
        {
            ServerPage sp = serverPages[i];
            List<int> zoneIds = sp.ZoneIds;

            // Each page gets its own list holding only the zones named in its id list.
            List<tagZoneInfo> pageZones = new List<tagZoneInfo>();
            for (int j = 0; j < zoneIds.Count; j++)
            {
                tagZoneInfo pageZone;
                // Ids with no matching zone are skipped. For example, page ids [3, 7, 9] with only
                // zones 3 and 9 known give [3, 9].
                if (allZoneMap.TryGetValue(zoneIds[j], out pageZone))
                    pageZones.Add(pageZone);
            }
            res.Add(sp.PageName, pageZones);
        }

        return res;
    }

    /// <summary>
    /// 根据服务器分组设置上次登录的服务器(如果没有登陆过则服务器表中最大的ID为最后服务器)
    /// </summary>
	public void RefreshLastZone()
	{
        // Once LastZone is assigned during the scan it is no longer null, so this flag keeps the
        // search for the largest id going.
        bool firstTimeEntryFlag = false;
        int lastZoneId = -1;
        foreach (List<tagZoneInfo> zoneList in zoneCfgMap.Values)
        {
            foreach (tagZoneInfo zoneInfo in zoneList)
            {
                // With no last zone, every zone in every group is scanned and the largest id wins.
                // For example, zone ids 1, 4, 2 leave LastZone as zone 4.
                if ((LastZone == null) || firstTimeEntryFlag)
                {
                    firstTimeEntryFlag = true;
                    if (lastZoneId < zoneInfo.zoneId)
                    {
                        LastZone = zoneInfo;
                        lastZoneId = zoneInfo.zoneId;
                    }
                }
                else
                {
                    // Otherwise LastZone is replaced by the map's zone with the same id so it
                    // carries current status; it stays as is if no zone matches.
                    if (LastZone.zoneId == zoneInfo.zoneId)
                        LastZone = zoneInfo;
                }
            }
        }
    }

    /// <summary>
    /// 取得服务器显示颜色(根据服务器优先级线上文档决定配色)
    /// </summary>
    /// <param name="zoneInfo"></param>
    public Color getZoneColor(tagZoneInfo zoneInfo)
    {
        // A null zone and any code outside 1 to 6 give green. For example, code 3 gives
        // MyColor.Oringe.
        Color res = MyColor.Green;
        if (zoneInfo == null) return res;
        switch (zoneInfo.color)
        {
            case 1:
                res = MyColor.Gray;
                break;
            case 2:
                res = MyColor.Red;
                break;
            case 3:
                res = MyColor.Oringe;
                break;
            case 4:
                res = MyColor.Green;
                break;
            case 5:
                res = MyColor.Gold;
                break;
            case 6:
                res = MyColor.Oringe_Red;
                break;
            default:
                res = MyColor.Green;
                break;
        }
        return res;
    }
}
