/*
 * Carries one resource version record: the channel, a four-part version and the build time. It
 * also holds what the server says about the update, such as the action, download addresses, MD5,
 * size, tips, the forced flag, the reward and the Lua switches. Every member is a plain get/set
 * over a private field with no validation. ResUpdateData persists only the channel, the four
 * numbers and the time, so everything else lives only in memory.
 */
using System;

public class ResVersion
{
    private string update;//更新行为标识N:不更新，DLL:更新DLL，F_FULL:文件全量更新，F_DIFF:文件差量更新
    private String channel;
    private int main;
    private int sub;
    private int third;
    private int patch;
    private String time;
    //cdn服务器地址
    private String cdnDownloadUrl;
    //cdn服务器备用地址
    private String cdnBackupDownloadUrl;
    //文件更新验证码
    private String md5;
    /// <summary>
    /// The download size is a long and defaults to 0.
    /// </summary>
    private long size;
    private String name;
    /// <summary>
    /// ResUpdate.ResInstall deletes the file at this path when installing ends, whether it
    /// succeeded or not.
    /// </summary>
    private String localFilePath;
    //登录服务器域名
    private String loginServerDomain;
    //日志服务器地址
    private String logServerAddress;
    //0:没有打过补丁，1:打过补丁
    private int patchInstall = 0;
    //描述
    private String tips;
    //是否强制更新
    private Boolean force;
    //跳转的链接
    private String url;
    //发放的奖励
    private string reward;
    //是否需要下载lua
    public bool isNeedDownloadLua = false;
    //添加Lua文件更新标志
    private string luaAction;
    //ios的更新链接
    private string checkServerURL;
    //ios支付的链接
    private string checkServerPayURL;
    //ios备用地址
    private string backUrl;
    //是否开启Lua文件校验功能
    private Boolean luaVerifySwitch;
    //充值通知地址
    private string paySyncURL;
    //Lua_ZipMd5
    private string luaFileMd5;
    /// <summary>
    /// Most strings start empty. update, cdnBackupDownloadUrl, loginServerDomain, luaAction,
    /// checkServerURL, checkServerPayURL and backUrl stay null, so code reading them must allow for
    /// null as well as empty.
    /// </summary>
    public ResVersion()
    {
        channel = string.Empty;
        main = 0;
        sub = 0;
        third = 0;
        patch = 0;
        time = string.Empty;
        cdnDownloadUrl = string.Empty;
        md5 = string.Empty;
        name = string.Empty;
        localFilePath = string.Empty;
        logServerAddress = string.Empty;
        patchInstall = 0;
        tips = string.Empty;
        force = false;
        url = string.Empty;
        reward = string.Empty;
        luaVerifySwitch = false;
        paySyncURL = string.Empty;
        isNeedDownloadLua = false;
        luaFileMd5 = string.Empty;
    }
    /// <summary>
    /// 更新行为标志
    /// </summary>
    public string Update
    {
        get
        {
            // No set of allowed values is enforced. The getter returns whatever was last assigned,
            // or null before that.
            return update;
        }
        set
        {
            update = value;
        }
    }

    /// <summary>
    /// 渠道号
    /// </summary>
    public String Channel
    {
        get
        {
            return channel;
        }
        set
        {
            channel = value;
        }
    }
    /// <summary>
    /// 大版本号
    /// </summary>
    public int Main
    {
        get
        {
            return main;
        }
        set
        {
            main = value;
        }
    }
    /// <summary>
    /// 小版本号
    /// </summary>
    public int Sub
    {
        get
        {
            return sub;
        }
        set
        {
            sub = value;
        }

    }
    /// <summary>
    /// 版本号(服务器用该版本号)
    /// </summary>
    public int Third
    {
        get
        {
            // Third is only compared when Main and Sub tie.
            return third;
        }
        set
        {
            third = value;
        }

    }
    /// <summary>
    /// 补丁编号
    /// </summary>
    public int Patch
    {
        get
        {
            return patch;
        }
        set
        {
            patch = value;
        }
    }
    /// <summary>
    /// 打包时间
    /// </summary>
    public string Time
    {
        get
        {
            // Time is compared by plain string equality with ResourceInfo.Time. Any difference,
            // even the same moment written in another format, makes initLocalData copy the server
            // numbers in, even lower ones.
            return time;
        }
        set
        {
            time = value;
        }
    }
    /// <summary>
    /// cdn服务器地址
    /// </summary>
    public String CdnDownloadUrl
    {
        get
        {
            return cdnDownloadUrl;
        }
        set
        {
            cdnDownloadUrl = value;
        }
    }
    /// <summary>
    /// cdn服务器备用地址
    /// </summary>
    public String CdnBackupDownloadUrl
    {
        get
        {
            return cdnBackupDownloadUrl;
        }
        set
        {
            cdnBackupDownloadUrl = value;
        }
    }
    /// <summary>
    /// 文件更新验证码
    /// </summary>
    public string Md5
    {
        get
        {
            return md5;
        }
        set
        {
            md5 = value;
        }
    }
    public long Size
    {
        get
        {
            return size;
        }
        set
        {
            size = value;
        }
    }
    public String Name
    {
        get
        {
            return name;
        }
        set
        {
            name = value;
        }

    }


