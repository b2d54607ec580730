/*
 * Runs the client's login flow: connecting the socket to a login host, asking the platform server
 * for account login, the zone list or the last zone, and then logging into a game server or
 * creating a role. Each request goes through RequestSender.SendMessage with a response callback
 * and usually a failure callback. Platform replies all go to OnMsgPlatform, and game-server
 * replies go to OnMsgLoginData, which on SUCCESS checks the version, syncs the server time and
 * chooses the first scene. The shared state is AppConst's socket host and port, the static
 * IsRegister flag, and LocalDataMgr keys for remembered accounts. Init must run first so that
 * pushed message 132 (player offline) has a handler.
 */
using UnityEngine;
using UIEventSystem;
using System.Net;
using System.Collections.Generic;
using System;
using System.Text;
using GameFramework;
using MultiTasks;
using LitJson;


public class NetMsg_Login
{
    private const string CheckedStr = "Checked";
    private const string SavedPrefix = "FirstTimeSeeMovie";

    public static void Init()
    {
        // Registers OnMsgPlayerOffline for server-pushed message id 132; until Init runs, that
        // push has no handler in this class.
        MessageMonitor.AddMessageEvent(132, OnMsgPlayerOffline);
    }

    #region 登陆游戏服
    /// <summary>
    /// Shared failure callback for game-server login; it ignores both arguments and shows the
    /// configured text with id "99" as a tip.
    /// </summary>
    private static Action<int, string> loginFailedProc = delegate(int arg1, string arg2)
    {
        UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("99").Text);
    };
    /// <summary>
    /// 
    /// 模拟uc平台登录
    /// </summary>
    /// <param name="accountId"></param>
    /// <param name="password"></param>
    /// <param name="zoneId"></param>
    public static void SendMsgGameLogin(string accountId, string password, int zoneId)
    {
        
        // Builds a GAME_SERVER login request that carries the client info JSON. The response
        // callback marks the SDK login and raises GameServerLoginSuccess only when OnMsgLoginData
        // returns true.
        GameDebug.LogWithFormat(GameDebug.Color.red, "GAME_LOGIN send request");
        GameLogin.GameLoginRequest loginRequest = new GameLogin.GameLoginRequest();
        loginRequest.loginType = GameLogin.eGameLoginType.GAME_SERVER;
        loginRequest.zoneId = zoneId;
        loginRequest.accountId = accountId;
        loginRequest.password = password;

        // 上传客户端配置信息
        loginRequest.clientInfoJson = ClientInfo.getInstance().parseToJson();
        GameDebug.Log("client info json" + loginRequest.clientInfoJson);

        Action<int, int, GameLogin.GameLoginResponse> responseProc = (cmd,seqID, response) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "GameLogin request success,cmd={0},seqID={1},response={2}", cmd, seqID, response);

            // OnMsgLoginData returns true for a null response, so a null reply still sets
            // LoginGame and raises the success event.
            if(OnMsgLoginData(response))
            {
                SDKMgr.GetInstance().LoginGame = true;
                UIEventMgr.Raise(Main.GameMainEvent.GameServerLoginSuccess.ToString());
            }
        };

        // Failures and timeouts use the shared loginFailedProc tip rather than a per-call handler.
        RequestSender.SendMessage<GameLogin.GameLoginRequest, GameLogin.GameLoginResponse>(MsgDef.Command.LOGIN_GAME, loginRequest, responseProc, loginFailedProc, false);


    }
    /// <summary>
    /// Sends the same LOGIN_GAME command as game login, but with the CREATE_ROLE type, the nickname
    /// and the sex. The reply is processed by OnMsgLoginData, its return value is ignored, and
    /// CreateRoleSuccess is raised even for a null reply.
    /// </summary>
    public static void SendMsgCreateRole(string accountId, string password, int zoneId, string nick, int sex)
    {
        GameLogin.GameLoginRequest loginRequest = new GameLogin.GameLoginRequest();
        loginRequest.loginType = GameLogin.eGameLoginType.CREATE_ROLE;
        loginRequest.zoneId = zoneId;
        loginRequest.accountId = accountId;
        loginRequest.password = password;

        loginRequest.nick = nick;
        loginRequest.sex = sex;

        // 上传客户端配置信息
        loginRequest.clientInfoJson = ClientInfo.getInstance().parseToJson();

        Action<int, int, GameLogin.GameLoginResponse> responseProc = (cmd,seqID, response) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "GameLogin Create Character request success,cmd={0},seqID={1},response={2}", cmd, seqID, response);

            if (response != null)
            {
                OnMsgLoginData(response);
            }
            UIEventMgr.Raise(Main.GameMainEvent.CreateRoleSuccess.ToString());
        };

        // On failure or timeout, reports false to CreateRoleView.NotifyProcessCreateRole.
        Action<int, string> _waitTimeOut = delegate(int arg1, string arg2)
        {
            CreateRoleView.NotifyProcessCreateRole(false);
        };
        RequestSender.SendMessage<GameLogin.GameLoginRequest, GameLogin.GameLoginResponse>(MsgDef.Command.LOGIN_GAME, loginRequest, responseProc, _waitTimeOut, false);

    }
    #endregion
    #region 登陆平台服 发送消息
    /// <summary>
    /// 获取区号列表
    /// </summary>
    /// <param name="accountId"></param>
    /// <param name="password"></param>
    public static void SendMsgGetZoneList(string accountId, string password)
    {

        // Asks the platform server for the zone list with the given credentials. A successful
        // reply is routed through OnMsgPlatform's ZONE_LIST branch, which fills ZoneListMgr and
        // opens server selection.
        AccountLogin.AccountLoginRequest request = new AccountLogin.AccountLoginRequest();
        request.loginType = AccountLogin.eAccountLoginType.ZONE_LIST;
        SDKVerify.AccountInfo AccountInfo = new SDKVerify.AccountInfo();
        AccountInfo.accountId = accountId;
        AccountInfo.password = password;
        request.account = AccountInfo;

        Action<int, int, AccountLogin.AccountLoginResponse> responseProc = null;
        // The timeout callback is empty, so this request gives the user no feedback when it times
        // out.
        Action<int, string> waitTimeOut = (arg1, arg2) =>
        {
        };
        Action cancel = default(Action);
        responseProc = (cmd, seqID, response) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "GameLogin GetZoneList request success,cmd={0},seqID={1},response={2}", cmd, seqID, response);

            NetMsg_Login.OnMsgPlatform(response);
        };

        // Register returns a cancel delegate, which is kept in cancel. When
        // LoginServerConnectTimeOut fires, the listener passes that delegate to DoOnceNull and
        // stores the result back in cancel.
        cancel = UIEventMgr.Register(Main.GameMainEvent.LoginServerConnectTimeOut.ToString(), (arg1, arg2) =>
        {
            if (arg1 == Main.GameMainEvent.LoginServerConnectTimeOut.ToString())
            {
                cancel = DelegateExtension.DoOnceNull(cancel);
            }
        });

        RequestSender.SendMessage<AccountLogin.AccountLoginRequest, AccountLogin.AccountLoginResponse>(MsgDef.Command.LOGIN_PLATFORM, request, responseProc, waitTimeOut, false);

    }
    /// <summary>
    /// 刷新上次登录的区服
    /// </summary>
    /// <param name="accountId"></param>
    /// <param name="password"></param>
    public static void RefreshZoneInfo(string accountId, string password)
    {

        // Same platform request as the zone list, but of type REFRESH_LAST_ZONE, and it sends
        // ZoneListMgr's current last zone. The reply updates the last zone and refreshes
        // LoadGameLogic.
        AccountLogin.AccountLoginRequest request = new AccountLogin.AccountLoginRequest();
        request.loginType = AccountLogin.eAccountLoginType.REFRESH_LAST_ZONE;
        SDKVerify.AccountInfo AccountInfo = new SDKVerify.AccountInfo();
        AccountInfo.accountId = accountId;
        AccountInfo.password = password;
        request.account = AccountInfo;
        request.zone = ZoneListMgr.instance.GetLastZone();

        Action<int, int, AccountLogin.AccountLoginResponse> responseProc = null;
        Action<int, string> waitTimeOut = (arg1, arg2) =>
        {
        };
        Action cancel = default(Action);
        responseProc = (cmd, seqID, response) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "GameLogin GetZoneList request success,cmd={0},seqID={1},response={2}", cmd, seqID, response);

            NetMsg_Login.OnMsgPlatform(response);
        };

        cancel = UIEventMgr.Register(Main.GameMainEvent.LoginServerConnectTimeOut.ToString(), (arg1, arg2) =>
        {
            if (arg1 == Main.GameMainEvent.LoginServerConnectTimeOut.ToString())
            {
                cancel = DelegateExtension.DoOnceNull(cancel);
            }
        });
        RequestSender.SendMessage<AccountLogin.AccountLoginRequest, AccountLogin.AccountLoginResponse>(MsgDef.Command.LOGIN_PLATFORM, request, responseProc, waitTimeOut, false);

    }
    /// <summary>
    /// 进入指定区服
    /// </summary>
    /// <param name="RecvMsg"></param>
    private static bool OnMsgLoginData(GameLogin.GameLoginResponse RecvMsg)
    {

        // A null reply counts as success. The method returns false only for a failed version check
        // under SUCCESS, for LOGIN_RESULT_FAILED and for RELOGIN_SYNC_RECEIVE; every other result
        // type, listed or not, falls through to true.
        if (RecvMsg == null)
        {
            return true;
        }
        string sVersion = RecvMsg.version;
        {
            // Set before the switch, so every non-null reply marks the data as ready, failure
            // results included.
            LoadGameLogic.isDataReady = true;

            GameLogin.eLoginResultType eType = RecvMsg.resultType;


            switch (eType)
            {
                // Guidance and plot progress are applied before enterMainCity, so both are in
                // place before its OnLogin event starts the scene load.
                case GameLogin.eLoginResultType.SUCCESS:
                    {
                        // 同步脚本运行标记
                        GuidanceService.GuidanceResponse guidanceResponse = RecvMsg.guidance;
                        CONFIG_Guidance.GuidanceNet.SetProgress(guidanceResponse);

                        PlotView.PlotResponse plotResponse = RecvMsg.plot;
                        NetMsg_PlotRec.SetProgress(plotResponse);

                        if (!enterMainCity(RecvMsg))
                        {
                            return false;
                        }
                    }
                    break;

                // For the empty-user result, closes the loading and background views, re-enables
                // role creation and loads the "xuanren" scene.
                case GameLogin.eLoginResultType.LOGIN_RESULT_EMPTY_USER:
                    {
                        CreateRoleView.CreateBtnEnable = true;
                        LoadGameLogic.CloseShow();
                        LoginBackGoundLogic.CloseShow();
                        InterLayer.LoadSceneLogic.Show("xuanren", true);
                    }
                    break;
                // Shows the server's error text and re-enables the create button. Returning false
                // keeps callers from raising their success events.
                case GameLogin.eLoginResultType.LOGIN_RESULT_FAILED:
                    {
                        UIMsgBox.Show(RecvMsg.error, "!@#$%^&*()", eMsgBoxType.MB_OK, null);
                        CreateRoleView.CreateBtnEnable = true;
                        return false;
                    }

                // The reconnect result only queues a log line through AsynUITask and makes no
                // state change here.
                case GameLogin.eLoginResultType.LOGIN_RESULT_ENTER_SUCCESS: //重连
                    {
                        AsynUITask.Run(new Action[]
                        {
                            () =>
                            {
                                Debug.Log("Game Login 重连成功 ...");
                            }
                        });
                    }
                    break;
                // Shows the server's error text. Pressing OK sends the client back to the login
                // server through LoadGameLogic.LoginToLoginServer, and the false return suppresses
                // the success handling.
                case GameLogin.eLoginResultType.RELOGIN_SYNC_RECEIVE:
                    {
                        UIMsgBox.FuncDelegate okAction = delegate(eMsgBoxType arg1)
                        {
                            LoadGameLogic.LoginToLoginServer();
                        };
                        UIMsgBox.Show(RecvMsg.error, okAction, "!@#$%^&*()", eMsgBoxType.MB_OK);
                        return false;
                    }
            }
        }
        return true; 
    }
    /// <param name="RecvMsg"></param>
    private static bool enterMainCity(GameLogin.GameLoginResponse RecvMsg)
    {
        // The order matters. The version is checked first, so on a mismatch no view is closed and
        // false is returned. Otherwise the loading views close, the time and first scene are set
        // up, SDK role info is filled in, and OnLogin is raised last.
        string sVersion = RecvMsg.version;

        //校验版本           
        if (!checkVersion(sVersion))
        {
            GameDebug.Log("[OnMsgLoadMainCity] login version is not correct ...");
            return false;
        }
        LoadGameLogic.CloseShow();
        LoginBackGoundLogic.CloseShow();
        synMainCityData(RecvMsg);



        InitSDKGameInfo(RecvMsg);
        Debug.Log("chushihua sdk wanjia xinxi");
        //触发游戏场景加载
        UIEventMgr.Raise(Main.GameMainEvent.OnLogin.ToString());
        return true;
    }
    /// <summary>
    /// 校验客户端version
    /// </summary>
    /// <param name="serverVersion"></param>
    /// <returns></returns>
    private static bool checkVersion(string serverVersion)
    {

        // The client version comes from the version config entry "version". A missing entry or a
        // server version that is not exactly equal rejects the login with a message box; for
        // example, client "1.2" and server "1.2.0" do not match.
        string version = ICfgHelper<VersionConfigHelper, VersionConfig>.instance.GetVersionValueById("version");
        if (version == null)
        {
            UIMsgBox.Show("客户端版本配置错误!", "!@#$%^&*()", eMsgBoxType.MB_OK);
            return false;
        }
        if (serverVersion == null || !serverVersion.Equals(version))
        {
            UIMsgBox.Show(string.Format("配置版本不对应，请更新最新客户端!client:{0},server:{1}", version, serverVersion), "!@#$%^&*()", eMsgBoxType.MB_OK);
            return false;
        }
        return true;
    }


    /// <summary>
    /// 初始化Timer
    /// </summary>
    /// <param name="RecvMsg"></param>
    private static void synMainCityData(GameLogin.GameLoginResponse RecvMsg)
    {
        //初始化时间
        TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
        // Stores the offset of server time from local UTC epoch milliseconds; adding m_lSpan to
        // local epoch milliseconds gives server time. For example, server 1,000,500 and local
        // 1,000,000 give an offset of 500.
        TimeUtil.m_lSpan = RecvMsg.serverTime - (long)(ts.TotalMilliseconds);

        //是否需要剧情
        bool isNeedPlot = true; //默认 需要播放剧情

        //取玩家剧情进度
        if (RecvMsg.plot != null)
        {
            var progresses = RecvMsg.plot.savedProgress;
            // The prologue scene "xuzhang" loads unless the reply has plot data with at least one
            // saved progress entry. A missing plot or an empty list both count as needing the
            // prologue; otherwise "MainCitynew" loads.
            if (progresses != null && progresses.Count > 0)
            {
                isNeedPlot = false;
            }
        }

        if (isNeedPlot)
            InterLayer.LoadSceneLogic.Show("xuzhang", true);
        else
            InterLayer.LoadSceneLogic.Show("MainCitynew", true);
    }

    private static void InitSDKGameInfo(GameLogin.GameLoginResponse RecvMsg)
    {
        // Role id, name, level and zone come from the locally held UserData, not from the reply.
        // Only createTime is read from the reply, and it is converted from milliseconds to
        // seconds; for example, 12345 becomes 12.
        UserData info = NSGameData.GameData.GetUserDataByDataHolder();
        long actived = RecvMsg.createTime /1000;//注册时间

        string gameRoleId = info.UserId;//玩家角色ID
        string gameRoleName = info.UserName;//玩家角色名
        string gameRoleLevel = info.Level.ToString();//玩家角色等级
        string serverId = info.ZoneId.ToString();//游戏区服
        tagZoneInfo zone = ZoneListMgr.instance.LastZone;
        string severName = zone.zoneName;                                                    //游戏区服名
        SDKMgr.GetInstance().CreateGameInfo(gameRoleId, gameRoleName, gameRoleLevel, serverId, severName,actived);    
        GameRoleInfo roleInfo = new GameRoleInfo();
        roleInfo.gameRoleBalance = "0";  //角色当前等级充值的黄金币总余额
        roleInfo.gameRoleID = gameRoleId; //游戏角色ID
        roleInfo.gameRoleLevel = gameRoleLevel; //可选； 玩家角色的等级
        roleInfo.gameRoleName = gameRoleName; //玩家角色名
        roleInfo.partyName = string.Empty;//玩家帮派 
        roleInfo.serverID = serverId;//区服id
        roleInfo.serverName = severName;//区服名
        // Both branches make the same setGameRole call with the same arguments; only the log text
        // differs between role creation and normal login.
        if (RecvMsg.loginType == GameLogin.eGameLoginType.CREATE_ROLE)
        {
            
            Debug.Log("eGameLoginType.CREATE_ROLE");
            QUICKGameObject.Instance.setGameRole(gameRoleId, gameRoleName, severName);
        }
        else
        {
            QUICKGameObject.Instance.setGameRole(gameRoleId, gameRoleName, severName);
            Debug.Log("else");
        }
    }

    private static void OnMsgPlayerOffline(int nMsgId, Byte[] MsgData)
    {

        // The pushed bytes are decoded as a GameLoginResponse only to read its error text.
        GameLogin.GameLoginResponse serverMsg = ProtobufHelper.DeSerialize<GameLogin.GameLoginResponse>(MsgData);

        // The connection is closed before the dialog appears, so nothing more is sent while the
        // message is on screen. Pressing OK resets the login through
        // GameController.ResetLogin(true).
        GameFramework.NetworkManager.Instance.CloseConnnect();

        UIMsgBox.FuncDelegate _okAction = delegate(eMsgBoxType nType)
        {
            GameController.Instance().ResetLogin(true);
        };

        UIMsgBox.Show(serverMsg.error, null, eMsgBoxType.MB_OK, _okAction);
    }
    #endregion

    #region 连接登陆服
    /// <summary>
    /// 连接服务器
    /// </summary>
    public static void ConnectToServer(string host, int port, Action whenSuccess, Action whenFailed)
    {
        // The host and port are stored in AppConst before connecting; SendMsgLoginPlatform later
        // compares against these values to decide whether the socket can be reused.
        GameFramework.AppConst.SocketAddress = host;
        GameFramework.AppConst.SocketPort = port;
        NetworkManager netManager = AppFacade.Instance.GetManager<NetworkManager>("NetworkManager");
        netManager.SendConnect(whenSuccess, whenFailed);
    }

    public static void HeartBeat()
    {
        // Sends an empty HEART_BEAT message only while connected; otherwise the call does nothing.
        if (GameFramework.NetworkManager.Instance.IsConnect())
            RequestSender.SendEmptyMessage(MsgDef.Command.HEART_BEAT);
    }

    /// <summary>
    /// 
    /// 链接服务器。 合并连接+登录。 发送完 这条消息后，自动再次判断是否连接上服务器，如果没有，再次链接，然后发送。
    /// </summary>
    public static void SendMsgLoginPlatform(string accountId, string password, string host, int port,string openAccountId = "")
    {
        // Reuses the open socket only when it is connected to the same host and port. For example,
        // connected to port 9000 and asked for 9001, it reconnects. In every reconnect case the
        // new address is stored first, a successful connect sends the account login, and a failure
        // goes to LoadGameLogic.WhenFailedToLoginServer.
        if (GameFramework.NetworkManager.Instance.IsConnect())
        {
            if (GameFramework.AppConst.SocketAddress.Equals(host) && GameFramework.AppConst.SocketPort == port)
            {
                SendMsgPlatform(accountId, password, host, port,openAccountId);
            }
            else
            {
                Action success = () => { SendMsgPlatform(accountId, password, host, port,openAccountId); };
                Action failed = LoadGameLogic.WhenFailedToLoginServer;
                GameFramework.AppConst.SocketAddress = host;
                GameFramework.AppConst.SocketPort = port;
                GameFramework.NetworkManager.Instance.SendConnect(success, failed);
            }

        }
        else
        {
            Action success = () => { SendMsgPlatform(accountId, password, host, port,openAccountId); };
            Action failed = LoadGameLogic.WhenFailedToLoginServer;

            GameFramework.AppConst.SocketAddress = host;
            GameFramework.AppConst.SocketPort = port;
            GameFramework.NetworkManager.Instance.SendConnect(success, failed);
        }
    }
    /// <param name="accountId"></param>
    /// <param name="password"></param>
    private static void SendMsgPlatform(string accountId, string password, string host, int port, string openAccountId = "")
    {
        // Builds an ACCOUNT_LOGIN request with logType 1, attaching phone info from a fresh RegLog
        // that carries the SDK version and sub-channel id.
        AccountLogin.AccountLoginRequest request = new AccountLogin.AccountLoginRequest();
        request.loginType = AccountLogin.eAccountLoginType.ACCOUNT_LOGIN;
        SDKVerify.AccountInfo AccountInfo = new SDKVerify.AccountInfo();
        AccountInfo.accountId = accountId;
        AccountInfo.password = password;
        AccountInfo.openAccountId = openAccountId;
        AccountInfo.logType = 1;

        RegLog reg = new RegLog();
        reg.init();
        reg.SdkVersion = SDKMgr.GetInstance().Version;
        reg.SubChannelID = SDKMgr.GetInstance().SubChannelId.ToString();
        AccountInfo.phoneInfo = reg.getLogValue();

        // 上传客户端配置信息
        SDKMgr.GetInstance().InitClientInfo(reg,accountId);
        AccountInfo.clientInfoJson = ClientInfo.getInstance().parseToJson();

        // Cleared before sending and set true again only in the success branch of the response
        // callback, so it reflects just the latest attempt.
        SDKMgr.GetInstance().IsLoginPlatformSuccess = false;
        request.account = AccountInfo;

        Action<int, int, AccountLogin.AccountLoginResponse> responseProc = null;
        Action cancel = default(Action);


        // OnMsgPlatform runs for every reply, which shows the error on failure. The remaining
        // steps run only on SUCCESS: saving the account, initializing network model data, setting
        // the flag and calling the Lua LoginEvent.OnLoginSuccess. The account is also saved again
        // from OnMsgPlatform's queued task, using the ids the server echoes back.
        responseProc = (cmd, seqID, response) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "MSG_LOGIN_PLATFORM success,cmd={0},seqID={1},response={2}", cmd, seqID, response);
            cancel = DelegateExtension.DoOnceNull(cancel);
            NetMsg_Login.OnMsgPlatform(response);
            if (response == null || response.resultType != AccountLogin.eLoginResultType.SUCCESS)
                return;
            saveAcount(accountId, password);

            Debug.Log("账号" + accountId);
            Debug.Log("账号==>" + ClientInfo.getInstance().parseToJson());
            GameController.Instance().InitNetModelData();
            SDKMgr.GetInstance().IsLoginPlatformSuccess = true;
            GameFramework.LuaUtil.CallMethod("LoginEvent", "OnLoginSuccess");
        };

        cancel = UIEventMgr.Register(Main.GameMainEvent.LoginServerConnectTimeOut.ToString(), (arg1, arg2) =>
        {
            if (arg1 == Main.GameMainEvent.LoginServerConnectTimeOut.ToString())
            {
                cancel = DelegateExtension.DoOnceNull(cancel);
    }
        });
        //发送消息
        if (request.account.accountId == string.Empty)
            IsRegister = true;
        // Just before sending, an empty account id sets the static IsRegister, which OnMsgPlatform
        // reads later; nothing shown sets it back to false. No failure callback is passed with
        // this request.
        RequestSender.SendMessage<AccountLogin.AccountLoginRequest, AccountLogin.AccountLoginResponse>(MsgDef.Command.LOGIN_PLATFORM, request, responseProc, null, false);
    }

    /// <summary>
    /// 前置处理所有协议返回
    /// </summary>
    /// <param name="nMsgId"></param>
    /// <param name="MsgData"></param>
    private static void OnMsgPlatform(int nMsgId, Byte[] MsgData)
    {
        // Decodes raw protobuf bytes into an AccountLoginResponse and hands them to the typed
        // overload.
        AccountLogin.AccountLoginResponse serverMsg = ProtobufHelper.DeSerialize<AccountLogin.AccountLoginResponse>(MsgData);
        OnMsgPlatform(serverMsg);
    }

    /// <summary>
    /// Set when an account login is sent with an empty account id; after a successful login it only
    /// changes what OnMsgPlatform logs.
    /// </summary>
    public static bool IsRegister = false;
    private static void OnMsgPlatform(AccountLogin.AccountLoginResponse RecvMsg)
    {
        // Null replies are ignored and any non-SUCCESS result shows the server error. Successful
        // replies are dispatched on the loginType the server echoes back, so a single handler
        // serves the zone-list, last-zone and account-login requests.
        if (RecvMsg == null)
        {
            return;
        }

        if (RecvMsg.resultType == AccountLogin.eLoginResultType.SUCCESS)
        {
            switch (RecvMsg.loginType)
            {
                // 获取服务器列表
                case AccountLogin.eAccountLoginType.ZONE_LIST:
                    {
                        // Converts the zones, stores them with the page list and the user list in
                        // ZoneListMgr, then opens the server selection view.
                        List<tagZoneInfo> lstTagZoneInfo = getZoneList(RecvMsg.zoneList);
                        ZoneListMgr.instance.SetZoneCfgMap(lstTagZoneInfo,RecvMsg.pageList);
                        ZoneListMgr.instance.SetUserInfoList(RecvMsg.userList);
                        SelectServerLogic.ShowView();
               }
                    break;
                    
                    // 返回上次登录的服务器
                case AccountLogin.eAccountLoginType.REFRESH_LAST_ZONE:
                    {
                        // Stores the server's last zone, then redraws LoadGameLogic so the new
                        // zone is shown.
                        ZoneListMgr.instance.SetLastZone(RecvMsg.lastZone);
                        LoadGameLogic.Refresh();
                    }
                    break;
                case AccountLogin.eAccountLoginType.ACCOUNT_LOGIN:
                    {
                        // Shows a waiting view, then queues two steps. The first stores the
                        // account data, closes the login view and sets the last zone. The second
                        // closes the waiting view, shows LoadGameLogic, saves the account, shows
                        // the notice and refreshes. The refresh comes after SetLastZone in the
                        // array order.
                        UIWaiting.Show(null);
                        // 玩家登陆成功
                        AsynUITask.Run(new Action[]
                        {
                            () =>
                            {
                                GameDebug.Log("Account Login Success Response receive ...");
                                tagAccountData tad = new tagAccountData();
                                tad.accountId = RecvMsg.account.accountId;
                                tad.password = RecvMsg.account.password;
                                //登录成功后进行热云log
                                if (IsRegister)
                                {
                                    Debug.Log("热云注册");
                                }
                                GameController.Instance().AccountData = tad;
                                LoginAndRegistLogic.CloseShow();
                                ZoneListMgr.instance.SetLastZone(RecvMsg.lastZone);
                            },
                            () =>
                            {
                                UIWaiting.Close();
                                LoadGameLogic.show();//毛玻璃

                                //登录成功-同时保存成功的账户信息
                                saveAcount(RecvMsg.account.accountId, RecvMsg.account.password);
                                NoticeMainLogic.ShowNoticeInLogin();
                                LoadGameLogic.Refresh();
                            }
                        });
                    }
                    break;
            }
        }
        else
        {
            // 弹出错误消息
            UIMsgBox.Show(RecvMsg.error, "!@#$%^&*()", eMsgBoxType.MB_OK, null);
        }
    }
    /// <summary>
    /// Copies each zone's fields one to one into a new tagZoneInfo list in the same order; an empty
    /// input gives an empty list.
    /// </summary>
    private static List<tagZoneInfo> getZoneList(List<AccountLogin.ZoneInfo> list)
    {
        List<tagZoneInfo> lst = new List<tagZoneInfo>();
        foreach (AccountLogin.ZoneInfo cg in list)
        {
            tagZoneInfo tag = new tagZoneInfo();
            tag.zoneId = cg.zoneId;
            tag.zoneName = cg.zoneName;
            tag.serverIp = cg.serverIp;
            tag.port = cg.port;
            tag.status = cg.status;
            tag.recommand = cg.recommand;
            tag.isOpen = cg.isOpen;
            tag.color = cg.color;
            tag.tips = cg.tips;
            lst.Add(tag);
        }
        return lst;
    }
    #endregion

    #region 共有方法

    //保存登录账户
    //保存账户 密码 【账户，密码】*5 
    //第一次获取   【账户，密码】
    //第二次获取   【账户，密码】*5 
    public static void saveAcount(string accountId, string password)
    {
        // Stores the password under a key made from the account id. Up to five account ids are
        // kept in slots accountKey_0 to accountKey_4, with the most recent in the highest slot.
        LocalDataMgr.instance.SetString("passwd_" + accountId, password);
        List<string> list = new List<string>();
        // Holds the slot where accountId is already stored, or stays -1 when it is not among the
        // five.
        int i = -1;
        for (int j = 0; j < 5; j++)
        {
            string value = LocalDataMgr.instance.GetString("accountKey_" + j);
            // Stops reading early only when a slot comes back null and the account id being saved
            // is empty.
            if(value == null && accountId == string.Empty ) break;
            list.Add(value);
            if (string.Empty != value && value == accountId)
                i = j;
        }
        // For a new account, it is appended to the list. With five stored entries the list grows
        // to six, so slots 0 to 4 are rewritten from list[1] to list[5]; for example, [a,b,c,d,e]
        // plus f becomes [b,c,d,e,f].
        if(i == -1)
        {
            list.Add(accountId);
            if(list.Count > 5)
            {
                for(int j = 1; j < 6; j ++)
                {
                    LocalDataMgr.instance.SetString("accountKey_" + (j - 1), list[j]);
                }
            }else{
                LocalDataMgr.instance.SetString("accountKey_" + list.Count, accountId);
            }
        }else if(i != 4)
        {
            // For a stored account that is not already in the last slot, the later entries move
            // down one slot and the account goes to slot list.Count - 1. For example, saving b in
            // [a,b,c,d,e] gives [a,c,d,e,b]; an account already in slot 4 is left where it is.
            for(int j = i; j < list.Count - 1; j ++)
            {
                LocalDataMgr.instance.SetString("accountKey_" + j, list[j + 1]);
            }
            LocalDataMgr.instance.SetString("accountKey_" + (list.Count - 1), accountId);
        }
        // Runs in every case, so the game data and player settings switch to this account even
        // when the slot list is unchanged.
        NSGameData.GameData.Instance.UpdateAccountId(accountId);
        UIClientSettingLogic.UpdatePlayerSetting(accountId);

    }
    #endregion 共有方法

    #region 随机用户名
    /// <summary>
    /// 发送获取随机玩家昵称协议
    /// </summary>
    /// <param name="sex"></param>
    /// <param name="SuccessCallback"></param>
    public static void SendGetUserName(eSex sex, Action<string> SuccessCallback)
    {
        // Asks the server for a random nickname for the current account id. Only a RESULT_SUCCEED
        // reply passes the name to SuccessCallback; other results show the server's tips, and a
        // timeout only logs the config text with id "101".
        RandomNameService.RandomNameRequest request = new RandomNameService.RandomNameRequest();
        request.reqType = RandomNameService.RequestType.GET_RANDOM_NAME;
        // isFemale is true only for eSex.women; every other sex value sends false.
        request.isFemale =  sex == eSex.women? true:false;
        request.accountId = NSGameData.GameData.AccountId;

        Action<int, int, RandomNameService.RandomNameResponse> responseProc = null;
        Action<int, string> timeOutProc = (arg1, arg2) =>
        {
            GameDebug.Log(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("101").Text);
        };
        responseProc = (cmd, seqID, response) =>
        {
            if(response.resultType == RandomNameService.ResultType.RESULT_SUCCEED)
            {
                GameDebug.Log(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("102").Text);
                //设置随机名称
                SuccessCallback(response.name);
            }
            else
            {
                UIMsgTips.Show(response.tips);
            }
        };
        //发送消息
        RequestSender.SendMessage<RandomNameService.RandomNameRequest, RandomNameService.RandomNameResponse>(MsgDef.Command.RANDOM_NAME, request, responseProc, timeOutProc, false);

    }
    #endregion

}
