/*
 * Opens the reward distribution view after a DistReward request succeeds, or hands the call to Lua
 * when CSharpFunctionToLua reports a handler. The reply's applyInfo is kept on the single static
 * instance and read by viewInitFunc, which wires the close button and fills the view. A failed
 * reply only shows its tip.
 */
using UnityEngine;
using GroupCopyAdmin;
using System;

// 副本奖励分配
public class GroupCopyRewardDistViewLogic{
    GroupCopyAdmin.ApplyRewardInfo rewardData;

    public GroupCopyRewardDistViewLogic(){
    }
    private static GroupCopyRewardDistViewLogic distRewViewLogic = new GroupCopyRewardDistViewLogic();

    public static void Show()
    {
        if (CSharpFunctionToLua.Check("GroupCopyRewardDistViewLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupCopyRewardDistViewLogic", "Show", new object[0]);
            return;
        }
        
        distRewViewLogic.checkAndShow();
    }

    private void checkAndShow()
    {
        GroupCopyAdminComReqMsg reqMsg = NetMsg_GroupCopyAdmin.getCommonReqMsg(RequestType.DistReward);
        Action<GroupCopyAdminComRspMsg> callback = delegate(GroupCopyAdminComRspMsg rspMsg)
        {
            if (rspMsg.isSuccess){
                // Stored before the view opens because Show runs viewInitFunc right away, and
                // recoverEvent may run it again later with this same data.
                rewardData = rspMsg.applyInfo;
                GroupCopyRewardDistView.show(distRewViewLogic.viewInitFunc);
            }
            else
            {
                UIMsgTips.Show(rspMsg.tipMsg);
            }
        };

        NetMsg_GroupCopyAdmin.Send(reqMsg, callback);
    }

    private void viewInitFunc(GroupCopyRewardDistView view)
    {
        view.setCloseBtnDelegate(delegate
        {
            GameFramework.UIManager.Instance.CloseView(view);
        });

        view.UpdateView(rewardData);
    }
   
}
