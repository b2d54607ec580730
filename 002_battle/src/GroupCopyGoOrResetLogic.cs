/*
 * Offers an admin the choice for a chapter in progress: the left button opens its map, the right
 * one asks the server to reset it. One shared instance holds the record and refresh callback that
 * Show stores, so a second Show replaces what a pending click or reply will read.
 */
using UnityEngine;
using System;
using GroupCopyAdmin;

// 进行中的副本：管理员选择前往或重置
public class GroupCopyGoOrResetLogic
{
    const string goOrResetTips = "GroupCopyGoOrResetTips";
    const string resetBtnText = "GroupCopyReset";

    Action reqCallBackFunc;
    GroupCopyMapRecord mapRecord;

    /// <summary>
    /// One shared instance: each Show overwrites its callback and record.
    /// </summary>
    private static GroupCopyGoOrResetLogic logic = new GroupCopyGoOrResetLogic();

    /// <summary>
    /// Left button goes to the chapter's map; right button resets the chapter and, once the server
    /// accepts, runs the refresh callback.
    /// </summary>
    static public void Show(GroupCopyMapRecord record, Action refreshCallBack)
    {
        logic.reqCallBackFunc = refreshCallBack;
        logic.mapRecord = record;
        logic.showChoice();
    }

    private void showChoice()
    {
        UIMsgBox msgbox = UIMsgBox.Show(ChineseCfgHelper.instance.GetString(goOrResetTips), null, eMsgBoxType.MB_YESNO, null, null);
        msgbox.SetLeftText(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("571").Text);
        msgbox.SetRightText(ChineseCfgHelper.instance.GetString(resetBtnText));
        msgbox.SetLeftBtnClickedDelegate(delegate(GameObject go)
        {
            GroupCopyMapLogic.Show(this.mapRecord.ChaterID);
        });
        msgbox.SetRightBtnClickedDelegate(delegate(GameObject go)
        {
            resetCopy();
        });
    }

    private void resetCopy()
    {
        var reqMsg = new GroupCopyAdminOpenCopyReqMsg();
        // The reset reuses the open request's message to carry the chapter id; RESET_COPY on the
        // common message selects the action.
        reqMsg.mapId = mapRecord.ChaterID;

        GroupCopyAdminComReqMsg comReqMsg = NetMsg_GroupCopyAdmin.getCommonReqMsg(RequestType.RESET_COPY);
        comReqMsg.openReqMsg = reqMsg;

        Action<GroupCopyAdminComRspMsg> callback = (resp) =>
        {
            // On a failed reply nothing runs and the list stays as it was.
            if (resp.isSuccess)
            {
                // This reads the field when the reply arrives, so a later Show's callback runs
                // instead.
                reqCallBackFunc();
            }
        };
        NetMsg_GroupCopyAdmin.Send(comReqMsg, callback);
    }
}
