/*
 * Sends the SDK verification request and, on success, logs the account into the platform. The
 * request carries the SDK info as JSON plus account data: a client-info JSON and a RegLog filled
 * by SDKMgr. cancel holds the value UIEventMgr.Register returns for the connect-timeout listener.
 * Each outcome (error, reply or timeout) passes cancel through DoOnceNull and stores the result. A
 * successful reply runs LoginPlatform, sets up the client account and net model data, sets
 * IsLoginPlatformSuccess and calls the Lua OnLoginSuccess. Error and failure replies show a box
 * whose confirm action logs out of the SDK.
 */
using UnityEngine;
using NSGameData;
using GameFramework;
using UIEventSystem;
using System;
using MultiTasks;

// C 发送角色登陆消息
// S 返回角色数据
public class NetMsg_SDKVerify : MonoBehaviour
{
    #region public

    public static void sendSDKVerifyAndLoginPlatform(int sdkType, SDKVerifyInfo info)
    {
        SDKVerify.SDKVerifyRequest netSDKVerify = new SDKVerify.SDKVerifyRequest();
        netSDKVerify.sdkType = sdkType;
        // verifyInfo is the LitJson serialization of the SDK info object.
        netSDKVerify.verifyInfo = LitJson.JsonMapper.ToJson(info);
        //accountinfo
        SDKVerify.AccountInfo netSDKAccount = new SDKVerify.AccountInfo();
        netSDKAccount.logType = 1;
		RegLog rlog = new RegLog();
		rlog.init();
		// rlog gets its version and sub-channel before SDKMgr.InitClientInfo reads it. Its log
		// value becomes phoneInfo below.
		rlog.SdkVersion = SDKMgr.GetInstance().Version;
        rlog.SubChannelID = SDKMgr.GetInstance().SubChannelId.ToString();
		SDKMgr.GetInstance().InitClientInfo(rlog);
        netSDKAccount.clientInfoJson = ClientInfo.getInstance().parseToJson();

        netSDKVerify.accountInfo = netSDKAccount;
        netSDKAccount.phoneInfo = rlog.getLogValue();


        {
            // The flag is cleared before sending, so it is only true after a later successful
            // reply.
            SDKMgr.GetInstance().IsLoginPlatformSuccess = false;
        }


        System.Action<int, int, SDKVerify.SDKVerifyResponse> OnSuccess = null;
        System.Action cancel = null;

        var onError = new System.Action<int, string>((ErrorCode, ErrorMsg) =>
        {
            cancel = cancel.DoOnceNull();
            UIMsgTips.Show(ErrorMsg);
            //断线 强制登出
            UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("119").Text, (t) =>
            {
                // After a transport error the box's confirm action logs out of the SDK.
                SDKMgr.GetInstance().Logout();
            });

        });

        OnSuccess = (int cmd, int seqID, SDKVerify.SDKVerifyResponse arg3) =>
        {
            cancel = cancel.DoOnceNull();
            if (arg3 != null)
            {
                var resultType = arg3.resultType;
                if (arg3.resultType == SDKVerify.eSDKVerifyResultType.SUCCESS)
                {
                    if (!SDKMgr.GetInstance().CheckSDKPass)//防止sdk多次登陆
                    {
                        SDKMgr.GetInstance().CheckSDKPass = true;
                    }

                    string accountId = arg3.accountInfo.accountId;
                    string password = arg3.accountInfo.password;
                    LoginPlatform(arg3, accountId, password);
                    SDKMgr.GetInstance().InitClientInfoAccount(accountId);
                    //必须放在登陆之后，如果在账号未打开之前，设置role数据，则deviceID会被设置成
                    GameController.Instance().InitNetModelData();

                    SDKMgr.GetInstance().IsLoginPlatformSuccess = true;
                    GameFramework.LuaUtil.CallMethod("LoginEvent", "OnLoginSuccess");
                }
                else
                {
                    // A non-SUCCESS result shows the server's msg and logs out on confirm. A null
                    // reply only updates cancel.
                    UIMsgBox.Show(arg3.msg, (t) =>
                    {
                        SDKMgr.GetInstance().Logout();
                    });
                }
            }
        };

        // The listener is registered before the request is sent. It checks the event name again
        // before acting.
        cancel = UIEventMgr.Register(Main.GameMainEvent.LoginServerConnectTimeOut.ToString(), (arg1, arg2) =>
        {
            if (arg1 == Main.GameMainEvent.LoginServerConnectTimeOut.ToString())
            {
                cancel = cancel.DoOnceNull();
                UIMsgBox.Show(NetworkConnectorMgr.BadNetworkTip, ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("100").Text, eMsgBoxType.MB_OK, t =>
                {
                    //链接服务器超时处理
                    SDKMgr.GetInstance().NotifyLoginFinish();
                });
            }

        });
    
        // This send uses SendMessageWithoutRetry rather than SendMessage.
        RequestSender.SendMessageWithoutRetry<SDKVerify.SDKVerifyRequest, SDKVerify.SDKVerifyResponse>
            (MsgDef.Command.MSG_SDK_VERIFY, netSDKVerify, OnSuccess, onError);
    }


    
    #endregion

    #region private
    private static void LoginPlatform(SDKVerify.SDKVerifyResponse RecvMsg, string accountId, string password)
    {
        // Two steps go to AsynUITask.Run. The first stores the account data, closes the login view
        // and records the last zone. The second closes the waiting UI and shows the load view only
        // when no SDK is present. It then saves the account, shows login notices and refreshes the
        // load view.
        AsynUITask.Run(new System.Action[] { () =>
         {
             GameDebug.Log("Account Login Success Response receive ...");
             tagAccountData data = new tagAccountData();
             data.accountId = accountId;
             data.password = password;
             GameController.Instance().AccountData = data;
             LoginAndRegistLogic.CloseShow();
             ZoneListMgr.instance.SetLastZone(RecvMsg.lastZone);
         }, () =>
              {
                  UIWaiting.Close();
                  if (!SDKMgr.GetInstance().HaveSDK())
                  {//没有SDK的话等贴吧不注销时使用
                      LoadGameLogic.show();
                  }

                  NetMsg_Login.saveAcount(accountId, password);
                  NoticeMainLogic.ShowNoticeInLogin();

                  LoadGameLogic.Refresh();
              }
         });
    }
    #endregion
}
