/*
 * Drives the screen shown after account login: choosing a server, waiting for configuration to
 * reload, then connecting to the chosen game server and sending the game login. Most public entry
 * points first ask CSharpFunctionToLua whether a Lua function with the same class and method name
 * exists; if it does, they forward to it and return. State is static: the current view, a flag set
 * when the config reload completes, and the server time of the last zone-status request. EnterGame
 * waits in a coroutine for the config flag, then calls LoginGameServer. That method points the
 * socket at the last zone and sends the login once connected. Connection failures show a box that
 * reconnects to the login server.
 */
using System;
using System.Collections;
using UnityEngine;
using GameFramework;
using UIEventSystem;

public class LoadGameLogic
{

    //View相关
    private static UILoadGameView view;
    public static bool isDataReady = false;
    /// <summary>
    /// Server time of the last zone-status refresh; 0 means no request has been made yet.
    /// </summary>
    private static long requestStatusTime = 0;
    /// <summary>
    /// Minimum gap between zone-status refreshes, in the units TimeUtil.GetServerTime returns.
    /// </summary>
    private const long ResetTime = 10000;
    /// <summary>
    /// Set only by the ConfigMgr.ReLoadAll callback; EnterGame waits until it is true.
    /// </summary>
    private static bool blnLoadConfig = false;

    public static LoadGameLogic GetInstance()
    {
        return SingletonPool.Get<LoadGameLogic>();
    }

    public static void show()
    {
        if (CSharpFunctionToLua.Check("LoadGameLogic", "show")) { CSharpFunctionToLua.CallLuaFunction("LoadGameLogic", "show", new object[] { }); return; }
        view = UILoadGameView.Show();
        UILoginBackGoundView.setTipsFalse(false);
        //加粉版本SDK登录过后显示支持服务器列表
        if (SDKMgr.GetInstance().HaveSDK())
        {
            // The server-list state is set only when an SDK is present, using its pass check.
            view.SetServerListState(SDKMgr.GetInstance().CheckSDKPass);
        }
    }
    /// <summary>
    /// The getter re-syncs the static view with whatever UIManager currently holds for UILoadGame.
    /// Both branches end with view equal to the manager's instance.
    /// </summary>
    public UILoadGameView LoadGameView
    {
        get
        {
            var m_OriginView = (UILoadGameView)UIManager.Instance.GetView(ViewID.UILoadGame);

            if (view != null)
            {
                if (m_OriginView != view)
                {
                    view = (UILoadGameView)m_OriginView;
                }
            }else
            {
                view = (UILoadGameView)m_OriginView;
            }
            return view;
        }
        set
        {
            view = value;
        }
    }

    public void InitView()
    {
        if (CSharpFunctionToLua.Check("LoadGameLogic", "InitView")) { CSharpFunctionToLua.CallLuaFunction("LoadGameLogic", "InitView", new object[] { }); return; }
        view = LoadGameView;
        // Hooks the logout button to LogoutClick, which resets the login through GameController.
        view.LogoutBtnClick(LogoutClick);
        ConfigMgr.instance.Init();
        //无论读取配置成功还是失败，都可以登陆游戏，此处不用判断
        ConfigMgr.instance.ReLoadAll(() => {
            blnLoadConfig = true;
        });
    }

    //*关闭界面
    public static void CloseShow()
    {
        if (CSharpFunctionToLua.Check("LoadGameLogic", "CloseShow")) { CSharpFunctionToLua.CallLuaFunction("LoadGameLogic", "CloseShow", new object[] { }); return; }
        // Unity's object truth test is false for destroyed views, so a destroyed view is not
        // closed again.
        if (view)
        {
            UIManager.Instance.CloseView(ViewID.UILoadGame);
        }
        view = null;
    }

    public static void OnButtonBackClose(GameObject source)
    {
        CloseShow();
    }

