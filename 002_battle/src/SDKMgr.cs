/*
 * Holds the shared SDK state: the handler from SDKHandlerFactory, the init status, login flags and
 * identity values set through properties. InitSDK must succeed before anything else; LoginSDK
 * starts it if needed, then asks the handler to log in or switch account. NotifyLoginFinish
 * connects to the login server and sends the platform login message with uid and sid. The Logout,
 * switch and reset paths clear flags and pass scene changes to GameController.
 */
using GameFramework;
using NSGameData;
using System;
using UnityEngine;

/// <summary>
/// 与SDK相关的管理类
/// </summary>
public class SDKMgr
{
    /// <summary>
    /// InitSDK proceeds only from STATUS_NOTINIT. NotifyInitSDKSuccess sets STATUS_INIT_FINISH or
    /// returns to STATUS_NOTINIT so a later call can try again.
    /// </summary>
    private const byte STATUS_NOTINIT = 0;                          // 未初始化
    private const byte STATUS_INIT_FINISH = 1;                      // 初始化结束
    private const byte STATUS_INITING = 2;                          // 正在初始化

    private string channelId = string.Empty;

    /// <summary>
    /// CreateGameInfo fills these. SubmitGameInfo writes roleTimeInfo as JSON into gameInfo.ext,
    /// which CheckEmpty then requires.
    /// </summary>
    private SDKGameInfo gameInfo = new SDKGameInfo();
    private SDKRoleTimeInfo roleTimeInfo = new SDKRoleTimeInfo();
    //游戏 SDK 管理
    private ISDKHandler sdkHandler;

    // 检查配置
    private bool checkSDKPass;

    // 游戏登录相关
    private bool isLogin;

    /// <summary>
    /// When true, NotifyLoginFinish does nothing.
    /// </summary>
    private bool loginGame;

    // 登录平台成功
    private bool isLoginPlatformSuccess;

    /// <summary>
    /// The Action returned by the PlayerUpgrade registration in InitSDK; the finalizer invokes it.
    /// </summary>
    private Action upgradeAction = null;


    private byte initSDKStatus = STATUS_NOTINIT;                    // 初始化状态
    /// <summary>
    /// t1 is the time of the last LoginSDK call that got past the throttle, and t2 is the time of
    /// the current call.
    /// </summary>
    private double t1 = 0;                                          // 用来控制用户登录协议操作频繁的
    private double t2 = 0;

    /// <summary>
    /// Identity values set from outside through the properties below. NotifyLoginFinish and
    /// InitClientInfo read them.
    /// </summary>
    private string appId;
    private string channel;
    private string uid;
    private string sid;
    private string version;
    private string sign;
    private int subChannelId;
    private string gameId;
    private string loginToken;

    public SDKMgr()
    {}

    private static SDKMgr _instance = new SDKMgr();


    public bool IsLoginPlatformSuccess
    {
        get
        {
            return isLoginPlatformSuccess;
        }

        set
        {
            isLoginPlatformSuccess = value;
        }
    }

    public bool LoginGame
    {

        get
        {
            return loginGame;
        }

        set
        {
            loginGame = value;
        }

    }


    public bool IsLogin
    {

        get
        {
            return isLogin;
        }

        set
        {
            isLogin = value;
        }
    }

    public bool CheckSDKPass
    {

        get
        {
            return checkSDKPass;
        }

        set
        {
            checkSDKPass = value;
        }
    }

    public string AppId
    {
        get { return appId; }
        set { appId = value; }
    }

    public string Channel
    {
        get { return channel; }
        set { channel = value; }
    }

    public string Uid
    {
        get { return uid; }
        set { uid = value; }
    }

    public string Sid
    {
        get { return sid; }
        set { sid = value; }
    }

    public string Version
    {
        get { return version; }
        set { version = value; }
    }

    public string Sign
    {
        get { return sign; }
        set { sign = value; }
    }

    public int SubChannelId
    {
        get { return subChannelId; }
        set { subChannelId = value; }
    }

    public string ChannelId
    {
        get { return channelId; }
        set { channelId = value; }
    }

    public string GameId
    {
        get { return gameId; }
        set { gameId = value; }
    }