    /// <summary>
    /// 下载文件保存到本地路径
    /// </summary>
    public String LocalFilePath
    {
        get
        {
            return localFilePath;
        }
        set
        {
            localFilePath = value;
        }
    }
    /// <summary>
    /// 登错记服务器域名
    /// </summary>
    public String LoginServerDomain
    {
        get { return this.loginServerDomain; }
        set { this.loginServerDomain = value; }
    }
    /// <summary>
    /// 日志服务器地址
    /// </summary>
    public String LogServerAddress
    {
        get { return this.logServerAddress; }
        set { this.logServerAddress = value; }
    }
    /// <summary>
    /// 补丁是否安装
    /// </summary>
    public int PatchInstall
    {
        // The setter stores any int without checking that it is 0 or 1.
        get { return this.patchInstall; }
        set { this.patchInstall = value; }
    }
    /// <summary>
    /// 描述
    /// </summary>
    public String Tips
    {
        get { return this.tips; }
        set { this.tips = value; }
    }
    /// <summary>
    /// 是否强制更新
    /// </summary>
    public Boolean Force
    {
        get { return this.force; }
        set { this.force = value; }
    }
    /// <summary>
    /// 跳转链接
    /// </summary>
    public String Url
    {
        get { return this.url; }
        set { this.url = value; }
    }
    /// <summary>
    /// 发放奖励
    /// </summary>
    public string Reward
    {
        get { return this.reward; }
        set { this.reward = value; }
    }
    /// <summary>
    /// 是否需要下载Lua
    /// </summary>
    public bool IsNeedDownLoadLua
    {
        // The property and the public isNeedDownloadLua field share one storage slot, so an
        // assignment through either one is visible through the other.
        get { return this.isNeedDownloadLua; }
        set { this.isNeedDownloadLua = value; }
    }
    /// <summary>
    /// Lua文件更新行为标识
    /// </summary>
    public string LuaAction
    {
        get
        {
            return luaAction;
        }
        set
        {
            luaAction = value;
        }
    }
    //与老架构对齐
    /// <summary>
    /// ios更新地址
    /// </summary>
    public string CheckServerURL
    {
        get
        {
            return checkServerURL;
        }
        set
        {
            checkServerURL = value;
        }
    }
    /// <summary>
    /// ios支付地址
    /// </summary>
    public string CheckServerPayURL
    {
        get
        {
            return checkServerPayURL;
        }
        set
        {
            checkServerPayURL = value;
        }
    }
    /// <summary>
    /// ios备用链接
    /// </summary>
    public string BackUrl
    {
        get
        {
            return backUrl;
        }
        set
        {
            backUrl = value;
        }
    }
    /// <summary>
    /// 是否开启Lua文件校验功能
    /// </summary>
    public Boolean LuaVerifySwitch
    {
        get
        {
            return luaVerifySwitch;
        }
        set
        {
            luaVerifySwitch = value;
        }
    }
    /// <summary>
    /// 充值通知地址
    /// </summary>
    public string PaySyncURL
    {
        get
        {
            return paySyncURL;
        }
        set
        {
            paySyncURL = value;
        }
    }
    /// <summary>
    /// Lua_ZipMd5
    /// </summary>
    public string LuaFileMd5
    {
        get
        {
            return luaFileMd5;
        }
        set
        {
            luaFileMd5 = value;
        }
    }
}
