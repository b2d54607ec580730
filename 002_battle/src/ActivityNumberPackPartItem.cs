/*
 * Drives one row of the growth fund reward list, where an entry unlocks when the holder's bought
 * count reaches the entry's RequiredCount. ShowItem reads that count from ActivityGrowthFundHolder
 * and loads the entry's reward config. It then fills in the requirement text, a table of reward
 * icons and the claim button. A claim sends a request; once the server answers, the rewards are
 * shown, and the refresh callback runs when the popup closes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ActivityNumberPackPartItem : MonoBehaviour
{
    private UILabel m_Des;
    private UITable m_Table;

    private GameObject m_GetBtn;
    private GameObject m_Cannot;
    private UILabel m_BtnLabel;

    private bool m_Bought; //是否已购买
    /// <summary>
    /// Copied from the holder in ShowItem, and compared with RequiredCount both for the button
    /// state and when claiming.
    /// </summary>
    int m_BuyCount;

    private GrowthFundRewardCfg m_CurCfg;
    private ActivityGrowthFundSubItem m_CurData;
    private Action m_UpdateAction;
    private string m_ActivityMainId;

    public void BindElement()
    {
        this.m_Des = gameObject.FindThenScript<UILabel>("Label_Details");
        m_Des.color = Color.white;
        m_Table = gameObject.FindThenScript<UITable>("BonusDetails");

        // Moves the button to y 0 within its row, keeping its x and setting z to 0.
        m_GetBtn = gameObject.FindCom("btn_duihuan");
        Vector3 oldPos = m_GetBtn.transform.localPosition;
        m_GetBtn.transform.localPosition = new Vector3(oldPos.x, 0, 0);
        m_BtnLabel = m_GetBtn.FindThenScript<UILabel>("Label");
        m_Cannot = gameObject.FindCom("cannot");
        gameObject.FindCom("finish_counts").SetActive(false);

        UIEventListener.Get(m_GetBtn).onClick = (GameObject a) =>
        {
            this.ClickGetBtnEvent();
        };
    }

    private void ClickGetedBtnEvent()
    {
        UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("274").Text);
    }

    /// <summary>
    /// An entry that is already claimed only shows a tip. Otherwise the claim is sent only when the
    /// bought count has reached RequiredCount. For example, with RequiredCount 50, a count of 49
    /// shows a tip and a count of 50 sends the claim.
    /// </summary>
    private void ClickGetBtnEvent()
    {
        if (m_CurData.IsGet)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("283").Text);
        }
        else
        {
            int curLv = NSGameData.GameData.MainRole.Level;
            if(m_BuyCount >= m_CurCfg.RequiredCount)
            {
                NetMsg_ActivityGrowthFund.SendGetGrowthFundReward(m_CurData.CfgId, delegate
                {
                    List<TagItemInfo> rewardList = GetRewards();
                    ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.Common, rewardList, true, string.Empty, delegate
                    {
                        this.m_UpdateAction();
                    }, true, null, false, false, null, true);
                });
            }
            else
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("284").Text);
            }
        }
    }

    public void ShowItem(string activityId, ActivityGrowthFundSubItem data, bool buy, Action action)
    {
        this.m_ActivityMainId = activityId;
        this.m_UpdateAction = action;

        // The count is read when the row is shown, so it reflects the holder's last sync.
        m_BuyCount = ActivityGrowthFundHolder.Instance.GrowthFundBoughtCount;
        this.m_Bought = buy;
        this.m_CurData = data;

        // The reward config is looked up by the sub item's config id, and this must happen before
        // the display steps that read it.
        this.m_CurCfg = ICfgHelper<GrowthFundRewardCfgHelper, GrowthFundRewardCfg>.instance.GetCfg(this.m_CurData.CfgId);

        this.ShowView();
        this.ShowRewards();
        this.UpdateBtnState();
    }

    private void ShowView()
    {
        m_Des.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("285").Text, this.m_CurCfg.RequiredCount);
    }

    /// <summary>
    /// Icons are named reward_0, reward_1 and so on inside the table. Existing icons are reused,
    /// and missing ones are created through PartItemIcon.GetItemIcon. Extra icons left from a
    /// longer earlier list are not removed.
    /// </summary>
    private void ShowRewards()
    {
        List<TagItemInfo> rewardList = this.GetRewards();

        string itemTag = null;
        PartItemIcon partItemIcon = null;
        GameObject obj = null;
        for (int i = 0; i < rewardList.Count; ++i)
        {
            itemTag = "reward_" + i;
            obj = m_Table.gameObject.FindCom(itemTag);
            if (null != obj)
            {
                partItemIcon = obj.ReuseOrAdd<PartItemIcon>();
            }
            else
            {
                partItemIcon = PartItemIcon.GetItemIcon(m_Table.transform, true);
                obj = partItemIcon.gameObject;
                obj.name = itemTag;
            }
            partItemIcon.bPressShowTip = true;
            partItemIcon.SetData(rewardList[i].itemID, rewardList[i].itemNum, false);
        }
        m_Table.repositionNow = true;
    }

    /// <summary>
    /// Rewards are itemId_count pairs separated by semicolons, and a non-empty activity override
    /// replaces the config text. For example, "1001_5;1002_10;" gives two items. The trailing empty
    /// piece splits into a single part and is skipped, as is any piece without exactly two parts.
    /// </summary>
    private List<TagItemInfo> GetRewards()
    {
        string cfgId = this.m_ActivityMainId;
        GrowthFundBasicCfg mainCfg = ICfgHelper<GrowthFundBasicCfgHelper, GrowthFundBasicCfg>.instance.GetCfg(cfgId);
        string reward = ActivityModifyDataHolder.Instance.GetActivityReward(cfgId, this.m_CurCfg.Id, mainCfg.Version);
        string cfgReward = this.m_CurCfg.RewardContents;
        if (!string.IsNullOrEmpty(reward))
        {
            cfgReward = reward;
        }
        List<TagItemInfo> rewardList = new List<TagItemInfo>();
        string[] singleRewards = cfgReward.Split(';');
        string[] itemRewards = null;
        for (int i = 0; i < singleRewards.Length; ++i)
        {
            itemRewards = singleRewards[i].Split('_');
            if(itemRewards.Length == 2)
            {
                TagItemInfo tagItemInfo = new TagItemInfo();
                tagItemInfo.itemID = int.Parse(itemRewards[0]);
                tagItemInfo.itemNum = int.Parse(itemRewards[1]);
                rewardList.Add(tagItemInfo);
            }
          
        }
        return rewardList;
    }

    /// <summary>
    /// Both controls are hidden first. A claimed entry shows a grayed, magenta-tinted button with
    /// the claimed label. An entry whose count is reached shows an active white button with the
    /// claim label. Any other entry shows only the cannot marker.
    /// </summary>
    private void UpdateBtnState()
    {
        UIButton buyButton = m_GetBtn.GetComponent<UIButton>();
        UISprite BtnBg = m_GetBtn.FindThenScript<UISprite>("bg_finish");

        m_GetBtn.SetActive(false);
        m_Cannot.SetActive(false);

        if (m_CurData.IsGet)  //  is received
        {
            m_GetBtn.SetActive(true);
            GameUtil.GrayBtn(buyButton, true);
            BtnBg.color = Color.magenta;
			
            m_BtnLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("286").Text;
        }
        else
        {
            int curLv = NSGameData.GameData.MainRole.Level;
            if(m_BuyCount >= m_CurCfg.RequiredCount)
            {

                m_GetBtn.SetActive(true);
                GameUtil.GrayBtn(buyButton, false);
                BtnBg.color = Color.white; 
                m_BtnLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("287").Text;
            }
            else
            {
                m_Cannot.SetActive(true);
            }
        }
    }
}