    //选服按钮点击事件
    public static void selectServerOnClick(GameObject obj)
    {
        if (CSharpFunctionToLua.Check("LoadGameLogic", "selectServerOnClick")) { CSharpFunctionToLua.CallLuaFunction("LoadGameLogic", "selectServerOnClick", new object[] { obj }); return; }
        // A zone-list request is sent only when the SDK does not supply the server list itself.
        if (!SDKMgr.GetInstance().GetServerList())
        {
            tagAccountData accountData = GameController.Instance().AccountData;
            if (accountData == null)
            {
                // Without account data, fixed literal credentials are sent.
                NetMsg_Login.SendMsgGetZoneList("username", "passwd");
            }
            else
            {
                NetMsg_Login.SendMsgGetZoneList(accountData.accountId, accountData.password);
            }
        }

    }
    //进入剑仙战斗按钮
    public static void loadGameBtnOnClick(GameObject obj)
    {
        if (CSharpFunctionToLua.Check("LoadGameLogic", "loadGameBtnOnClick")) { CSharpFunctionToLua.CallLuaFunction("LoadGameLogic", "loadGameBtnOnClick", new object[] { obj }); return; }
        // Enters the game only if the SDK's user-info check passes.
        if(SDKMgr.GetInstance().DetectUserInfo())
            EnterGame();
    }

    public static void EnterGame()
    {
        //判断平台登陆是否成功
        if (!SDKMgr.GetInstance().CheckLoginPlatformSuccess())
            return;
        // The waiting indicator stays up until the config flag is set; the coroutine callback
        // closes it.
        UIWaiting.Show();
        SoundManager.Instance.PlayBgSound("Assets/Sounds/UI/UI_logo.mp3", false);
        ThreadManager.Instance.StartCoroutine(CheckLoadConfigFinish(() =>
        {
            UIWaiting.Close();
            LoginGameServer();
        }));
    }
    public static IEnumerator CheckLoadConfigFinish(Action action)
    {
        // Polls once per frame and does not time out.
        while (!blnLoadConfig)
            yield return 0;
        action();
        yield return 0;
    }

    //设置服务器编号
    public static void SetServerNum(string serverNum)
    {
        if (CSharpFunctionToLua.Check("LoadGameLogic", "SetServerNum")) { CSharpFunctionToLua.CallLuaFunction("LoadGameLogic", "SetServerNum", new object[] { serverNum }); return; }
        if (view != null)
            view.SetServerNum(serverNum);
    }

    public static void SetServerName(string serverName)
    {
        if (CSharpFunctionToLua.Check("LoadGameLogic", "SetServerName")) { CSharpFunctionToLua.CallLuaFunction("LoadGameLogic", "SetServerName", new object[] { serverName }); return; }
        if (view != null)
            view.SetServerName(serverName);
    }

    public static void Refresh()
    {
        if (CSharpFunctionToLua.Check("LoadGameLogic", "Refresh")) { CSharpFunctionToLua.CallLuaFunction("LoadGameLogic", "Refresh", new object[] { }); return; }
        if (view == null)
            return;
        //加粉版本SDK登录过后显示支持服务器列表
        if (SDKMgr.GetInstance().HaveSDK())
        {
            view.SetServerListState(SDKMgr.GetInstance().CheckSDKPass);
        }

        if (ZoneListMgr.instance.LastZone != null)
        {
            int zoneId = ZoneListMgr.instance.LastZone.zoneId;
            string zoneName = ZoneListMgr.instance.LastZone.zoneName;
            // Appending string.Empty turns the integer zone id into text for the label.
            SetServerNum(zoneId + string.Empty);
            SetServerName(zoneName);

            // The last zone is stored in PlayerPrefs under serverNum and serverName.
            PlayerPrefs.SetString("serverNum", zoneId.ToString());
            PlayerPrefs.SetString("serverName", zoneName.ToString());
        }
        view.PlaySound();
    }