    public string LoginToken
    {
        get { return loginToken; }
        set { loginToken = value; }
    }

    /// <summary>
    /// Returns the eagerly created shared instance and builds a new one only if the field is null.
    /// </summary>
    public static SDKMgr GetInstance()
    {
        if (_instance == null)
        {
            _instance = new SDKMgr();
        }
        return _instance;
    }

    public void InitSDK()
    {
        // The earlier registration handle goes through DoOnceNull before being replaced, so a
        // repeat call does not simply overwrite it.
        upgradeAction = DelegateExtension.DoOnceNull(upgradeAction);

        upgradeAction = UIEventSystem.UIEventMgr.Register(PlayerData.PlayerUpdateEvents.PlayerUpgrade.ToString(), (typ, arg) =>
        {
            UpgradeEvent();
        });

        bool status = false;

        // Without an active handler from the factory nothing else happens, and the status stays
        // unchanged.
        status = Init();
        if (!status)
            return;
        Debug.Log("##########################");
        // A call made while init has finished or is in progress stops here.
        if (STATUS_NOTINIT != initSDKStatus)
            return;
        // The status is marked finished before the handler starts, so a re-entrant call during
        // sdkHandler.InitSDK returns at the guard above.
        initSDKStatus = STATUS_INIT_FINISH;
        QUICKGameObject.Instance.Init();
        Debug.Log("sdkmgr,init"); ;
        sdkHandler.InitSDK();
    }

    ~SDKMgr()
    {
        if (upgradeAction != null)
        {
            upgradeAction();
        }
    }


    /// <summary>
    /// Clears only loginGame, checkSDKPass and isLoginPlatformSuccess; isLogin is left alone, and
    /// Logout clears it separately.
    /// </summary>
    public void Reset()
    {
        loginGame = false;
        checkSDKPass = false;
        isLoginPlatformSuccess = false;
        return;
    }

    private void ConnectLoginServer(Action whenSuccess)
    {
        // Host and Port are read after ParseIpAndPort, which must run first to fill them.
        LoginServerAddressInfo.GetInstance().ParseIpAndPort();
        string host = LoginServerAddressInfo.GetInstance().Host;
        int port = LoginServerAddressInfo.GetInstance().Port;

        Action whenFail = () =>
        {
            Debug.Log("connect fail host:" + AppConst.SocketAddress + ",port:" + AppConst.SocketPort);
            string title = NetworkConnectorMgr.BadNetworkTip;
            string text = CodeChineseHelper.instance.GetCfg("100").Text;
            eMsgBoxType type = eMsgBoxType.MB_OK;
                // Pressing OK calls NotifyLoginFinish again, which reconnects, so a failed
                // connection retries until it succeeds or the user leaves.
                UIMsgBox.FuncDelegate callback = (nType) =>
                    {
                        GetInstance().NotifyLoginFinish();
                    };

            UIMsgBox.Show(title, text, type, callback);
        };
        NetMsg_Login.ConnectToServer(host, port, whenSuccess, whenFail);
    }

    /// <summary>
    /// With no reachable network, goes back to the Login scene without pushing the current one. The
    /// login background is shown after the scene appears, ConnectFail is told about the missing
    /// network, and false is returned.
    /// </summary>
    public bool CheckValidNetwork()
    {
        if (UnityEngine.Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("...............no network");
            string preLoadScene = "Login";
            bool pushPreScene = false;
            Action postShowCallback = () =>
            {
                
                LoginBackGoundLogic.show();

            };
            InterLayer.LoadSceneLogic.Show(preLoadScene, pushPreScene, postShowCallback, null, null);

            ConnectFail.UnvalidNetwork();
            return false;
        }
        else
        {
            Debug.Log("...............have network");
            return true;
        }
    }

