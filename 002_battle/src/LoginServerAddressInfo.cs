/*
 * Resolves and caches the login server's host and port. ParseIpAndPort looks up a "host:port"
 * string for the hostname, splits it at the colon and stores both parts. Only "loginserver" is
 * mapped, to GlobalDefine's login address. Once a host is stored, later calls return at once, and
 * an empty lookup shows config text 206 instead. HostNameToIP returns a name that contains a
 * dotted IPv4 address unchanged; any other name is resolved through DNS, using the first address.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using UnityEngine;

/**
 * @brief 客户端登录账号平台服务器的地址信息类，包括ip，port等等信息。
 */
public class LoginServerAddressInfo
{

    private string m_Host;
    private int m_Port;
    /// <summary>
    /// Key looked up by GetServerIP; only "loginserver" maps to an address.
    /// </summary>
    private string hostname = "loginserver";
    public string Hostname
    {
        get
        {
            return this.hostname;
        }
        set
        {
            this.hostname = value;
        }
    }


    public string Host
    {
        get
        {
            return this.m_Host;
        }

        set
        {
            this.m_Host = value;
        }

    }

    public int Port
    {
        get
        {
            return this.m_Port;
        }

        set
        {
            this.m_Port = value;
        }

    }

    // 单例类LoginServerAddressInfo的唯一实例的引用
    private static LoginServerAddressInfo _Instance = new LoginServerAddressInfo();

    /*
     * 得到LoginServerAdressInfo的引用 
     **/
    public static LoginServerAddressInfo GetInstance()
    {
        if (_Instance == null)
        {
            _Instance = new LoginServerAddressInfo();
            _Instance.ParseIpAndPort();
        }

        return _Instance;
    }
    /**
     * @brief 解析ip，将ip:port分拆为ip string和port int。 
     * 内部首先判断m_Host是否为空，为空说明之前没有解析过。则解析，不为空，无需解析直接返回。 
     */
    public void ParseIpAndPort()
    {
        //m_Host不为空，说明：IP:PORT以及解析过。
        if (!string.IsNullOrEmpty(m_Host) && !String.IsNullOrEmpty(m_Port.ToString()))
        {
            return;
        }

        if (!hostname.Equals(String.Empty))
        {
            string hostport = this.GetServerIP(hostname);
            if (hostport.Equals(String.Empty))
            {
                GameUtil.ShowError(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("206").Text);
                return;
            }

            // For "h:9000", m_Host becomes "h" and m_Port becomes 9000.
            String[] sArray = hostport.Split(new Char[] { ':' });
            //对ip进行赋值
            m_Host = sArray[0];
            //对port进行赋值
            m_Port = int.Parse(sArray[1]);

        }
    }
    private string GetServerIP(string hostname)
    {
        string hostport = String.Empty;
        switch (hostname)
        {
            case "loginserver":
                {
                    // The switch value is the constant 0, so case 0 is always the one taken.
                    switch (0)
                    {
                        //渠道统一的登录服务器，一个玩家只需要登录一次。
                        case 0:
                            hostport = String.Format("{0}:{1}", GlobalDefine.ServerAddress.LoginAddIP, GlobalDefine.ServerAddress.LoginAddPort);
                            break;
                        default:
                            break;
                    }
                }
                break;
            default:
                break;
        }
        Debug.Log("登录服务器地址为:" + hostport);
        return hostport;
    }

    public string HostNameToIP(string hostname)
    {

        // The pattern is not anchored, so a dotted IPv4 address anywhere in the name counts as a
        // match.
        if (!Regex.IsMatch(hostname, @"((?:(?:25[0-5]|2[0-4]\d|((1\d{2})|([1-9]?\d)))\.){3}(?:25[0-5]|2[0-4]\d|((1\d{2})|([1-9]?\d))))"))
        {
            IPHostEntry host = Dns.GetHostEntry(hostname);
            IPAddress[] adds = host.AddressList;
            // Only the first address in the DNS result is used.
            return adds[0].ToString();
        }
        else
        {
            return hostname;
        }
    }
}
