/*
 * Opens the reward distribution log, or hands the call to Lua when Lua provides a handler.
 * Otherwise the view opens first, gets its close button wired and then sends GET_DIST_REWARD_LOG.
 * The view is filled only on success, and a failure shows the reply's tip.
 */
using UnityEngine;
using GameFramework;
using GroupCopyCmd;
using System;

// 军团军备库历史记录
public class GroupCopyRewardDistLogLogic{
    private GroupCopyRewardDistLogLogic()
    {
    }
    private static GroupCopyRewardDistLogLogic viewLogic = new GroupCopyRewardDistLogLogic();

    public static void Show()
    {
        // When CSharpFunctionToLua.Check finds this class and method name, Lua handles the call
        // and the C# view is never opened.
        if (CSharpFunctionToLua.Check("GroupCopyRewardDistLogLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupCopyRewardDistLogLogic", "Show", new object[0]);
            return;
        }

		GroupCopyRewardDistLogView.Show(viewLogic.viewInitFunc);
    }

	private void viewInitFunc(GroupCopyRewardDistLogView view)
    {
        // 设置关闭按钮的代理函数
        view.SetCloseBtnDelegate(delegate
        {
            UIManager.Instance.CloseView(view);
        });

        // 发送获取记录日志信息的消息
		GroupCopyCmd.GroupCopyCmdReqMsg cmdReqMsg = NetMsg_GroupCopyCmd.getCmdReqMsg(GroupCopyReqType.GET_DIST_REWARD_LOG);
        Action<GroupCopyCmdRspMsg> callback = delegate(GroupCopyCmdRspMsg rspMsg)
        {
            if (rspMsg.isSuccess)
            {
                view.udpateView();
            }
            else
            {
                UIMsgTips.Show(rspMsg.tipMsg);
            }
        };
        NetMsg_GroupCopyCmd.send(cmdReqMsg, callback);
    }
}
