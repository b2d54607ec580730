/*
 * Fills one daily-recharge sub-item row: the reward icons, the formatted title, the progress text,
 * and a button that either claims the reward or jumps to another view. Awake binds the row's child
 * objects by path. UpdateView, which the activity view calls for each shown sub-item, refreshes
 * rewards, title and status in that order. Progress compares the activity's finish count from
 * ActivityDailyChargeTypeItemHolder with the sub-item's required Count.
 */
using GameFramework;
using UnityEngine;
using System.Collections.Generic;
using System;
public class ActivityDailyChargeTypeSubItemComponent : MonoBehaviour
{
    GameObject btn;
    GameObject canGetBg;
    UITable table;
    GameObject mTable;
    UILabel rewardName;
    UILabel countLabel;
    GameObject hasFinished;
    string activityID;
    void Awake()
    {
        btn = this.gameObject.FindCom("btn_duihuan");
        canGetBg = btn.FindCom("bg_unfinished");
        rewardName = this.gameObject.FindCom("Label_Details").GetComponent<UILabel>();
        countLabel = this.gameObject.FindCom("finish_counts").GetComponent<UILabel>();
        mTable = this.gameObject.FindCom("BonusDetails");
        table = mTable.GetComponent<UITable>();
        hasFinished = this.gameObject.FindCom("HasReceive");
    }

    public void UpdateView(string actiId, ActivityDailyChargeTypeSubItem subItem)
    {
        //更新兑奖相关
        UpdateExhangeInfo(actiId, subItem);

        //更新按钮上的文本
        UpdateRewardLabelName(subItem);

        //状态相关信息
        UpdateButtonStatusAndCount(actiId, subItem);
    }

    private void UpdateButtonStatusAndCount(string actiId, ActivityDailyChargeTypeSubItem subItem)
    {
        int countAlreadyFinished = ActivityDailyChargeTypeItemHolder.Instance.GetChargeCount(actiId);

        // Below the required count, the click opens the view chosen by GoToType. At or above it,
        // the click asks the logic to claim this sub-item.
        if (subItem.Cfg.Count > countAlreadyFinished)
        {
            canGetBg.SetActive(true);
            UIUtility.SetButtonEventDelegate(btn.GetComponent<UIButton>(),
              () =>
              {
                  OnBtnClickNotEngough(subItem);
              }, true);
        }
        else
        {
            canGetBg.SetActive(false);
            UIUtility.SetButtonEventDelegate(btn.GetComponent<UIButton>(),
              () =>
              {
                  OnBtnClickEngough(actiId, subItem);
              }, true);
        }


        UILabel label = btn.FindThenScript<UILabel>("Label");
        label.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("256").Text;
        // With Count 3, finishing 5 shows green "3/3" with text "256" on the button, and finishing
        // 1 shows white "1/3" with text "257".
        string value = string.Format("[00FF00]{0}/{1}[-]", subItem.Cfg.Count, subItem.Cfg.Count);

        if (countAlreadyFinished < subItem.Cfg.Count)
        {
            label.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("257").Text;

            value = string.Format("[FFFFFF]{0}/{1}[-]", countAlreadyFinished, subItem.Cfg.Count);
        }

        countLabel.text = value;

        // A claimed sub-item hides the button and progress and shows the received marker instead.
        btn.SetActive(!subItem.IsGet); // 兑换按钮
        hasFinished.SetActive(subItem.IsGet); //已兑换

        countLabel.gameObject.SetActive(!subItem.IsGet);//计数

    }

    private void UpdateRewardLabelName(ActivityDailyChargeTypeSubItem subItem)
    {
        // Title is a format string whose {0} receives the required count.
        rewardName.text = string.Format(subItem.Cfg.Title, subItem.Cfg.Count);
    }

    private void UpdateExhangeInfo(string actiId, ActivityDailyChargeTypeSubItem subItem)
    {
        ActivityDailyChargeTypeSubItemCfg curCfg = ICfgHelper<ActivityDailyChargeTypeSubItemCfgHelper, ActivityDailyChargeTypeSubItemCfg>.instance.GetCfg(subItem.CfgId);
        List<TagItemInfo> list = ICfgHelper<ActivityDailyChargeTypeSubItemCfgHelper, ActivityDailyChargeTypeSubItemCfg>.instance.GetCfgReward(actiId, curCfg);
        if (list == null)
        {
            GameDebug.LogError("获得的奖励为空");
            return;
        }
        // Every existing child is hidden first, so rewards left over from a longer earlier list
        // stay hidden.
        foreach (Transform child in mTable.transform)
        {
            if (null != child)
            {
                child.gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < list.Count; ++i)
        {
            string name = "reward_" + i;

            // Reward slots are found by the name reward_i. A missing slot is created and given
            // that name so later updates reuse it.
            GameObject itemGO = mTable.FindCom(name);
            PartItemIcon temIemIcon = null;

            if (null != itemGO)
            {
                temIemIcon = itemGO.ReuseOrAdd<PartItemIcon>();
            }
            else
            {
                temIemIcon = PartItemIcon.GetItemIcon(mTable.transform, true, true);
                itemGO = temIemIcon.gameObject;
                itemGO.name = name;
            }

            itemGO.SetActive(true);

            temIemIcon.bPressShowTip = true;
            temIemIcon.SetData(list[i].itemID, list[i].itemNum, false);
        }
        // Lays the table out again after the set of visible reward icons has changed.
        table.Reposition();
        
    }

    void OnBtnClickEngough(string actiId, ActivityDailyChargeTypeSubItem subItem)
    {
        ActivityDailyChargeTypeItemLogic.Instance.OnClickGetBtn(actiId, subItem.CfgId);
    }

    void OnBtnClickNotEngough(ActivityDailyChargeTypeSubItem subItem)
    {
        GotoUtil.GoToView((GoToType)subItem.Cfg.GoToType);
    }
}