    public bool LoginSDK()
    {
        Debug.Log("bool loginsdk");
        if (sdkHandler == null)
        {
            Debug.Log("sdkHandler == null");

            return false;
        }

        // Before init finishes, this only starts InitSDK. NotifyInitSDKSuccess then calls LoginSDK
        // again on the next frame, and true here means only that the request was taken.
        if (STATUS_INIT_FINISH != initSDKStatus)
        {
            InitSDK();
            Debug.Log("2init  sdk  ");
            return true;
        }
        t2 = UnityEngine.Time.realtimeSinceStartup;

        // Calls within 3 seconds of the last accepted one return true without acting. For example,
        // with t1 = 10.0, a call at 12.5 is skipped and a call at 13.5 goes on. Since t1 starts at
        // 0, this also covers the first 3 seconds after start-up.
        if ((t2 - t1) <= 3.0D)
        {
            Debug.Log("2init  sdk  ");
            return true;
        }
        t1 = t2;

        // A session already marked logged in goes through the handler's account switch rather than
        // a fresh login.
        if (isLogin)
        {
            Debug.Log("2init  sdk  ");
            sdkHandler.AccountSwitch();
        }
        else
        {
            sdkHandler.Login();
            Debug.Log("3login ");
        }



        return true;
    }

    // 根据实际情况 有的时候得重写
    public void Logout()
    {
        // Clears local flags before telling the handler. sdkHandler must not be null here, because
        // this method does not check it.
        Reset();
        isLogin = false;
        sdkHandler.Logout();
    }

    /// <summary>
    /// With isClean, GameController switches account at once; otherwise only the flags are reset.
    /// Either way the handler's own switch runs on the next frame, and the method always returns
    /// true.
    /// </summary>
    public bool AccountSwitch(bool isClean)
    {
        if (isClean)
        {
            // 重启游戏回到登录界面
            UnityEngine.Debug.LogError("AccountSwitch1");
            GameController.Instance().AccountSwitch(true);
        }
        else
        {
            Reset();
        }

        TimerManager.Instance.CallAtNextFrame(() => sdkHandler.AccountSwitch(), null);
        return true;
    }

    // 充值
    public bool Pay(BaseCharge baseCharge)
    {
        // 支持情况
        Debug.Log("pay");
        // Returns false only when there is no handler; true means the request was passed on, not
        // that payment succeeded.
        if (sdkHandler == null)
        {
            return false;
        }

        sdkHandler.Pay(baseCharge);
        return true;
    }

    // 登录完成
    public void NotifyLoginFinish()
    {
        // Runs only while loginGame is false. It marks the SDK login as done, then connects to the
        // login server; once connected, it sends the platform login with uid, sid and the parsed
        // host and port.
        if (!loginGame)
        {
            isLogin = true;

            // 连接登录服务器
            ConnectLoginServer(() =>
            {
                SDKVerifyInfo verifyInfo = new SDKVerifyInfo();
                verifyInfo.gameId = gameId;
                verifyInfo.channel = this.channel;
                verifyInfo.userId = uid;
                verifyInfo.sid = sid;
                verifyInfo.ext = string.Empty;
                verifyInfo.version = version;
                verifyInfo.sign = sign;
                verifyInfo.loginToken = loginToken;
                Debug.Log("登录帐号：" + uid + "密码=" + uid);
                // 向游戏服务器发送数据
                NetMsg_Login.SendMsgLoginPlatform(uid, sid, LoginServerAddressInfo.GetInstance().Host, LoginServerAddressInfo.GetInstance().Port, string.Empty);
            });
        }
    }

    // 注销
    public void NotifyLogoutFinish()
    {
        // Drops the SDK login flag and has GameController reset the login flow.
        isLogin = false;

        GameController.Instance().ResetLogin(true);
    }

    public void NotifyLogoutFinish(Action callback)
    {
        // Refused while the loading view is showing; a tip with config text 136 is shown instead.
        if (UIManager.Instance.IsOnShowing(ViewID.UI_loading))
        {
            UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("136").Text);
            return;
        }

