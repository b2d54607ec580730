/*
 * Runs the open-copy flow for a map record through a single static instance. Show stores the
 * effect action, the record and the refresh callback on that instance, then checks supplies before
 * asking for confirmation. Confirming sends an OPEN_COPY request, and a successful reply plays the
 * effect and then refreshes.
 */
using UnityEngine;
using System;
using GroupCopyAdmin;

// 打开副本地图
public class GroupCopyMapOpenLogic
{
    Action ShowEffectAction;
    Action reqCallBackFunc;
    GroupCopyMapRecord mapRecord;

	/// <summary>
	/// Read once when the class is first used; the format takes OpenCost and then Supplies.
	/// </summary>
	private static string confirmStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("577").Text;
    private static GroupCopyMapOpenLogic logic = new GroupCopyMapOpenLogic();

    /// <summary>
    /// 打开指定的副本地图
    /// </summary>
    static public void Show(Action efftectFunc,GroupCopyMapRecord record,Action refreshCallBack)
    {
        logic.InitData(efftectFunc,record, refreshCallBack);
        logic.ExcuteOpen();
    }

    private void InitData(Action efftectFunc,GroupCopyMapRecord record,Action callBack)
    {
        reqCallBackFunc = callBack;
        ShowEffectAction = efftectFunc;
        this.mapRecord = record;
    }

    
    public GroupCopyMapOpenLogic()
    {
    }

    private void ExcuteOpen(){
        confirmOpen();
    }

    private void confirmOpen(){
        GroupBaseData data = GroupBaseDataHolder.Instance.get();
        // Supplies are checked before any dialog opens: a cost of 100 against 80 supplies shows a
        // shortfall tip and no dialog.
        if (this.mapRecord.OpenCost > data.Supplies)
        {
			UIMsgTips.ShowText(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("567").Text + data.Supplies + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("568").Text + this.mapRecord.OpenCost);
            return;
        }

		string tips = string.Format(confirmStr, this.mapRecord.OpenCost, data.Supplies);
        
		UIMsgBox msgbox = UIMsgBox.Show(tips, null, eMsgBoxType.MB_YESNO, null, null);
        msgbox.SetRightBtnClickedDelegate(delegate(GameObject go)
        {
			openCopyBtnFunc(data);
        });
    }

    private void openCopyBtnFunc(GroupBaseData data){
        var reqMsg = new GroupCopyAdminOpenCopyReqMsg();
        reqMsg.mapId = mapRecord.ChaterID;

        GroupCopyAdminComReqMsg comReqMsg = NetMsg_GroupCopyAdmin.getCommonReqMsg(RequestType.OPEN_COPY);
        comReqMsg.openReqMsg = reqMsg;

        Action<GroupCopyAdminComRspMsg> callback = (resp) =>
        {
            if (resp.isSuccess)
            {
                // The fields are read when the reply arrives, so a second Show before then makes
                // this reply use the newer effect and refresh callbacks.
                ShowEffectAction();
                reqCallBackFunc();
            }
        };
        NetMsg_GroupCopyAdmin.Send(comReqMsg, callback);
    }
}
