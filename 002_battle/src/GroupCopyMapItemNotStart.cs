/*
 * Drives a map item whose copy has not been opened yet. The constructor stores the record, binds
 * the operation button and then runs UpdateView, which shows a zero progress bar, hides the cover
 * and sets the button label by admin status. Admins who tap the button get a yes/no dialog with
 * the open cost and current supplies. Confirming checks supplies and sends an OPEN_COPY request
 * through NetMsg_GroupCopyAdmin, while non-admins only see a tip.
 */
using UnityEngine;
using GroupCopyAdmin;
using System;

public class GroupCopyMapItemNotStart : GroupCopyMapItemInteface{
    const string openTips = "GroupCopyOpenTips";

    Action reqCallBackFunc, adminCallback, nonAdminCallback;
    Action reqShowPerhapDropView;

    GroupCopyMapRecord mapRecord;

    GroupCopyMapItemComponent com;

	/// <summary>
	/// The static initializer reads the config text once, when the class is first used, so the
	/// config table must be loaded by then.
	/// </summary>
	public static string confirmStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("575").Text;

    public GroupCopyMapItemNotStart(GameObject itemGoP, GroupCopyMapRecord viewData, Action reqCallBackFuncP){
        reqCallBackFunc = reqCallBackFuncP;
        com     = new GroupCopyMapItemComponent(itemGoP);
        this.mapRecord = viewData;
        this.bindEvents();
        this.UpdateView(viewData);
    }

    private void mapItemClickFunc(){
        adminCallback = ()=>{
            confirmOpen();
        };

        nonAdminCallback = ()=>{
            UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString(openTips));
        };
        // The admin flag is evaluated once here, at bind time, and passed as a value; UpdateView
        // rechecks it only for the label text.
        com.OnCopyOPBtnClick(GroupCopyMainLogic.IsGroupCopyAdmin(),adminCallback,nonAdminCallback);
    }

    private void confirmOpen(){
		GroupBaseData data = GroupBaseDataHolder.Instance.get();
		// The dialog text gets OpenCost as argument 0 and Supplies as argument 1.
		string tips = string.Format(confirmStr, this.mapRecord.OpenCost, data.Supplies);
        UIMsgBox msgbox = UIMsgBox.Show(tips, null, eMsgBoxType.MB_YESNO, null, null);
        msgbox.SetRightBtnClickedDelegate(delegate(GameObject go)
        {
            openCopyBtnFunc(data);
        });
    }

    private void openCopyBtnFunc(GroupBaseData data){
        // Opening needs OpenCost no greater than Supplies: a cost of 100 with 80 supplies shows
        // the shortfall tip and sends nothing, while a cost of 80 with 80 supplies goes through.
        if (this.mapRecord.OpenCost > data.Supplies)
        {
			UIMsgTips.ShowText(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("567").Text + data.Supplies + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("568").Text + this.mapRecord.OpenCost);
            return;
        }

        var reqMsg = new GroupCopyAdminOpenCopyReqMsg();
        reqMsg.mapId = mapRecord.ChaterID;

        GroupCopyAdminComReqMsg comReqMsg = NetMsg_GroupCopyAdmin.getCommonReqMsg(RequestType.OPEN_COPY);
        comReqMsg.openReqMsg = reqMsg;

        Action<GroupCopyAdminComRspMsg> callback = (resp) =>{
            if (resp.isSuccess)
            {
                // Only a successful response records ChaterID in GroupCopyEffectIDContainer and
                // calls the refresh callback; a failed one does nothing here.
                GroupCopyEffectIDContainer.Add(mapRecord.ChaterID);
                reqCallBackFunc();
            }
        };

        NetMsg_GroupCopyAdmin.Send(comReqMsg, callback);
    }

    private void bindEvents(){
        // 地图点击事件
        this.mapItemClickFunc();
    }

 	public void UpdateView(GroupCopyMapRecord viewData)
    {
        this.mapRecord = viewData;
        com.UpdateView(viewData);
        //进度条0
        com.m_Slider.value = 0;

        com.m_Premiums.GetComponent<UILabel>().text = GroupCopyMainLogic.getRewTipsByHours(viewData.ExtraRewardTime);
        com.m_ExtraReward.text = viewData.ExtraReward.ToString();  //额外奖励值
        com.m_Cover.SetActive(false);
		com.m_ProgressLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("574").Text;

        com.m_CopyOPBtnBG.gameObject.SetActive(true);
        com.m_CopyOPBtn.GetComponent<BoxCollider>().enabled = true;
        if(GroupCopyMainLogic.IsGroupCopyAdmin())
        {
			com.m_CopyOPBtnLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("576").Text;
        }
        else
        {
			com.m_CopyOPBtnLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("571").Text;
        }
    }
    public void ActiveEffect(bool active){
        com.SetEffectActive(active);
    }
}