        isLogin = false;
        Reset();
        GameController.Instance().Logout(SceneHelper.IsInStartAndLogin(), callback);
    }

    /// <summary>
    /// True marks init finished and false returns the status to not-initialized. The follow-up runs
    /// on the next frame: a login attempt, or a message box whose OK button retries the login.
    /// </summary>
    public void NotifyInitSDKSuccess(bool value)
    {
        initSDKStatus = value ? STATUS_INIT_FINISH : STATUS_NOTINIT;

        TimerManager.Instance.CallAtNextFrame(() =>
        {
            if (value)
                SDKMgr.GetInstance().LoginSDK();
            else
                UIMsgBox.Show("登录异常, 请重试.",(eMsgBoxType a)=> {SDKMgr.GetInstance().LoginSDK(); }, "!@#$%^&*()", eMsgBoxType.MB_OK);
        }, null);
    }

    // 退出游戏
    public void NotifyExit()
    {
        Application.Quit();
    }

    /// <summary>
    /// 切换完成
    /// </summary>
    public void NotifySwitchFinish()
    {
        if (UIManager.Instance.IsOnShowing(ViewID.UI_loading))
        {
            UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("136").Text);
            return;
        }

        Reset();
        GameController.Instance().AccountSwitch(SceneHelper.IsInStartAndLogin());
    }

    /// <summary>
    /// Picks up the factory's active handler each time, so later calls see whichever handler is
    /// active then.
    /// </summary>
    private bool Init()
    {
        sdkHandler = SDKHandlerFactory.Instance.ActiveHandler;

        if (sdkHandler == null)
            return false;

        return true;
    }

    /// <summary>
    /// True when no handler exists, so builds without an SDK pass this check, or when checkSDKPass
    /// has been set.
    /// </summary>
    public bool SDKPass() 
    {
        return sdkHandler == null || checkSDKPass; 
    }

    public bool HaveSDK()
    {
        if (sdkHandler == null)
            return false;
        return true;
    }

    /// <summary>
    /// Copies device, package, channel and session data into the shared ClientInfo. accountId fills
    /// both accountId and uin, and the channel also fills yjChannelId.
    /// </summary>
    public void InitClientInfo(RegLog log, string accountId = null)
    {
        ClientInfo cilentInfo = ClientInfo.getInstance();

        cilentInfo.packageName = ResLink.GetPackageName();
        cilentInfo.channel = this.channel;
        cilentInfo.channelId = this.channelId.ToString();
        cilentInfo.clientIp = PhoneInfoObject.Instance.Ip;
        cilentInfo.clientVersion = ResourceUpdateManager.Instance.GetVersionInfo();
        cilentInfo.imac = PhoneInfoObject.Instance.Mac;
        cilentInfo.imei = PhoneInfoObject.Instance.Imei;
        cilentInfo.subChannelId = this.subChannelId.ToString();
        cilentInfo.phoneType = PhoneInfoObject.Instance.DeviceModel;
        cilentInfo.phoneOp = PhoneInfoObject.Instance.Carrier;
        cilentInfo.netType = PhoneInfoObject.Instance.NetType;

        cilentInfo.clientPlatForm = log.PlatformType.ToString();
        cilentInfo.sdkVersion = log.SdkVersion;
        cilentInfo.systemVersion = log.SystemVersion;
        cilentInfo.accountId = accountId;
        // 用户ID
        cilentInfo.uin = accountId;
        cilentInfo.yjChannelId = this.channel;
        // validate becomes "1" only for this one fixed channel value and "0" for any other.
        if (this.channel == "91306CA8BE0D98DD")
        {
            cilentInfo.validate = "1";
        }
        else
        {
            cilentInfo.validate = "0";
        }
        cilentInfo.sess = this.sid;

    }

    public void InitClientInfoAccount(string accountId)
    {
        ClientInfo cilentInfo = ClientInfo.getInstance();
        cilentInfo.accountId = accountId;
    }


    /// <summary>
    /// Returns true once the platform login has succeeded. Otherwise it starts the next step and
    /// returns false: NotifyLoginFinish if the SDK check already passed, LoginSDK if not.
    /// </summary>
    public bool CheckLoginPlatformSuccess()
    {
        if (!isLoginPlatformSuccess)
        {
            if (GetInstance().CheckSDKPass)
            {
                GetInstance().NotifyLoginFinish();
            }
            else
            {
                GetInstance().LoginSDK();
            }
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// 创建游戏信息
    /// </summary>
    /// <param name="roleId"></param>
    /// <param name="roleName"></param>
    /// <param name="roleLevel"></param>
    public void CreateGameInfo(string roleId, string roleName, string roleLevel, string zoneId, string zoneName,long roleCTime)
    {
        // Stores role and zone data for later submissions; roleCTime goes into the time info that
        // SubmitGameInfo serializes.
        gameInfo.roleId = roleId;
        gameInfo.roleName = roleName;
        gameInfo.roleLevel = roleLevel;
        gameInfo.zoneId = zoneId;
        gameInfo.zoneName = zoneName;

        roleTimeInfo.roleCTime = roleCTime;
    }

    // 名字 等级等 
    public void SubmitGameInfo(string roleLevel, string dataType)
    {
        // With no handler, nothing is updated at all.
        if (null == this.sdkHandler) return;
        // 更新时间
        roleTimeInfo.roleLevelMTime = TimeUtil.GetServerTime() / 1000;
        gameInfo.ext = LitJson.JsonMapper.ToJson(roleTimeInfo);

        // The submit stops here unless roleId, roleName, zoneId, zoneName and ext are all
        // non-empty; roleLevel is not checked.
        if (false == this.CheckEmpty()) return;
    }

    private bool CheckEmpty()
    {
        if (string.IsNullOrEmpty(gameInfo.roleId))
        {
            return false;
        }
        if (string.IsNullOrEmpty(gameInfo.roleName))
        {
            return false;
        }

        if (string.IsNullOrEmpty(gameInfo.zoneId))
        {
            return false;
        }

        if (string.IsNullOrEmpty(gameInfo.zoneName))
        {
            return false;
        }

        if (string.IsNullOrEmpty(gameInfo.ext))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Runs on every PlayerUpgrade event. It reads the current user's level and submits it with
    /// data type "3".
    /// </summary>
    private void UpgradeEvent()
    {
        //升级需要调用SDK 来统计信息...
        var data = GameData.GetUserDataByDataHolder();
        var baseData =  GameData.GetRoleBaseInfobyDataHolder(data.UserId);

        var strLevel = baseData.Level.ToString();

        this.SubmitGameInfo(strLevel,"3"); 
    }

    public void Exit()
    {
        if (this.sdkHandler == null) return;
        this.sdkHandler.Exit();
    }

    // 获取所有的服务器列表
    public bool GetServerList()
    {
        return false;
    }

    //检测用户账号
    public bool DetectUserInfo()
    {
        return true;
    }

    public bool IsVisitor()
    {
        return false;
    }

    public void BindVisitor()
    {

    }

    public void CustomerServiceView()
    {
        FeedbackLogic.ShowView();
    }
}

/// <summary>
/// Role creation time and last level-change time; they are serialized together into gameInfo.ext.
/// </summary>
public class SDKRoleTimeInfo
{
    public long roleCTime { get; set; }
    public long roleLevelMTime { get; set; }
}

/// <summary>
/// 发送的协议的json图式
/// {"gameId":"游戏id","channelId":"渠道id","userId":"用户id","sid":"sid","ext":"扩展字段"}
/// </summary>
public class SDKVerifyInfo
{
    /// <summary>
    /// Shared instance reachable through getInstance; NotifyLoginFinish builds its own separate
    /// object instead.
    /// </summary>
    private static SDKVerifyInfo _instance = new SDKVerifyInfo();

    public static SDKVerifyInfo getInstance()
    {
        if (_instance == null)
        {
            _instance = new SDKVerifyInfo();
        }
        return _instance;
    }

    public string gameId { get; set; }

    /// <summary>
    /// 渠道id 
    /// </summary>
    public string channel { get; set; }

    public string userId { get; set; }

    public string sid { get; set; }

    /// <summary>
    /// 扩展参数
    /// </summary>
    public string ext { get; set; }

    /// <summary>
    /// 协议版本号
    /// </summary>
    public string version { get; set; }

    /// <summary>
    /// 签名串，控制是否合法
    /// </summary>
    public string sign { get; set; }

    public string loginToken { get; set; }
}

/// <summary>
/// Holds sid, uid and a success flag kept as text rather than bool.
/// </summary>
public class DorviMexSDKInitOrLoginOutData
{
    public string sid;
    public string isSuccess;
    public string uid;
}
