/*
 * Drives one row of the growth fund gift list: the level requirement text, one reward icon with
 * its count, and a claim control in one of three states. The owning view calls BindElement and
 * then ShowItem on each refresh, passing the activity id, the entry data, the purchase flag and a
 * refresh callback. A claim sends a request; once the server answers, the reward popup appears,
 * and closing it runs the callback so the list redraws from fresh data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ActivityGrowthFundPartItem : MonoBehaviour
{
    private UILabel m_Des;
    private UILabel m_RewardCount;
    private UITexture m_RewardIcon;

    private GameObject m_CannotGet;
    private GameObject m_CanGet;
    private GameObject m_Geted;

    private bool m_Bought;

    private GrowthFundGiftCfg m_CurCfg;
    private ActivityGrowthFundSubItem m_CurData;
    private Action m_UpdateAction;
    private string m_ActivityMainId;

    public void BindElement()
    {
        m_Des = gameObject.FindThenScript<UILabel>("Label");
        m_RewardIcon = gameObject.FindThenScript<UITexture>("Speed/Sign");
        m_RewardCount = gameObject.FindThenScript<UILabel>("Speed/Num");

        m_CannotGet = gameObject.FindCom("Cannot");
        m_CanGet = gameObject.FindCom("BtnReceive");
        m_Geted = gameObject.FindCom("BtnCharge");

        // The claimed button always stays grayed, and clicking it only shows a tip.
        GameUtil.GrayBtn(m_Geted.GetComponent<UIButton>(), true);

        UIEventListener.Get(m_CanGet).onClick = (GameObject a) =>
        {
            this.ClickCanGetBtnEvent();
        };
        UIEventListener.Get(m_Geted).onClick = (GameObject a) =>
        {
            this.ClickGetedBtnEvent();
        };
    }

    private void ClickGetedBtnEvent()
    {
        UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("274").Text);
    }

    private void ClickCanGetBtnEvent()
    {
        // A claim is sent only once the fund is bought. UpdateBtnState shows this button only when
        // the role level is high enough, so no level check is needed here.
        if (m_Bought)
        {
            NetMsg_ActivityGrowthFund.SendGetGrowthFundGift(m_CurData.CfgId, delegate
            {
                // The popup shows the reward computed locally by GetReward, not data taken from
                // the server answer.
                List<TagItemInfo> tagItemList = new List<TagItemInfo>() { GetReward() };
                ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.Common, tagItemList, true, string.Empty, delegate
                {
                    this.m_UpdateAction();
                }, true, null, false, false, null, true);
            });
        }
        else
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("275").Text);
        }
    }

    public void ShowItem(string activityId, ActivityGrowthFundSubItem data, bool buy, Action action)
    {
        this.m_ActivityMainId = activityId;
        this.m_UpdateAction = action;
        this.m_CurData = data;
        this.m_Bought = buy;

        // The entry's config must be set before the three display steps, because all three read
        // m_CurCfg.
        this.m_CurCfg = ICfgHelper<GrowthFundGiftCfgHelper, GrowthFundGiftCfg>.instance.GetCfg(this.m_CurData.CfgId);

        this.UpdateView();
        this.ShowReward();
        this.UpdateBtnState();
    }

    private void UpdateView()
    {
        this.m_Des.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("276").Text, m_CurCfg.RequiredLv);
    }

    private void ShowReward()
    {
        TagItemInfo tagItem = GetReward();
        GameUtil.LoadItemIcon(m_RewardIcon, tagItem.itemID);
        m_RewardCount.text = tagItem.itemNum.ToString();
    }

    /// <summary>
    /// The reward text has the form itemId_count. When ActivityModifyDataHolder has a non-empty
    /// override for this activity, entry and basic config version, it replaces the config text. For
    /// example, "1001_50" gives item 1001 with count 50. Only the first two parts are read.
    /// </summary>
    private TagItemInfo GetReward()
    {
        string cfgId = this.m_ActivityMainId;
        TagItemInfo tagItem = new TagItemInfo();
        GrowthFundBasicCfg mainCfg = ICfgHelper<GrowthFundBasicCfgHelper, GrowthFundBasicCfg>.instance.GetCfg(cfgId);
        string reward = ActivityModifyDataHolder.Instance.GetActivityReward(cfgId, this.m_CurCfg.Id, mainCfg.Version);
        string cfgReward = this.m_CurCfg.RewardContents;
        if (!string.IsNullOrEmpty(reward))
        {
            cfgReward = reward;
        }
        string[] itemRewards = cfgReward.Split('_');
        tagItem.itemID = int.Parse(itemRewards[0]);
        tagItem.itemNum = int.Parse(itemRewards[1]);
        return tagItem;
    }

    /// <summary>
    /// All three controls are hidden first so that exactly one ends up active. The claimed button
    /// shows when the fund is bought and the entry is claimed. The claim button shows when the fund
    /// is bought and the level is reached. The cannot marker shows in every other case.
    /// </summary>
    private void UpdateBtnState()
    {
        this.m_Geted.SetActive(false);
        this.m_CanGet.SetActive(false);
        this.m_CannotGet.SetActive(false);

        if (m_Bought)  // are buyed
        {
            if (m_CurData.IsGet)    //  are  received
            {
                m_Geted.SetActive(true);
            }
            else
            {
                int curLv = NSGameData.GameData.MainRole.Level;
                if (curLv >= m_CurCfg.RequiredLv)
                {
                    m_CanGet.SetActive(true);
                }
                else
                {
                    m_CannotGet.SetActive(true);
                }
            }
        }
        else //  are not bought
        {
            m_CannotGet.SetActive(true);
        }
    }
}
