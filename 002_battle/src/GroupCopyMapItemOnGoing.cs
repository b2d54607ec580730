/*
 * Drives a map item whose copy is in progress. UpdateView shows the record's progress on the
 * slider and as a percentage and hides the cover. It shows the reward tip only when
 * GroupCopyMainLogic returns one. The operation button sends admins to GroupCopyGoOrResetLogic
 * with the refresh callback and everyone else to GroupCopyMapLogic for the record's ChaterID.
 */
using UnityEngine;
using System;

public class GroupCopyMapItemOnGoing : GroupCopyMapItemInteface{
    Action reqCallBackFunc, adminCallback, nonAdminCallback;

    GroupCopyMapRecord mapRecord;

    GroupCopyMapItemComponent com;

    public GroupCopyMapItemOnGoing(GameObject itemGoP, GroupCopyMapRecord viewData, Action reqCallBackFuncP){
        this.mapRecord = viewData;
        reqCallBackFunc = reqCallBackFuncP;
        com = new GroupCopyMapItemComponent(itemGoP);
        this.bindEvents();
        this.UpdateView(viewData);
    }

    private void mapItemClickFunc()
    {
        adminCallback = () =>
        {
            // Both handlers read mapRecord when clicked, so they follow the record last passed to
            // UpdateView.
            GroupCopyGoOrResetLogic.Show(mapRecord, reqCallBackFunc);
        };

        nonAdminCallback = () =>
        {
            GroupCopyMapLogic.Show(this.mapRecord.ChaterID);
        };
        com.OnCopyOPBtnClick(GroupCopyMainLogic.IsGroupCopyAdmin(), adminCallback, nonAdminCallback);
    }

    private void bindEvents(){
        // 地图点击事件
        this.mapItemClickFunc();
    }

    public void UpdateView(GroupCopyMapRecord viewData)
    {
        com.UpdateView(viewData);
        this.mapRecord = viewData;

        com.m_Premiums.SetActive(true);
        com.m_ExtraReward.gameObject.SetActive(true);

        // Progress is treated as a fraction: 0.25 fills a quarter of the slider, and the P format
        // prints it as 25.00 with a percent sign.
        com.m_Slider.value = (float)viewData.Progress;
        com.m_ProgressLabel.text = string.Format("{0:P}", viewData.Progress);

        com.m_Cover.SetActive(false);

        string rewardTips = GroupCopyMainLogic.getRewardTipsByServerTime(viewData.RewardTime, true);
        if (rewardTips == null)
        {
            // m_Premiums is reactivated at the top of every call, so it reappears once a tip comes
            // back; ExtraReward keeps its previous text on this path.
            com.m_Premiums.gameObject.SetActive(false);
        }
        else
        {
            com.m_Premiums.GetComponent<UILabel>().text = rewardTips;
            com.m_ExtraReward.text = viewData.ExtraReward.ToString();
        }

        if (GroupCopyMainLogic.IsGroupCopyAdmin())
        {
			com.m_CopyOPBtnLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("570").Text;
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
