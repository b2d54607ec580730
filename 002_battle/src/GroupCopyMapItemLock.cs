/*
 * Renders a group copy map item in its locked state on top of GroupCopyMapItemComponent. The
 * constructor wraps the item object and runs UpdateView. UpdateView fills the shared component
 * fields with a zero progress bar and the extra-reward text, then disables the operation button.
 * Tapping the cover shows a tip built from the record's UnlockLv.
 */
using UnityEngine;
using System;

public class GroupCopyMapItemLock: GroupCopyMapItemInteface{
    
    Action reqCallBackFunc, adminCallback, nonAdminCallback;
    GroupCopyMapRecord mapRecord;
    GroupCopyMapItemComponent com;

    public GroupCopyMapItemLock(GameObject itemGoP, GroupCopyMapRecord viewData, Action reqCallBackFuncP){
        reqCallBackFunc = reqCallBackFuncP;
        com = new GroupCopyMapItemComponent(itemGoP);
        UpdateView(viewData);
    }

    public void UpdateView(GroupCopyMapRecord viewData){
        com.UpdateView(viewData);
        mapRecord = viewData;

        com.m_Slider.value = 0;//进度条0
        com.m_Premiums.GetComponent<UILabel>().text = GroupCopyMainLogic.getRewTipsByHours(viewData.ExtraRewardTime);
        com.m_ExtraReward.text = viewData.ExtraReward.ToString();  //额外奖励值
        // mapRecord is set before this handler can run, so the tip formats the UnlockLv of the
        // latest record.
        com.m_Cover.SetOnClick((sender) =>{
            CoverClickEvent();
        });
        LockCopyOPBtn();
    }

    private void CoverClickEvent(){
        string tips = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("572").Text, mapRecord.UnlockLv);
        UIMsgTips.Show(tips);
    }

    private void LockCopyOPBtn(){
        com.m_CopyOPBtnLabel.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("573").Text, mapRecord.UnlockLv);

        // Hiding the background and disabling the BoxCollider leaves the button label visible
        // while the button stops receiving clicks.
        com.m_CopyOPBtnBG.gameObject.SetActive(false);
        com.m_CopyOPBtn.GetComponent<BoxCollider>().enabled = false;

        com.m_ProgressLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("574").Text;
    }

    public void ActiveEffect(bool active){
        com.SetEffectActive(active);
    }
}
