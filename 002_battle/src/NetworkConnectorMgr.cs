/*
 * Handles loss of the game-server connection with a retry dialog and a reconnect handshake.
 * LauchReConnectEvent counts each failure, sends a weak-network log after every three timeouts
 * without a successful connect, and closes the connection. It then shows a retry box, or, past
 * MaxRetryCount failures, a box that clears pending tasks and returns to login. Retrying
 * reconnects the socket, and on connect a RECONNECT request carries the account, last zone and
 * sync versions. Its response either sends the player back to login or resumes play by resending
 * unfinished tasks. A failed connect, or a failed reconnect request other than a timeout, loops
 * back into the same error path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GameFramework;

#region 数据机构
public class NetworkConnectorMgr
{
    /// <summary>
    /// 游戏服务器最大重试次数 ,合理的游戏服务器模式下，重连超过March 这个数字服务基本就不可用了，只有重起服务器才有用
    /// </summary>
    public const int MaxRetryCount = 10;
    /// <summary>
    /// Failures since the last reconnect response or confirmed relogin; because the check is
    /// greater-than, the 11th failure offers only relogin.
    /// </summary>
    private int retryGameServerCount;
    private const int continuousOverCount = 3;  //连续3次连接超时：弱网信息采集

    /// <summary>
    /// Reset when a socket connect succeeds and after each weak-network log.
    /// </summary>
    private int connectOvertimes;   //超时计数
    
    /// <summary>
    /// Both tip texts are read from config once, when the class is first used.
    /// </summary>
    public static string BadNetworkTip = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1166").Text;//网络连接异常 抱歉,游戏服务器好像断线了...
    public static string ReLoginTip = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1167").Text;//服务器连接失败
    private static NetworkConnectorMgr m_Instance;
    public static NetworkConnectorMgr instance
    {
        get
        {
            if (m_Instance == null)
            {
                // Created on first access.
                m_Instance = new NetworkConnectorMgr();
            }

            return m_Instance;
        }
    }

    public void LauchReConnectEvent()
    {
        //网络中断弹出连接失败对话框
        showConnectErrorTips();
    }

    private void showConnectErrorTips()
    {
        UIWaiting.Close();
        ++retryGameServerCount;
        ++connectOvertimes;
        // Example: three failures with no successful connect between them send one log and restart
        // the count at 0.
        if (connectOvertimes >= continuousOverCount)
        {
            connectOvertimes = 0;
            LogService.SendWeakNetLog();   //连续超时--发送弱网信息
        }

        // The connection is closed before either dialog, so a retry always starts from a fresh
        // connect.
        NetworkManager.Instance.CloseConnnect();
        if (retryGameServerCount > MaxRetryCount)
        {
            // Pending tasks are dropped before relogin so that none of them remain.
            NetworkTaskMgr.Instance.CleanTaskList();
            UIMsgBox.Show(ReLoginTip,ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1168").Text, eMsgBoxType.MB_OK, delegate(eMsgBoxType type)//与游戏服务器通信失败,请重新登录
            {
                // The counter resets only when the player confirms the box.
                retryGameServerCount = 0;
                ReturnToLoginAndResetData();
            });
        }
        else
        {
            UIMsgBox.Show(BadNetworkTip,  ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1169").Text, eMsgBoxType.MB_OK, delegate(eMsgBoxType type)//当前网络情况不稳定.请稍后尝试重新连接网络
            {            
                UIWaiting.Show(ChineseCfgHelper.instance.GetString("TIPS_CONNECT"));
                ReConnectGameServer();
            });
        }
    }

    private void ReConnectGameServer()
    {
        Action connected = delegate()
        {
            // A successful socket connect resets the timeout streak but not retryGameServerCount,
            // which resets only when the reconnect response arrives.
            this.connectOvertimes = 0;
            this.SendReConnectRequest();
            NetworkTaskMgr.SetTimeout(0);   //关闭网络超时监视
        };

        Action disconnected = delegate()
        {
            // A failed connect counts as one more failure and reopens the dialog.
            FinishReConnected();
            this.showConnectErrorTips();
        };
        NetworkManager.Instance.SendConnect(connected, disconnected);
    }

    private void SendReConnectRequest()
    {
        ReConnection.ReConnectRequest reconnectRequest = new ReConnection.ReConnectRequest();
        // accountId and zoneId stay at their defaults when no account or zone is known.
        if (GameController.Instance().AccountData != null)
        {
            reconnectRequest.accountId = GameController.Instance().AccountData.accountId;
        }

        if (ZoneListMgr.instance.LastZone != null)
        {
            reconnectRequest.zoneId = ZoneListMgr.instance.LastZone.zoneId;
        }
        reconnectRequest.versionList.AddRange(DataSynVersionMgr.Instance.getSynMsg());

        //成功连接后的 回调:response 
        Action<int, int, ReConnection.ReConnectResponse> responseSuccessCallback = delegate(int cmdId, int seqId, ReConnection.ReConnectResponse response)
        {
            retryGameServerCount = 0;
            // A result type other than these two does nothing beyond resetting the retry count.
            switch (response.resultType)
            {
                case ReConnection.ReConnectResultType.CANNOT_CONNECT:   //开启登录机
                    FinishReConnected();
                    NetworkTaskMgr.Instance.CleanTaskList();
                    ReturnToLoginAndResetData();
                    break;
                case ReConnection.ReConnectResultType.CONNECTION_OK:    //重连继续游戏
                    UIEventSystem.UIEventMgr.Raise(Main.GameMainEvent.Reconnected.ToString(), null);
                    // When ReSendAvailNetworkTask returns false the waiting indicator is closed
                    // here; otherwise it stays up until a resent task's response reaches
                    // HandleRecieveData, which closes it.
                    if (!NetworkTaskMgr.Instance.ReSendAvailNetworkTask())    //继续发送未完成协议
                    {
                        FinishReConnected();
                    }
                    AppFacade.Instance.SendMessageCommand("ReconnectSuccess", null);
                    break;
            }
        };

        Action<int, string> responseFailCallback = delegate(int errorCode, string errorMsg)
        {
            FinishReConnected();
            // Removes any task still registered for RECONNECT.
            NetworkTaskMgr.Instance.RemoveTaskByCmd((int)MsgDef.Command.RECONNECT);

            // A timeout does not reopen the dialog from this callback.
            if (errorCode != (int)NetworkManager.ResponseCode.RESPONSE_ERROR_TIMEOUT)
            {
                showConnectErrorTips();
            }
        };

        // Sent as a foreground request, so RequestSender shows the waiting indicator and registers
        // the task with the final flag true.
        BaseTask maintask = RequestSender.SendMessage<ReConnection.ReConnectRequest, ReConnection.ReConnectResponse>(MsgDef.Command.RECONNECT, reconnectRequest, responseSuccessCallback, responseFailCallback);
        maintask.SenderSeqPopupEvent = UISeqPopupExecuteEvent.Wait;  //设置  不弹队列
    }
    
    private Action returnLoginAndResetAction;
    /// <summary>
    /// The reset delegate is built once and reused, and it is run through MultiTasks.AsynUITask
    /// rather than directly inside the dialog or network callback.
    /// </summary>
    private void ReturnToLoginAndResetData()
    {
        if (returnLoginAndResetAction == null)
        {
            returnLoginAndResetAction = delegate()
            {
                GameController.Instance().ResetLogin(true);
            };
        }
        //异步做
        MultiTasks.AsynUITask.Run(returnLoginAndResetAction);
    }

    private void FinishReConnected()
    {
        UIWaiting.Close();
    }
}
#endregion
