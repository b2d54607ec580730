/*
 * Holds the channel, the four-part version and three candidate server addresses for the resource
 * update check. init fills the addresses from ResServerAddress.GetAddress and the version numbers
 * from VersionInfoHelper. It must run before the getters and getResServerUrl return configured
 * values.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using LitJson;
using UnityEngine;

public class ResServerInfo
{
    /// <summary>
    /// This default lasts only until init runs. GetAddress always overwrites its out arguments,
    /// with empty strings when the address asset is missing.
    /// </summary>
    private string serverDomainName = string.Format("http://{0}:{1}/FSVerWeb-0.0.1-SNAPSHOT/service", GlobalDefine.ServerAddress.updateIP, GlobalDefine.ServerAddress.updatePort);
    private string serverReserveIp;
    private string thirdServerIp;
    private String channel;
    private int main = 0;
    private int sub = 0;
    private int third = 0;
    private int patch = 0;

    /// <summary>
    /// 渠道号
    /// </summary>
    public String Channel
    {
        get { return this.channel; }
        set { this.channel = value; }
    }
    /// <summary>
    /// 大版本号
    /// </summary>
    public int Main
    {
        get { return this.main; }
        set { this.main = value; }
    }
    /// <summary>
    /// 小版本号
    /// </summary>
    public int Sub
    {
        get { return this.sub; }
        set { this.sub = value; }
    }
    /// <summary>
    /// 版本号(服务器用该版本号)
    /// </summary>
    public int Third
    {
        get { return this.third; }
        set { this.third = value; }
    }
    /// <summary>
    /// 补丁编号
    /// </summary>
    public int Patch
    {
        get { return this.patch; }
        set { this.patch = value; }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void init()
    {
        ResServerAddress.GetAddress(out serverDomainName, out serverReserveIp, out thirdServerIp);

        CONFIG_VersionInfo.VersionInfo vInfo = VersionInfoHelper.GetVersionInfoCfg();


        channel = vInfo.channel;
        main = vInfo.main;
        sub = vInfo.sub;
        third = vInfo.third;
        patch = vInfo.patch;
    }

    /// <summary>
    /// 获取资源服务器url
    /// </summary>
    /// <returns></returns>
    public String getResServerUrl()
    {
        // The main address is used if it passes VerifyHttpUrl, and otherwise the reserve address
        // if it passes. If neither passes, or main is empty, third is used when it is non-empty,
        // else the reserve address unverified. Example: main fails, reserve fails and third is
        // empty, so reserve is returned anyway.
        if (serverDomainName != null && !serverDomainName.Equals(string.Empty))
        {
            if (HttpUtil.VerifyHttpUrl(serverDomainName))
            {
                return serverDomainName;
            }
            else
            {
                if (HttpUtil.VerifyHttpUrl(serverReserveIp))
                {
                    return serverReserveIp;
                }
            }
        }
        return StringUtils.isEmpty(thirdServerIp) == true ? serverReserveIp : thirdServerIp;
    }
}