    //登录LoginServer
    public static void LoginToLoginServer()
    {
        if (CSharpFunctionToLua.Check("LoadGameLogic", "LoginToLoginServer")) { CSharpFunctionToLua.CallLuaFunction("LoadGameLogic", "LoginToLoginServer", new object[] { }); return; }
        var loginServerAddressInfo = LoginServerAddressInfo.GetInstance();
        // Overwrites the shared socket target in AppConst; LoginGameServer later replaces it with
        // the zone's address.
        AppConst.SocketAddress = loginServerAddressInfo.Host;
        AppConst.SocketPort = loginServerAddressInfo.Port;
        NetworkManager.Instance.SendConnect(null, WhenFailedToLoginServer);
    }

    //登录GameServer
    public static void LoginGameServer()
    {
        if (CSharpFunctionToLua.Check("LoadGameLogic", "LoginGameServer")) { CSharpFunctionToLua.CallLuaFunction("LoadGameLogic", "LoginGameServer", new object[] { }); return; }
        tagZoneInfo zoneInfo = ZoneListMgr.instance.LastZone;

        // With no last zone, config text 204 is shown, and closing the box requests a throttled
        // zone-status refresh.
        if (zoneInfo == null)
        {
            string cnStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("204").Text;
            UIMsgBox.Show(cnStr, (eMsgBoxType a) =>
            {
                RefreshZoneStatus();
            });
            return;
        }

        // A closed zone (isOpen 0) shows the zone's own tips text and then refreshes status the
        // same way.
        if (zoneInfo.isOpen == 0)
        {
            string tips = zoneInfo.tips;
            UIMsgBox.Show(tips, (eMsgBoxType a) =>
            {
                RefreshZoneStatus();
            });
            return;
        }
        try
        {
            AppConst.SocketAddress = zoneInfo.serverIp;
            // The zone port is stored as text; if parsing throws, control lands in the catch below
            // and no connection is attempted.
            AppConst.SocketPort = int.Parse(zoneInfo.port);
            // Runs after the socket connects: it raises SocketConnected, sends the game login with
            // account id, password and zone id, then reports the login to ReYun.
            var callback = new Action(() =>
            {
                tagAccountData accountData = GameController.Instance().AccountData;
                UIEventMgr.Raise(Main.GameMainEvent.SocketConnected.ToString(), null);
                NetMsg_Login.SendMsgGameLogin(accountData.accountId, accountData.password, zoneInfo.zoneId);
                //reyun
                Debug.Log("热云登录");
                ReYunGame.Instance.Game_Login(accountData.accountId, ReYunGame.Gender.reyun_o, string.Empty, string.Empty, 0, string.Empty);
            });
            NetworkManager.Instance.SendConnect(callback, WhenFailedToLoginServer);
        }
        catch (Exception)
        {
        }
    }

    private static void RefreshZoneStatus()
    {
        // Throttles requests to one per ResetTime. With a request at 50000, a call at 55000 is
        // ignored and a call at 60000 is sent.
        if (requestStatusTime == 0 || TimeUtil.GetServerTime() - requestStatusTime >= ResetTime)
        {
            requestStatusTime = TimeUtil.GetServerTime();
            tagAccountData accountData = GameController.Instance().AccountData;
            NetMsg_Login.RefreshZoneInfo(accountData.accountId, accountData.password);
        }
    }

    public static void WhenFailedToLoginServer()
    {
        if (CSharpFunctionToLua.Check("LoadGameLogic", "WhenFailedToLoginServer")) { CSharpFunctionToLua.CallLuaFunction("LoadGameLogic", "WhenFailedToLoginServer", new object[] { }); return; }
        var cnStr1 = NetworkConnectorMgr.BadNetworkTip;
        var cnStr2 = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("100").Text;
        var type = (int)eMsgBoxType.MB_OK;

        // The OK box's callback ignores the button type and reconnects to the login server.
        UIMsgBox.Show(cnStr1, cnStr2, (eMsgBoxType)type, (eMsgBoxType nType) => {
            LoginToLoginServer();
        });
    }

    private static void LogoutClick()
    {
        GameController.Instance().ResetLogin();
    }
}
