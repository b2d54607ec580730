/*
 * Unity entry component that starts the game. Awake publishes the singleton, removes two
 * components from the first child, registers the startup commands and adds a black background
 * camera. Start launches AppFacade, attaches LocalMessage and WwwDownLoadFile, and on first run
 * sends an install report over HTTP. Each frame, Update drives GameController and passes an Escape
 * key-up on to a static Java method. Pause and quit are forwarded to AppFacade and GameController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
using System;
using Assets.Script.Common;
using GameFramework;
using LitJson;

/// <summary>
/// 游戏主入口
/// </summary>
public class Main : MonoBehaviour
{
    /// <summary>
    /// Named game-wide events; nothing in this file raises or handles them.
    /// </summary>
    public enum GameMainEvent
    {
        OnAwake,
        OnDestroy,
        OnQuit,
        OnLogout,
        OnLogin,
        WillEnterMainCity,
        PrologueEnded,
        Msg_Rec,

        SocketConnected,                    //Socket链接成功

        GameServerLoginSuccess,             //进入游戏服务器成功

        CreateRoleSuccess,  //创建角色成功

        Reconnected,                    //断线重连成功
        Disconnected,                   //断线
        LoginServerConnectTimeOut,      //连接登录服务器超时
        UICamRecover,                   //ui相机复位
        ChatViewChangeState             //聊天界面显示状态
    }
    /// <summary>
    /// Set by Awake to the Main that woke most recently; null before any Awake.
    /// </summary>
    private static Main m_Instance;
    public static Main Instance
    {
        get
        {
            return m_Instance;
        }
    }
    private void Awake()
    {
        // Assigned before the other setup calls, so anything they reach already sees Instance set.
        m_Instance = this;
        CleanComponent();
        initPreLaunch();


        //增加一个黑色背景层
        GameObject obj = new GameObject("cameraBG");
        // The camera sits far from the origin and has depth -1000, so it draws before cameras of
        // higher depth and clears to solid black.
        obj.transform.position = new Vector3(1000000, 0, 0);
        obj.transform.parent = transform;
        Camera cameraBG = obj.AddComponent<Camera>();
        cameraBG.depth = -1000;
        cameraBG.clearFlags = CameraClearFlags.SolidColor;
        cameraBG.backgroundColor = Color.black;
        // Kept across scene loads so the black backdrop survives scene changes.
        DontDestroyOnLoad(obj);
    }
    /// <summary>
    /// 清除一些无用的组件
    /// </summary>
    private void CleanComponent()
    {
        // GetChild(0) needs at least one child. Destroy removes the components at the end of the
        // frame, not at once.
        Destroy(transform.GetChild(0).GetComponent<UIPanel>());
        Destroy(transform.GetChild(0).GetComponent<Rigidbody>());
    }

    private void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            //初始化热云
            ReYunGame.Instance.Game_Init(
                 "REYUN_APP_KEY", string.Empty);

            ReYunGame.Instance.Game_setPrintLog(true);
            Debug.Log("初始化热云");
        }

        // Launch runs after Awake's initPreLaunch, so the GameStartUpSuccess and GameStartUpFail
        // commands are already registered.
        AppFacade.Instance.Launch();
        gameObject.AddComponent<LocalMessage>();
        InstallMsgSend();
        gameObject.AddComponent<WwwDownLoadFile>();
    }
    /// <summary>
    /// 发送自定义渠道安装
    /// </summary>
    private void InstallMsgSend()
    {
        //判断是否是第一次登录
        if (PlayerPrefs.GetInt("FirstLogin") == 0)
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so only the first run gets here. The
            // flag is saved before the request, so the report is tried once even if it fails.
            PlayerPrefs.SetInt("FirstLogin", 1);
            StartCoroutine(StartSendInstallMsg());
        }
    }

    /// <summary>
    /// 发送安装信息
    /// </summary>
    /// <returns></returns>
    private IEnumerator StartSendInstallMsg()
    {
        //获取设备信息

        var phoneInfo = LogService.getPhoneInfo();

        var game_id = "dzfs";
        var ip = UnityEngine.Network.player.ipAddress;
        // Seconds from ConvertDateTimeInt as a decimal string. The same string goes into both the
        // query and the signature.
        var time = ConvertDateTimeInt(DateTime.Now).ToString();
        var idfa = phoneInfo.Imei;
        var system = phoneInfo.SystemVersion;
        var broswer = "Safari";
        // The signature is the lowercase MD5 of game_id, time, the device Imei and a fixed suffix,
        // joined in that order.
        var sign = SystemUtil.md5(game_id + time + idfa + "INSTALL_SIGN_SALT").ToLower();
        var url = "https://install-tracker.example/cron.php?m=DzfsRoleData&action=GameStall&game_id=" + game_id + "&time=" + time + "&ip=" + ip + "&idfa=" + idfa + "&browser=" + broswer + "&system=" + system + "&sign=" + sign;
        WWW www = new WWW(url);
        // Waits until the download finishes, then logs either the error or the response text.
        yield return www;
        var progress = www.progress;
        if (www.error != null)
        {
            Debug.LogError ("Install send error  " + www.error);
        }
        else
        {
            Debug.LogError("Install send " + www.text);
        }
    }

    private int ConvertDateTimeInt(System.DateTime time)
    {
        // Converts 1970-01-01 with TimeZone.ToLocalTime and returns the whole seconds from it to
        // time. The cast truncates, so 90.7 seconds gives 90.
        System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        return (int)(time - startTime).TotalSeconds;
    }
    private void Update()
    {
        GameController.Instance().Update();
        CheckBackPressed();
    }

    void OnApplicationPause(bool paused)
    {
        // Forwards the pause flag as the PauseGame command: true on pause, false on resume.
        AppFacade.Instance.SendMessageCommand("PauseGame", paused);
    }

    void OnDestory()
    {
        GameController.Instance().OnDestory();
    }

    void OnApplicationQuit()
    {
        GameController.Instance().QuitGame();
    }


    private void initPreLaunch()
    {
        // LuaDebug is switched on at every launch, whatever the platform.
        AppConst.LuaDebug = true;
        //ui event
        LuaBridge.SetUIClickExecutor(UIUtility.SetGameObjectClickEvent);
        AppFacade.Instance.RegisterCommand("GameStartUpSuccess", typeof(StartUpSuccessCommand));
        AppFacade.Instance.RegisterCommand("GameStartUpFail", typeof(StartUpFailCommand));
    }

    void CheckBackPressed()
    {
        // On Android the back button arrives as KeyCode.Escape. A key-up makes one static
        // OnBackPressed call, and the using block disposes the AndroidJavaClass handle.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            using (var jc = new AndroidJavaClass("com.miviren.dzfs.CustomPlayerActivity"))
            {
                jc.CallStatic("OnBackPressed");          //游戏调用java方法
            }
        }
    }
}
