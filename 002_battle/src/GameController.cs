/*
 * Runs the client's session lifecycle as a lazily created singleton; it is not a MonoBehaviour, so
 * Update only runs when some caller invokes it each frame. FirstLogin turns Update on and starts a
 * ten-step startup coroutine hosted on UIManager, which advances a progress view between steps and
 * ends on the login view. Reset tears down views, network, message handlers, pools, config, game
 * data and SDK state, and ResetLogin, AccountSwitch and Logout build on it to return to login.
 * InitNetModelData registers the network message modules.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using Assets.Script.NetMsg;
using GameFramework;
using InterLayer;
using NSGameData;
using StaticInitialization;
using UnityEngine;
using UIEventSystem;

/// <summary>
/// 程序启动时，最先执行的脚本
/// </summary>
public class GameController
{
    //账号数据
    public tagAccountData AccountData { get; set; }
    /// <summary>
    /// Created on first call to Instance; nothing in this class clears it afterwards.
    /// </summary>
    private static GameController _instance = null;
    /// <summary>
    /// Gates Update: FirstLogin sets it and QuitGame clears it, and while it is false no heartbeat
    /// is sent and no network task is processed.
    /// </summary>
    private bool isInit = false;
    /// <summary>
    /// Real time of the last heartbeat. Because it starts at 0, the first Update after init sends a
    /// heartbeat at once if the app has run over 30 seconds: init at 100 s gives 100 - 0 &gt; 30.
    /// </summary>
    private float m_fLastHeartBeatTime = 0;

    /// <summary>
    /// GameController对象实例
    /// </summary>
    /// <returns></returns>
    public static GameController Instance()
    {
        if (_instance == null)
        {
            _instance = new GameController();
        }
        return _instance;
    }

    /// <summary>
    /// 每帧调用：定时发送心跳，处理异步任务
    /// </summary>
    public void Update()
    {
        if (!isInit)
        {
            return;
        }

        // realtimeSinceStartup ignores Time.timeScale, so slowing or pausing game time does not
        // delay the roughly 30-second heartbeat.
        if (Time.realtimeSinceStartup - m_fLastHeartBeatTime > 30)
        {
            m_fLastHeartBeatTime = Time.realtimeSinceStartup;
            NetMsg_Login.HeartBeat();
        }

        //处理异步任务
        NetworkTaskMgr.Instance.OnUpdateTask();
    }
    /// <summary>
    /// 登陆后第一次进入地图，加载必要对象
    /// </summary>
    public void FirstLogin()
    {//初始化；各种单例初始化，还有数据层初始化
        // Set before the coroutine starts, so heartbeats and network tasks already run during the
        // loading steps.
        isInit = true;
        // The first argument is 10, and the coroutine reports progress 1 through 10.
        UIResUpdateLogic.GetInstance().ShowCommonView(10, CodeChineseHelper.instance.GetCfg("1").Text);
        // GameController cannot host a coroutine itself, so it runs on UIManager's instance and
        // stops if that object is destroyed or deactivated.
        UIManager.Instance.StartCoroutine(FirstLoginCoroutine());
    }
    /// <summary>
    /// Each step reports progress and then waits for end of frame, so the progress view is drawn
    /// before the next heavy step and the work is spread over several frames.
    /// </summary>
    IEnumerator FirstLoginCoroutine()
    {
        UIResUpdateLogic.GetInstance().SetCurrentSize(1L);
        yield return new WaitForEndOfFrame();
        //清理无用资源
        AssetManager.Instance.Reset();
        
        UIResUpdateLogic.GetInstance().SetCurrentSize(2L);
        yield return new WaitForEndOfFrame();
        PrefabMapHelper.Instance.ReLoad();
        
        UIResUpdateLogic.GetInstance().SetCurrentSize(3L);
        yield return new WaitForEndOfFrame();
        //js管理器先实例化，客户端要先向js传递参数，然后执行一些功能
        StaticInitialization.StaticInitialization.doOnce();

        UIResUpdateLogic.GetInstance().SetCurrentSize(4L);
        yield return new WaitForEndOfFrame();
        //调用声明结束时执行的操作
        UIEventMgr.Raise(Main.GameMainEvent.OnAwake.ToString(), Main.Instance);

        UIResUpdateLogic.GetInstance().SetCurrentSize(5L);
        yield return new WaitForEndOfFrame();
        //初始化通知,注册网络数据包处理方式
        NotificationMgr.InitNotification();
        
        UIResUpdateLogic.GetInstance().SetCurrentSize(6L);
        yield return new WaitForEndOfFrame();
        //加载lua管理器
        AppFacade.Instance.AddManager<LuaManager>("LuaScriptMgr");

        UIResUpdateLogic.GetInstance().SetCurrentSize(7L);
        yield return new WaitForEndOfFrame();
        // Reads LuaManager.Instance, so it has to come after the manager is added above and before
        // InitStart.
        LuaBridge.SetLuaGcEvent(LuaManager.Instance.LuaGC);
        UIResUpdateLogic.GetInstance().SetCurrentSize(8L);
        yield return new WaitForEndOfFrame();

        //lua各种初始化开始
        LuaManager.Instance.InitStart();

        UIResUpdateLogic.GetInstance().SetCurrentSize(9L);
        yield return new WaitForEndOfFrame();
        LoginBackGoundLogic.show();
        UIResUpdateLogic.GetInstance().SetCurrentSize(10L);
        yield return new WaitForEndOfFrame();
        //把界面更新关闭，不需要动画时可放到CloseImmediately这里
        UIManager.Instance.CloseView(ViewID.UIUpdate);
        // datamgr data register to push data event
        UIMainView.MainViewDataMgr.MainViewLogic.RegistLoginEvent();
        yield return new WaitForEndOfFrame();
        // SDK initialisation happens only after the update view is closed and login events are
        // registered, right before the login view is shown.
        SDKMgr.GetInstance().InitSDK();
        Debug.Log("gamecontrollerquick ===login");
        if (SDKMgr.GetInstance().HaveSDK())
        {
            LoginAndRegistLogic.show();
        }
        else
        {
            LoginAndRegistLogic.show();
        }
    }
    /// <summary>
    /// Resets once right away, then logs out through LogoutLogic. In the callback, needLoadScene
    /// true loads the Login scene and runs Reset a second time before showing the login views; when
    /// an SDK is present, the SDK logout comes after the views.
    /// </summary>
    public void ResetLogin(bool needLoadScene = false)
    {
        Reset();
        Common.LogoutLogic.UserLogout(()=> {
            if (needLoadScene)
            {
                LoadSceneLogic.Show("Login", true, () =>
                {
                    if (!SDKMgr.GetInstance().HaveSDK())
                    {
                        this.Reset();
                        LoginBackGoundLogic.show();
                        LoginAndRegistLogic.show();
                    }
                    else
                    {
                        this.Reset();
                        LoginBackGoundLogic.show();
                        LoginAndRegistLogic.show();
                        SDKMgr.GetInstance().Logout();
                    }
                });
            }
            else 
            {
                // With no scene load and no SDK, no second Reset runs; only the login background
                // and login view are shown again.
                if (!SDKMgr.GetInstance().HaveSDK())
                {
                    LoginBackGoundLogic.show();
                    LoginAndRegistLogic.show();
                }
                else
                {
                    this.Reset();
                    LoginBackGoundLogic.show();
                    LoginAndRegistLogic.show();
                    SDKMgr.GetInstance().Logout();
                }
            }
        });
    }
    #region 账号切换相关
    /// <summary>
    /// 账号切换
    /// </summary>
    /// <param name="switchAccountByGame">是否从游戏内切换(玩家点击游戏内设置列表中的账号切换)</param>
    public void AccountSwitch(bool switchAccountByGame)
    {
        // false means a full Reset, a reload of the Login scene and then LoadStartScreen; true
        // only calls LoadGameLogic.Refresh, without Reset.
        if (!switchAccountByGame)
        {
            this.Reset();
            LoadSceneLogic.Show("Login", true, () =>
                {
                    this.LoadStartScreen();
                });
        }
        else
        {
            LoadGameLogic.Refresh();
        }
    }
    /// <summary>
    /// 玩家退出登陆
    /// </summary>
    /// <param name="switchAccountByGame">是否从游戏内切换(玩家点击游戏内设置列表中的账号切换)</param>
    /// <param name="callback"></param>
    public void Logout(bool switchAccountByGame, System.Action callback)
    {
        // Same split as AccountSwitch. callback runs only on the false branch, after the Login
        // scene loads and the start screen is shown, and a null callback is skipped; on the true
        // branch it is never called.
        if (!switchAccountByGame)
        {
            this.Reset();
            LoadSceneLogic.Show("Login", true, () =>
            {
                
                LoadStartScreen();
                if (callback != null)
                {
                    callback();
                }
            });
        }
        else
        {
            LoadGameLogic.Refresh();
        }
    }
    #endregion
    
    //异常设备账号强制退出
    private void Reset()
    {
        UIManager.Instance.CleanStackViewList();
        UIEventMgr.Raise(Main.GameMainEvent.OnLogout.ToString(), Main.Instance);
        NetworkManager.Instance.CloseConnnect();
        MessageMonitor.CleanAllMessageEvent();
        NetMsg_Data_Syn.CleanAllDataSyn();
        SingletonPool.clean();
        ConfigMgr.instance.Reset();
        GameData.Instance.ResetData();
        SDKMgr.GetInstance().Reset();
    }

    /// <summary>
    /// The start screen pairs the login background with LoadGameLogic's view, where ResetLogin
    /// shows LoginAndRegistLogic instead.
    /// </summary>
    private void LoadStartScreen()
    {
        LoginBackGoundLogic.show();
        LoadGameLogic.show();
    }
    /// <summary>
    /// 退出游戏
    /// </summary>
    public void QuitGame()
    {
        // Raised with a null sender, unlike OnAwake and OnLogout, which pass Main.Instance;
        // clearing isInit then stops heartbeats and task processing in Update.
        UIEventMgr.Raise(Main.GameMainEvent.OnQuit.ToString(), null);
        isInit = false;
    }
    /// <summary>
    /// 销毁时调用
    /// </summary>
    public void OnDestory()
    {
        UIEventMgr.Raise(Main.GameMainEvent.OnDestroy.ToString(), null);
    }

    /// <summary>
    /// 初始化网络传输相关的数据
    /// </summary>
    public void InitNetModelData()
    {
        // Calls each network message module's Init in a fixed order; NetMsg_Data_Syn set up here
        // is also emptied by Reset through CleanAllDataSyn.
        NetMsg_Assistance.Init();
        NetMsg_Main.Init();
        NetMsg_RoleInfo.Init();
        NetMsg_Copy.Init();
        NetMsg_Hero.Init();
        NetMsg_Equip.Init();
        NetMsg_GM.Init();
        NetMsg_Magic.Init();
        NetMsg_Gamble.Init();
        NetMsg_Chat.Init();
        NetMsg_Email.Init();
        NetMsg_Trial.Init();
        NetMsg_Ranking.Init();
        NetMsg_SyncAttri.Init();
        NetMsg_CommonMsg.Init();
        NetMsg_DailyActivity.Init();
        NetMsg_Login.Init();
        NetMsg_Arena.Init();
        NetMsg_Tower.Init();
        NetMsg_Friend.Init();
        NetMsg_Vip.Init();
        NetMsg_Setting.Init();
        NetMsg_Store.Init();
        NetMsg_UnendingWar.Init();
        NetMsg_Task.Init();
        NetMsg_Inlay.Init();
        NetMsg_Data_Syn.Init();
        NetMsg_MainMsg.Init();
        NetMsg_DailyGif.Init();
        NetMsg_FresherActivity.Init();
        NetMsg_Worship.Init();
        NetMsg_Sign.Init();
        NetMsg_ItemBag.Init();
        NetMsg_Pve.Init();
        NetMsg_GroupBase.Init();
        NetMsg_GroupSkill.Init();
        NetMsg_GiftCode.Init();
        NetMsg_ActivityCountType.Init();
        NetMsg_ActivityDailyDiscountType.Init();
        NetMsg_ActivityRateType.Init();
        NetMsg_FortuneCat.Init();
        NetMsg_ActivityTimeCountType.Init();
        NetMsg_ActivityGeneral.Init();
        NetMsg_ActivityVitalityType.Init();
        NetMsg_ActivityRedEnvelopeType.Init();
        NetMsg_ActivityDailyChargeType.Init();
        NetMsg_ActivityRetrieveReward.Init();
        NetMsg_ActivityGrowthFund.Init();
        NetMsg_Charge.Init();
        NetMsg_QuestionList.Init();
        NetMsg_FixEquip.Init();
        NetMsg_TeamBatlle.Init();
        NetMsg_GroupCompPrepare.Init();
        NetMsg_GroupCompetition.Init();
        NetMsg_GroupSecret.Init();
        NetMsg_GroupCopyCmd.init();
        NetMsg_MagicEquipFetter.Init();
        NetMsg_RandomBoss.Init();
        NetMsg_GroupCompetitionBattle.Init();
        NetMsg_PrecisionMarket.Init();
        NetMsg_Praise.Init();
        NetMsg_SendCard.Init();
        NetMsg_SpriteAttach.Init();
        NetMsg_Saloon.Init();
        NetMsg_WorldBoss.Init();
        NetMsg_ShenGongBao.Init();
        
        // From here the registrations also reach modules in other namespaces, such as red points,
        // privilege, peak arena and fight growth, and some of them use a lowercase init.
        InterLayer.RedPointDataSync.initNetMessageMonitor();
        Privilege.PrivilegeDataMgr.NetMsg_Privilege.Init();
        NetMsg_Fashion.Init();
        PeakArena.PeakArenaDataMgr.NetMsg_PeakArena.init();
        FightUpDataMgr.NetMsg_FightGrowth.Init();
        NetMsg_CommonSoul.Init();
        NetMsg_RechargeRank.init();
        NetMsg_NewGuideClosure.Init();
        //netmsg lua
        Assets.Script.NetMsg.NetMsg_Config.Init();
    }
}
