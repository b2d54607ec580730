/*
 * Draws one offer row in the precision market window. ShowItem binds the child widgets and hides
 * the row when the offer's finish time has passed. Otherwise it fills the reward icons, title,
 * price, deduction, end time and buttons from the BenefitItems entry and the current score. The
 * get button sends GET_ITEM, whose reply string lists the rewards; these are shown, recorded and
 * followed by a window refresh. The recharge button sends CHARGE_ITEM and then opens the VIP
 * recharge tab.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using TargetSell;
using GameFramework;

public class PrecisionMarketPartItem : MonoBehaviour
{
    const string m_Path = "Assets/UIPrefab/MainCity/Common/Part_RewardItem.prefab";
    UILabel m_Title;
    GameObject m_GridObject;
    UIGrid m_GridComponent;
    UILabel m_CountDown;
    GameObject m_GetBtn;
    GameObject m_ChargeBtn;
    UILabel m_ChargeBtnLabel;
    UILabel m_PriceLabel;
    UILabel m_DeductionLabel;

    int m_CountSecond;
    BenefitItems m_CurData;
    int m_TotalIntegrial;

    static System.Action fsn;
    string m_ItemName = "Part_Item_{0}";

    string m_CountDes = CodeChineseHelper.instance.GetCfg("712").Text;

    /// <summary>
    /// Runs on every ShowItem. The handlers are assigned with =, so rebinding replaces the click
    /// handlers rather than adding to them.
    /// </summary>
    void BindElement()
    {
        GameObject root = base.gameObject;
        m_Title = root.FindThenScript<UILabel>("GiftName");
        m_GridObject = root.FindCom("Scroll View/Grid");
        m_GridComponent = m_GridObject.GetComponent<UIGrid>();
        m_CountDown = root.FindThenScript<UILabel>("EndTime");
        m_GetBtn = root.FindCom("BtnReceive");
        m_ChargeBtn = root.FindCom("BtnRecharge");
        m_ChargeBtnLabel = m_ChargeBtn.FindThenScript<UILabel>("Label");
        m_PriceLabel = root.FindThenScript<UILabel>("Price/Num");
        m_DeductionLabel = root.FindThenScript<UILabel>("Deductible/Num");
        UIEventListener.Get(m_GetBtn).onClick = delegate(GameObject a)
        {
            ClickGetBtnEvent();
        };

        UIEventListener.Get(m_ChargeBtn).onClick = delegate(GameObject a)
        {
            ClickChargeBtnEvent();
        };
    }

    void ClickChargeBtnEvent()
    {
        NetMsg_PrecisionMarket.Send(RequestType.CHARGE_ITEM, m_CurData.ItemGroupId, delegate()
        {
            VipLogic.Instance.ShowView(eTabVip.Recharge);
        });
    }

    void ClickGetBtnEvent()
    {
        // The reply string uses the id*count format parsed by
        // PrecisionMarketMainLogic.GetRewardItems.
        NetMsg_PrecisionMarket.SendGet(RequestType.GET_ITEM, m_CurData.ItemGroupId, delegate(string str)
        {
            ShowGetedReward(str);
            // Records the group id and then refreshes, so the main window redraws after the claim.
            PrecisionMarketMainLogic.Instance.SaveGetedReward(m_CurData.ItemGroupId);
            PrecisionMarketMainLogic.Instance.UpdateView();
        });
    }

    void ShowGetedReward(string str)
    {
        List<TagItemInfo> listInfos = GetRewardItems(str);
        if (listInfos == null || listInfos.Count == 0)
        {
            GameDebug.LogError("获取奖励数据为空。。。");
            return;
        }

        ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.Common, listInfos, true, string.Empty, null, true, null, false, false, null, true);
    }

    public void ShowItem(BenefitItems data)
    {
        BindElement();

        // FinishTime is scaled by 1000 here to compare with GetServerTime, and again in
        // ShowCountDown for formatting, so both sides use the same unit.
        if (TimeUtil.GetServerTime() / 1000 > data.FinishTime)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);

        m_CurData = data;
        // The score is read once here, and ShowPrice and ShowBtnState use this copy.
        m_TotalIntegrial = PrecisionMarketRefreshData.Instance.CurScore;

        ShowView();
    }

    void ShowView()
    {
        ShowItemList();
        ShowTitle();
        ShowPrice();
        ShowCountDown();
        ShowBtnState();
    }

    void ShowItemList()
    {
        List<TagItemInfo> listInfos = GetRewardItems();

        int count = listInfos.Count;
        for (int i = 0; i < count; i++)
        {
            string name = string.Format(m_ItemName, i);
            // Icons are reused by the name Part_Item_{i}. New ones come from
            // PartItemIcon.GetItemIcon at 0.8 scale, and existing ones are reactivated.
            GameObject itemObject = m_GridObject.FindCom(name);
            int itemId = listInfos[i].itemID;
            if (itemObject == null)
            {
                var item = PartItemIcon.GetItemIcon(m_GridObject.transform, true, true);
                itemObject = item.gameObject;
                itemObject.name = name;
                item.transform.localScale = Vector3.one * 0.8f;
            }
            else
            {
                itemObject.SetActive(true);
            }

            var itemIcon = itemObject.GetComponent<PartItemIcon>();
            BaseItemCfg itemCfg = ItemCfgHelper.instance.GetConfig(listInfos[i].itemID);

            // An id with no item config gets a press handler that shows a tip naming the id;
            // otherwise the standard press tip is enabled.
            if (itemCfg == null)
            {
                itemIcon.ItemOnPress = (o, pressed) =>
                {
                   if(pressed)
                   {
                       UIMsgTips.Show("没有ID为"+ itemId +"的配置");
                   }
                    
                };
            }
            else
            {
                itemIcon.bPressShowTip = true;
            }
            itemIcon.SetData(listInfos[i].itemID, listInfos[i].itemNum);
        }

        int maxCount = m_GridObject.transform.childCount;

        // Hides icons beyond the current reward count, found by the same indexed name.
        for (int i = count; i < maxCount; i++)
        {
            string name = string.Format(m_ItemName, i);
            GameObject itemObject = m_GridObject.FindCom(name);
            if (null != itemObject)
            {
                itemObject.SetActive(false);
            }
        }

        m_GridComponent.repositionNow = true;
    }

    List<TagItemInfo> GetRewardItems(string str)
    {
        List<TagItemInfo> listInfos = PrecisionMarketMainLogic.GetRewardItems(str);
        return listInfos;
    }

    List<TagItemInfo> GetRewardItems()
    {
        List<TagItemInfo> listInfos = PrecisionMarketMainLogic.GetRewardItems(m_CurData.ItemIds);
        return listInfos;
    }

    void ShowTitle()
    {
        m_Title.text = m_CurData.Title;
    }

    void ShowPrice()
    {
        m_PriceLabel.text = m_CurData.Recharge + CodeChineseHelper.instance.GetCfg("714").Text;
        // The deduction is the smaller of score and price: a score of 30 with a price of 50 shows
        // 30.
        int hasIntegrial = m_TotalIntegrial <= m_CurData.Recharge ? m_TotalIntegrial : m_CurData.Recharge;
        m_DeductionLabel.text = hasIntegrial + CodeChineseHelper.instance.GetCfg("714").Text;
    }

    void ShowCountDown()
    {
        m_CountDown.text = GetCurTime((long)m_CurData.FinishTime * 1000);
    }

    string GetCurTime(long timeStamp)
    {
        DateTime date = TimeUtil.GetDateByStamp(timeStamp);
        // No zero padding is added here, unlike the main window's GetCurTime, so 9:05 yields 9 and
        // 5.
        string curTime = string.Format(m_CountDes, date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);
        return curTime;
    }

    void ShowBtnState()
    {
        // Enough score shows the get button. Otherwise the recharge button shows the shortfall,
        // e.g. a price of 50 and a score of 30 gives 20, placed between texts 715 and 714.
        if (m_TotalIntegrial >= m_CurData.Recharge)
        {
            m_GetBtn.SetActive(true);
            m_ChargeBtn.SetActive(false);
        }
        else
        {
            m_GetBtn.SetActive(false);
            m_ChargeBtn.SetActive(true);
            m_ChargeBtnLabel.text = CodeChineseHelper.instance.GetCfg("715").Text + (m_CurData.Recharge - m_TotalIntegrial) + CodeChineseHelper.instance.GetCfg("714").Text;
        }
    }
}
