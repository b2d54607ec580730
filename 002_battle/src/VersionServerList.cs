/*
 * Keeps hard-coded tables of version servers, resource addresses and release channels, and writes
 * the chosen server and channel into local config files. Init fills name-keyed maps and matching
 * index maps, so a picker index becomes a name and then a stored value. SaveVersionInfoCsv turns a
 * server index, a channel index and a resource version into a one-row CSV. SaveResServerAddress
 * splits a server's address list and passes it to ResServerAddress. All tables are static and
 * filled by Init, which GetServerList and GetChannelList run while their map is empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class VersionServerList
{
    private const string ServerDomainNameSign = "serverDomainName";
    private const string ServerReserveIpSign = "serverReserveIp";
    /// <summary>
    /// Channels maps a display name to the value that replaces CHANNEL_SIGN. ChannelsIndex maps a
    /// picker position to that display name.
    /// </summary>
    public static Dictionary<string, string> Channels = new Dictionary<string, string>();
    public static Dictionary<int, string> ChannelsIndex = new Dictionary<int, string>();
    /// <summary>
    /// ServerList holds the CSV row template for each server, and ServerAddressList holds its
    /// comma-separated resource addresses. ServerListIndex maps a position to the server name used
    /// as the key in both.
    /// </summary>
    public static Dictionary<string, string> ServerList = new Dictionary<string, string>();
    public static Dictionary<string, string> ServerAddressList = new Dictionary<string, string>();
    public static Dictionary<int, string> ServerListIndex = new Dictionary<int, string>();
    /// <summary>
    /// This placeholder sits inside every ServerList template, and SaveVersionInfoCsv replaces it
    /// with the selected channel value.
    /// </summary>
    public static string CHANNEL_SIGN = "@Channel";
    /// <summary>
    /// The header names seven columns. The row written under it holds the template's three fields,
    /// followed by resVersion.
    /// </summary>
    public static string header = "key,remarks,channel,main,sub,third,patch";//版本准备
    /// <summary>
    /// Built once, when the class is first used, from the GlobalDefine.ServerAddress values at that
    /// moment. It serves as both addresses of the first server entry.
    /// </summary>
    private static string yxwhost = string.Format("http://{0}:{1}/FSVerWeb-0.0.1-SNAPSHOT/service", GlobalDefine.ServerAddress.updateIP, GlobalDefine.ServerAddress.updatePort);
    private static string version = string.Empty;
    /// <summary>
    /// Fills all five tables with Add, so a second call without clearing them throws on the first
    /// duplicate key.
    /// </summary>
    public static void Init()
    {
        //服务器IP列表
        ServerList.Add("用心玩测试2服", "Res,," + CHANNEL_SIGN);
        // Each server, including the one above, gets the same template: Res, an empty remarks
        // field, and CHANNEL_SIGN.
        ServerList.Add("飞雨2服", "Res,," + CHANNEL_SIGN);
        ServerList.Add("飞雨3服", "Res,," + CHANNEL_SIGN);
        ServerList.Add("飞雨1服IOS审核", "Res,," + CHANNEL_SIGN);
        ServerList.Add("飞雨内网", "Res,," + CHANNEL_SIGN);
        ServerList.Add("飞雨1服整包", "Res,," + CHANNEL_SIGN);
        ServerList.Add("飞雨外网测试", "Res,," + CHANNEL_SIGN);
        ServerList.Add("银汉低配服", "Res,," + CHANNEL_SIGN);
        ServerList.Add("银汉周更服", "Res,," + CHANNEL_SIGN);
        ServerList.Add("银汉预发布服", "Res,," + CHANNEL_SIGN);
        ServerList.Add("银汉功能1服", "Res,," + CHANNEL_SIGN);
        ServerList.Add("银汉功能2服", "Res,," + CHANNEL_SIGN);
        ServerList.Add("银汉海外体验服", "Res,," + CHANNEL_SIGN);
        ServerList.Add("银汉国内体验服", "Res,," + CHANNEL_SIGN);
        ServerList.Add("银汉自运营", "Res,," + CHANNEL_SIGN);
        ServerList.Add("银汉iOS正式服", "Res,," + CHANNEL_SIGN);
        ServerList.Add("腾讯正式服", "Res,," + CHANNEL_SIGN);
        ServerList.Add("封神战纪服", "Res,," + CHANNEL_SIGN);
        ServerList.Add("港澳台_10005", "Res,," + CHANNEL_SIGN);
        ServerList.Add("港澳台_10006", "Res,," + CHANNEL_SIGN);
        ServerList.Add("IOS自运营", "Res,," + CHANNEL_SIGN);
        ServerList.Add("IOS自运营测试服", "Res,," + CHANNEL_SIGN);
        ServerList.Add("创星运营", "Res,," + CHANNEL_SIGN);
        ServerList.Add("ANDRIOD自运营", "Res,," + CHANNEL_SIGN);
        ServerList.Add("创星运营-全民", "Res,," + CHANNEL_SIGN);
        ServerList.Add("云天空测试服", "Res,," + CHANNEL_SIGN);
        ServerList.Add("ANDRIOD应用宝测试", "Res,," + CHANNEL_SIGN);
        ServerList.Add("ANDRIOD应用宝", "Res,," + CHANNEL_SIGN);

        //资源服务器地址
        ServerAddressList.Add("用心玩测试2服", string.Format("{0},{1},", yxwhost, yxwhost));
        // Each value is a comma-separated address list. Most end with a trailing comma, which
        // makes Split in SaveResServerAddress yield an empty third part.
        ServerAddressList.Add("飞雨2服", "http://203.0.113.10:10007//FSVerWeb-0.0.1-SNAPSHOT/service,http://203.0.113.10:10007//FSVerWeb-0.0.1-SNAPSHOT/service,");
        ServerAddressList.Add("飞雨3服", "http://192.168.4.252:10005/FSVerWeb-0.0.1-SNAPSHOT/service,http://192.168.4.252:10005/FSVerWeb-0.0.1-SNAPSHOT/service,");
        ServerAddressList.Add("飞雨1服IOS审核", "http://203.0.113.10:10007/FSVerWeb-0.0.1-SNAPSHOT/service,http://203.0.113.10:10007/FSVerWeb-0.0.1-SNAPSHOT/service,");
        ServerAddressList.Add("飞雨内网", "http://192.168.2.233:10005/FSVerWeb-0.0.1-SNAPSHOT/service,http://192.168.2.233:10005/FSVerWeb-0.0.1-SNAPSHOT/service,");
        ServerAddressList.Add("飞雨1服整包", "http://203.0.113.10:10008/FSVerWeb-0.0.1-SNAPSHOT/service,http://203.0.113.10:10008/FSVerWeb-0.0.1-SNAPSHOT/service,");
        ServerAddressList.Add("飞雨外网测试", "http://203.0.113.11:10006/FSVerWeb-0.0.1-SNAPSHOT/service,http://203.0.113.11:10006/FSVerWeb-0.0.1-SNAPSHOT/service,");
        ServerAddressList.Add("银汉低配服", "http://203.0.113.12:10005/FSVerWeb-0.0.1-SNAPSHOT/service,http://203.0.113.12:10005/FSVerWeb-0.0.1-SNAPSHOT/service,");
        ServerAddressList.Add("银汉周更服", "http://203.0.113.13:10005/FSVerWeb-0.0.1-SNAPSHOT/service,http://203.0.113.13:10005/FSVerWeb-0.0.1-SNAPSHOT/service,");
        ServerAddressList.Add("银汉预发布服", "http://version.update-a.example:10005/FSVerWeb-0.0.1-SNAPSHOT/service,http://version.update-a.example:10005/FSVerWeb-0.0.1-SNAPSHOT/service,");
        ServerAddressList.Add("银汉功能1服", "http://203.0.113.14:10005/FSVerWeb-0.0.1-SNAPSHOT/service,http://203.0.113.14:10005/FSVerWeb-0.0.1-SNAPSHOT/service,");
        ServerAddressList.Add("银汉功能2服", "http://203.0.113.15:6091/FSVerWeb-0.0.1-SNAPSHOT/service,http://203.0.113.15:6091/FSVerWeb-0.0.1-SNAPSHOT/service,");
        ServerAddressList.Add("银汉海外体验服", "http://203.0.113.16:10005/FSVerWeb-0.0.1-SNAPSHOT/service,http://203.0.113.16:10005/FSVerWeb-0.0.1-SNAPSHOT/service,");
        ServerAddressList.Add("银汉国内体验服", "http://203.0.113.15:10005/FSVerWeb-0.0.1-SNAPSHOT/service,http://203.0.113.15:10005/FSVerWeb-0.0.1-SNAPSHOT/service,");
        ServerAddressList.Add("银汉自运营", "http://version-zyy.update-a.example:10005/FSVerWeb-0.0.1-SNAPSHOT/service,http://203.0.113.17:10005/FSVerWeb-0.0.1-SNAPSHOT/service,http://version-zyy.update-b.example:10005/FSVerWeb-0.0.1-SNAPSHOT/service");
        ServerAddressList.Add("银汉iOS正式服", "http://version-ios.update-a.example:10005/FSVerWeb-0.0.1-SNAPSHOT/service,http://version-ios.update-b.example:10005/FSVerWeb-0.0.1-SNAPSHOT/service,");
        ServerAddressList.Add("腾讯正式服", "http://version-c.update-a.example:10005/FSVerWeb-0.0.1-SNAPSHOT/service,http://203.0.113.18:10005/FSVerWeb-0.0.1-SNAPSHOT/service,http://version-c.update-b.example:10005/FSVerWeb-0.0.1-SNAPSHOT/service");
        ServerAddressList.Add("封神战纪服", "http://version-ios.update-c.example:10005/FSVerWeb-0.0.1-SNAPSHOT/service,http://203.0.113.19:10005/FSVerWeb-0.0.1-SNAPSHOT/service,");
        ServerAddressList.Add("港澳台_10005", "http://role.update-d.example:10005/FSVerWeb-0.0.1-SNAPSHOT/service,http://203.0.113.20:10005/FSVerWeb-0.0.1-SNAPSHOT/service,");
        ServerAddressList.Add("港澳台_10006", "http://role.update-d.example:10006/FSVerWeb-0.0.1-SNAPSHOT/service,http://203.0.113.21:10006/FSVerWeb-0.0.1-SNAPSHOT/service,");
        ServerAddressList.Add("IOS自运营", "http://version-ios.update-e.example:6060/FSVerWeb-0.0.1-SNAPSHOT/service,http://203.0.113.10:6060/FSVerWeb-0.0.1-SNAPSHOT/service,");
        ServerAddressList.Add("IOS自运营测试服", "http://203.0.113.10:10001/FSVerWeb-0.0.1-SNAPSHOT/service,http://203.0.113.10:10001/FSVerWeb-0.0.1-SNAPSHOT/service,");
        ServerAddressList.Add("创星运营", "http://version-ios.update-e.example:6070/FSVerWeb-0.0.1-SNAPSHOT/service,http://203.0.113.10:6070/FSVerWeb-0.0.1-SNAPSHOT/service,");
        ServerAddressList.Add("ANDRIOD自运营", "http://snfs.update-e.example:10005/FSVerWeb-0.0.1-SNAPSHOT/service,http://203.0.113.22:10005/FSVerWeb-0.0.1-SNAPSHOT/service,");
        ServerAddressList.Add("创星运营-全民", "http://version-ios.update-e.example:6080/FSVerWeb-0.0.1-SNAPSHOT/service,http://203.0.113.10:6080/FSVerWeb-0.0.1-SNAPSHOT/service,");
        ServerAddressList.Add("云天空测试服", "http://203.0.113.10:6095/FSVerWeb-0.0.1-SNAPSHOT/service,http://203.0.113.10:6095/FSVerWeb-0.0.1-SNAPSHOT/service,");
        ServerAddressList.Add("ANDRIOD应用宝测试", "http://203.0.113.10:6162/FSVerWeb-0.0.1-SNAPSHOT/service,http://203.0.113.10:6095/FSVerWeb-0.0.1-SNAPSHOT/service,");
        ServerAddressList.Add("ANDRIOD应用宝", "http://203.0.113.10:6098/FSVerWeb-0.0.1-SNAPSHOT/service,http://203.0.113.10:6095/FSVerWeb-0.0.1-SNAPSHOT/service,");

        //服务器IP列表索引
        ServerListIndex.Add(0, "用心玩测试2服");
        // Keys 0 to 27 follow the order of the 28 servers above and serve as picker positions.
        ServerListIndex.Add(1, "飞雨2服");
        ServerListIndex.Add(2, "飞雨3服");
        ServerListIndex.Add(3, "飞雨1服IOS审核");
        ServerListIndex.Add(4, "飞雨内网");
        ServerListIndex.Add(5, "飞雨1服整包");
        ServerListIndex.Add(6, "飞雨外网测试");
        ServerListIndex.Add(7, "银汉低配服");
        ServerListIndex.Add(8, "银汉周更服");
        ServerListIndex.Add(9, "银汉预发布服");
        ServerListIndex.Add(10, "银汉功能1服");
        ServerListIndex.Add(11, "银汉功能2服");
        ServerListIndex.Add(12, "银汉海外体验服");
        ServerListIndex.Add(13, "银汉国内体验服");
        ServerListIndex.Add(14, "银汉自运营");
        ServerListIndex.Add(15, "银汉iOS正式服");
        ServerListIndex.Add(16, "腾讯正式服");
        ServerListIndex.Add(17, "封神战纪服");
        ServerListIndex.Add(18, "港澳台_10005");
        ServerListIndex.Add(19, "港澳台_10006");
        ServerListIndex.Add(20, "IOS自运营");
        ServerListIndex.Add(21, "IOS自运营测试服");
        ServerListIndex.Add(22, "创星运营");
        ServerListIndex.Add(23, "ANDRIOD自运营");
        ServerListIndex.Add(24, "创星运营-全民");
        ServerListIndex.Add(25, "云天空测试服");
        ServerListIndex.Add(26, "ANDRIOD应用宝测试");
        ServerListIndex.Add(27, "ANDRIOD应用宝");


        //平台渠道列表
        Channels.Add("iOS渠道", "ios");
        Channels.Add("Android渠道", "android");
        Channels.Add("BanShu渠道", "banshu");
        Channels.Add("Test渠道", "test");
        Channels.Add("周更渠道", "zhougeng");
        Channels.Add("GooglePlay渠道", "GooglePlay");

        // Positions 0 to 5 map to the six channel names, in the same order they were added to
        // Channels.
        ChannelsIndex.Add(0, "iOS渠道");
        ChannelsIndex.Add(1, "Android渠道");
        ChannelsIndex.Add(2, "BanShu渠道");
        ChannelsIndex.Add(3, "Test渠道");
        ChannelsIndex.Add(4, "周更渠道");
        ChannelsIndex.Add(5, "GooglePlay渠道");
    }

    /// <summary>
    /// Runs Init on first use and returns the live static map itself, so any change made through it
    /// is seen by every later caller.
    /// </summary>
    public static Dictionary<string, string> GetServerList()
    {
        if (ServerList.Count <= 0)
            Init();
        return ServerList;
    }
    public static Dictionary<string, string> GetChannelList()
    {
        if (Channels.Count <= 0)
            Init();
        return Channels;
    }

    /// <summary>
    /// Turns a picker index into a server name. ServerListIndex is filled only by Init, so one of
    /// the getters above must have run first. An index outside 0 to 27 makes the dictionary indexer
    /// throw KeyNotFoundException.
    /// </summary>
    public static string GetServerName(int index)
    {
        string serverName = ServerListIndex[index];
        if (serverName == null)
        {
            serverName = "飞雨服";
        }
        return serverName;
    }
    private static string GetServerAddress(string key)
    {
        // Looks up the row template for a server name, such as "Res,," followed by CHANNEL_SIGN.
        string serverName = ServerList[key];
        if (serverName == null)
        {
            serverName = ServerList["用心玩测试2服"];
        }
        return serverName;
    }
    private static string GetResServerAddress(string key)
    {
        // Looks up the comma-separated resource address list for a server name.
        string serverName = ServerAddressList[key];
        if (serverName == null)
        {
            serverName = ServerAddressList["用心玩测试2服"];
        }
        return serverName;
    }
    public static string GetChannelName(int index)
    {
        // Turns a picker index from 0 to 5 into a channel display name. It relies on Init in the
        // same way GetServerName does.
        string channelName = ChannelsIndex[index];
        if (channelName == null)
        {
            channelName = "iOS渠道";
        }

        return channelName;
    }
    public static string GetChannel(string key)
    {
        // Looks up the value that will replace CHANNEL_SIGN, such as "android" for the second
        // channel name.
        string channel = Channels[key];
        if (channel == null)
        {
            channel = Channels["iOS渠道"];
        }
        return channel;
    }

    public static void SaveVersionInfoCsv(int serverSelectIndex, int channelSelectIndex, string resVersion)
    {
        version = resVersion;
        FileInfo file = new FileInfo("Assets/Config/VersionInfo/VersionInfo.csv");
        // FileMode.Create truncates any existing file, so each call rewrites the CSV from scratch.
        // The relative path resolves against the process working directory.
        FileStream fs = new FileStream("Assets/Config/VersionInfo/VersionInfo.csv", FileMode.Create, FileAccess.Write);
        StreamWriter sw = new StreamWriter(fs, Encoding.UTF8);
        sw.WriteLine(header);
        // The chain runs index to name to template. For example, server index 1 with channel index
        // 1 gives the template "Res,," plus CHANNEL_SIGN and the channel value "android". The
        // resulting row is "Res,,android," followed by resVersion.
        string serverAddress = GetServerName(serverSelectIndex);
        //取出地址
        string AddressIP = GetServerAddress(serverAddress);
        string channelName = GetChannelName(channelSelectIndex);
        //取出对应渠道值
        string channel = GetChannel(channelName);
        //替换地址里的渠道标记
        AddressIP = AddressIP.Replace(CHANNEL_SIGN, channel);
        // resVersion is appended as it stands, so any commas inside it add further columns.
        AddressIP = string.Format("{0},{1}", AddressIP, resVersion);
        sw.WriteLine(AddressIP);
        // Closing the writer flushes the buffered header and row to the file.
        sw.Close();
        fs.Close();

    }

    public static void SaveResServerAddress(int serverSelectIndex)
    {
        string serverAddress = GetServerName(serverSelectIndex);
        //取出地址
        string AddressIP = GetResServerAddress(serverAddress);
        // A trailing-comma value such as "A,A," splits into three parts, and the third is empty. A
        // value with three addresses and no trailing comma splits into three, and the last address
        // becomes the third part.
        string[] ipList = AddressIP.Split(',');
        // The first part is passed as updateIP and the second as updatePort. Every shown value has
        // at least three parts, so both indexes exist.
        string updateIP = ipList[0];
        string updatePort = ipList[1];
        string ipListHelper = string.Empty;
        // ipListHelper is filled only when the split has exactly three parts; otherwise it stays
        // empty.
        if (ipList.Length == 3)
        {
            ipListHelper = ipList[2];
        }
        ResServerAddress.SaveFile(updateIP, updatePort, ipListHelper);

    }
}
