/*
 * Drives one row of the retrieve-reward list. ShowItem stores the row data and a refresh callback,
 * fills the reward icons, and sets the title, the cost and the claimed state. A BtnRetrieve click
 * checks the VIP level and the player's balance before it sends the claim request. The request's
 * callback opens the reward popup, and the popup's callback runs the stored refresh action.
 * ShowItem must run before any click, because the click reads m_CurData.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CONFIG_RewardInfoCfg;
using GameFramework;

public class ActivityRetrieveRewardItem : MonoBehaviour
{
    
    private const string m_PrefabPath = "Assets/UIPrefab/MainCity/Common/Part_RewardItem.prefab";
    GameObject m_Root = null;
    UILabel m_TitleName = null;
    GameObject m_TableObject = null;
    UITable m_TableComponent = null;
    UITexture m_CostIcon = null;
    UILabel m_CostCount = null;
    GameObject m_CostObject = null;
    GameObject m_RetrieveBtn = null;
    GameObject m_Geted = null;

    ActivityRetrieveRewardSubItemData m_CurData = null;

    /// <summary>
    /// This is the name pattern for reward slots: index i gives rewardItem_i, so UpdateReward can
    /// find a slot by name and reuse it on a later call.
    /// </summary>
    public string m_ItemName = "rewardItem_{0}";
    Action GetAction = null;

    void Awake()
    {
        m_Root = gameObject;
        m_TitleName = m_Root.FindThenScript<UILabel>("Title");
        m_TableObject = m_Root.FindCom("Table");
        m_TableComponent = m_TableObject.GetComponent<UITable>();
        m_CostObject = m_Root.FindCom("Speed");
        m_CostIcon = m_Root.FindThenScript<UITexture>("Speed/Sign");
        m_CostCount = m_Root.FindThenScript<UILabel>("Speed/Num");
        m_RetrieveBtn = m_Root.FindCom("BtnRetrieve");
        m_Geted = m_Root.FindCom("Finished");
        UIEventListener.Get(m_RetrieveBtn).onClick = (GameObject a) => { ClickRetrieveBtn(); };
    }

    void ClickRetrieveBtn()
    {
        // A Perfect claim is refused with a tip when MainRole.Vip is below 4. A Normal claim skips
        // this check.
        if (m_CurData.m_CurType == RetrieveRewardType.Perfect && NSGameData.GameData.MainRole.Vip < 4)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("310").Text);
            return;
        }
        // Cost id 2 is checked against Gold and cost id 1 against Coin. Any other id sends the
        // request with no balance check. On a shortfall, checkEnoughByType runs and nothing is
        // sent.
        if (m_CurData.m_CostID == 2)
        {
            int gold = NSGameData.GameData.MainRole.Gold;
            if (gold < m_CurData.m_CostCount)
            {
                GameUtil.checkEnoughByType(eSpecialItemId.Gold, m_CurData.m_CostCount);
                return;
            }
        }
        else if (m_CurData.m_CostID == 1)
        {
            int coin = (int)NSGameData.GameData.MainRole.Coin;
            if (coin < m_CurData.m_CostCount)
            {
                GameUtil.checkEnoughByType(eSpecialItemId.Coin, m_CurData.m_CostCount);
                return;
            }
        }

        // The request carries the config id and the claim type, and ShowReward runs only from its
        // callback.
        NetMsg_ActivityRetrieveReward.SendMessage(m_CurData.m_CfgID, m_CurData.m_CurType, () => { ShowReward(); });
    }

    public void ShowReward()
    {
        List<TagItemInfo> rewards = new List<TagItemInfo>();
        // The rewards are copied into a new list, so the popup holds a list object separate from
        // m_CurData's.
        rewards.AddRange(m_CurData.m_RewardItems);
        ShowRewardLogic.ShowRewardView(RewardInfoCfg.RewardID.Common, rewards, true, string.Empty, () => { GetRewardRefreshView(); }, true, null);
    }

    public void GetRewardRefreshView()
    {
        // This requires ShowItem to have set GetAction first.
        GetAction();
    }

    public void ShowItem(ActivityRetrieveRewardSubItemData data, Action action)
    {
        GetAction = action;
        m_CurData = data;
        UpdateReward(data.m_RewardItems);
        ShowView(data);
    }

    /// <summary>
    /// Slots are reused by name. With 3 rewards and 5 existing children, rewardItem_0 to
    /// rewardItem_2 are filled and shown. rewardItem_3 and rewardItem_4 are then hidden, not
    /// destroyed, so a later call with more rewards can reuse them.
    /// </summary>
    void UpdateReward(List<TagItemInfo> rewards)
    {
        int rewardCount = rewards.Count;
        for (int i = 0; i < rewardCount; i++)
        {
            string childGameObjName = string.Format(m_ItemName, i);
            GameObject itemInstantiated = m_TableObject.FindCom(childGameObjName);
            if (null == itemInstantiated)
            {
                itemInstantiated = GameUtil.AddChild(m_TableObject, UIPoolManager.Instance.GetUIPrefab(m_PrefabPath, ViewID.UI_MainViewNew));
                itemInstantiated.name = childGameObjName;
                itemInstantiated.transform.localScale = Vector3.one * 0.8f;
            }
            itemInstantiated.SetActive(true);
            PartRewardItem item = itemInstantiated.ReuseOrAdd<PartRewardItem>();
            item.SetData(rewards[i].itemID, rewards[i].itemNum, false, true);
        }
        // j holds the child count taken before this loop, and i starts at rewardCount, so only surplus
        // slots are visited.
        for (int j = m_TableObject.transform.childCount, i = rewardCount; i < j; i++)
        {
            string childGameObjName = string.Format(m_ItemName, i);
            GameObject itemInstantiated = m_TableObject.FindCom(childGameObjName);

            if (null != itemInstantiated)
            {
                itemInstantiated.SetActive(false);
            }


        }
        m_TableComponent.repositionNow = true;
    }

    void ShowView(ActivityRetrieveRewardSubItemData data)
    {
        bool get = data.m_Geted;
        // The title comes from the RewardsBackCfg row with the row's config id. If no row is
        // found, a message box shows that id formatted into text 311, and the title label keeps
        // its previous text.
        RewardsBackCfg cfg = ICfgHelper<RewardsBackCfgHelper, RewardsBackCfg>.instance.GetCfg(data.m_CfgID);
        if (cfg != null)
        {
            m_TitleName.text = cfg.Title;
        }
        else
        {
            UIMsgBox.Show(string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("311").Text, data.m_CfgID), "!@#$%^&*()", eMsgBoxType.MB_OK, null, null);
        }
        GameUtil.LoadItemIcon(m_CostIcon, data.m_CostID);
        m_CostCount.text = data.m_CostCount.ToString();
        // A claimed row shows the Finished marker and hides the button and the cost. An unclaimed
        // row does the reverse.
        if (get)
        {
            m_Geted.SetActive(true);
            m_RetrieveBtn.SetActive(false);
            m_CostObject.SetActive(false);
        }
        else
        {
            m_Geted.SetActive(false);
            m_RetrieveBtn.SetActive(true);
            m_CostObject.SetActive(true);
        }

    }
}
