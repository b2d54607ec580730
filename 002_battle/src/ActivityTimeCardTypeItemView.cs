/*
 * Drives the time card panel on the activity screen. The panel has two tiers, Normal and Extr,
 * each with daily gold, a buy button and a rules button, plus a title bar with a rules button, a
 * gift button and a description. InitView instantiates the content and title prefabs under the
 * given nodes once and binds their widgets. UpdateView then stores the activity item and refreshes
 * texts and button states from it. Click handlers read the stored item when clicked, so they act
 * on the data from the latest UpdateView.
 */
using UnityEngine;
using GameFramework;

public class ActivityTimeCardTypeItemView:IActivityItemView
{
    private GameObject titileGO;
    private GameObject contentGO;
    /// <summary>
    /// Set once both prefabs are instantiated and bound, so repeated InitView calls reuse the same
    /// objects instead of adding more copies.
    /// </summary>
    private bool loadPrefad;

    private ActivityTimeCardTypeItem item;
    private UILabel  dayReceNumNormal;
    private UILabel cardStatusNormal;
    private UIButton buyBtnNormal;
    private UILabel buyBtnLabelNormal;
    private GameObject buyMarkNormal;
    private GameObject buyDesNormal;

    private UILabel dayReceNumExtr;
    private UIButton buyBtnExtr;
    private UILabel buyBtnLabelExtr;
    private GameObject buyMarkExtr;
    private GameObject buyDesExtr;
    //规则按钮
    private UIButton btnRule;
    private UIButton normalBtnRule;
    private UIButton extrBtnRule;
    //赠送好友按钮
    private GameObject m_SendCardBtn;
    private UILabel descLabel;
    public void InitView(GameObject toggleTitleNode, GameObject contentNode)
    {
        InitGameObjects(toggleTitleNode, contentNode);
        contentGO.SetActive(true);
        titileGO.SetActive(true);
    }

    public void ShowAllSubItem()
    {
        // Unlike HideAllSubItem, this does not check for null, so InitView must have run first.
        titileGO.gameObject.SetActive(true);
        contentGO.gameObject.SetActive(true);
    }

    public void HideAllSubItem()
    {
        if (null != contentGO)
        {
            contentGO.SetActive(false);
        }
        if (null != titileGO)
        {
            titileGO.SetActive(false);
        }
    }

    public void UpdateView(IActivityItem timeCardItem)
    {
        // The cast yields null for any other item type, and the refresh methods then dereference
        // it, so only time card items may be passed in.
        item = timeCardItem as ActivityTimeCardTypeItem;
        UpdateDesc();
        UpdateBtnStatus();
    }

    public void UpdateWhenDataChange(IActivityItem item)
    {
        UpdateView(item);
    }

    void UpdateDesc()
    {
        ActivityTimeCardTypeSubItemCfg cardTimeSubItemNorCfg = item.GetNormalCfg();
        this.dayReceNumNormal.text = cardTimeSubItemNorCfg.Gold.ToString();
        // With no days left, the status shows config text 315. Otherwise config text 314 is used
        // as a format template filled with the count; for example, 12 days left fills in 12.
        this.cardStatusNormal.text = (TimeCardNormalDayLeft() <=0) ? 
            ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("315").Text : 
            (string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("314").Text, TimeCardNormalDayLeft()));

        // The Extr tier has no status label; only its daily gold is shown.
        ActivityTimeCardTypeSubItemCfg cardTimeSubItemExtrCfg = item.GetExtrCfg();
        this.dayReceNumExtr.text = cardTimeSubItemExtrCfg.Gold.ToString();

        descLabel.text = item.Cfg.SubTitle;
    }
    /// <summary>
    /// These helpers read from both the data item and the config. A tier with no synced item (before
    /// the card's first sync, or after the server removed it) has zero days left: not bought.
    /// </summary>
    int TimeCardNormalDayLeft()
    {
        ActivityTimeCardTypeSubItem sub = item.GetNormalItem();
        return null == sub ? 0 : sub.DayLeft;
    }
    int TimeCardExtrDayLeft()
    {
        ActivityTimeCardTypeSubItem sub = item.GetExtrItem();
        return null == sub ? 0 : sub.DayLeft;
    }
    /// <summary>
    /// Day limits come from the tier's sub config, not from synced data.
    /// </summary>
    int TimeCardNormalDayLimit()
    {
        return item.GetNormalCfg().DaysLimit;
    }
    int TimeCardExtrDayLimit()
    {
        return item.GetExtrCfg().DaysLimit;
    }

    void UpdateBtnStatus()
    {
        string buyDesc = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("316").Text;
        string activeDesc = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("317").Text;
        // The Normal tier stays purchasable while active. Only its label switches between the buy
        // text and the active text, and its active mark stays hidden.
        MonthCardBtnStatus statusNormal = ((TimeCardNormalDayLeft()) > 0 ? MonthCardBtnStatus.Buyed : MonthCardBtnStatus.NotBuy);
        buyMarkNormal.SetActive(false);
        switch (statusNormal)
        {
            case MonthCardBtnStatus.NotBuy:
                buyBtnLabelNormal.text = buyDesc;
                break;
            case MonthCardBtnStatus.Buyed:
                buyBtnLabelNormal.text = activeDesc;
                break;
        }
        // The handlers are set again on every refresh and read the stored item at click time.
        GameFramework.UIUtility.SetButtonEventDelegate(buyBtnNormal, delegate()
        {
            OnBuyBtnClick(item.GetNormalCfg().ChargeType,MonthCardType.Normal);
        }, true);

        GameFramework.UIUtility.SetButtonEventDelegate(buyBtnExtr, delegate()
        {
            OnBuyBtnClick(item.GetExtrCfg().ChargeType, MonthCardType.Extr);
        }, true);
        // The Extr tier behaves differently. While it has days left, its buy button and
        // description are hidden and its active mark is shown, so it cannot be bought again from
        // this panel.
        if (TimeCardExtrDayLeft() > 0)
        {
            buyDesExtr.SetActive(false);
            buyBtnExtr.gameObject.SetActive(false);
            buyMarkExtr.SetActive(true);
        }
        else
        {
            buyDesExtr.SetActive(true);
            buyBtnLabelExtr.text = buyDesc;
            buyBtnExtr.gameObject.SetActive(true);
            buyMarkExtr.SetActive(false);
        }
    }

    void InitGameObjects(GameObject toggleTitleNode, GameObject contentNode)
    {
        if (loadPrefad)
        {
            return;
        }
        // Each prefab is loaded and placed under its node. The returned objects are what
        // BindElements searches.
        GameObject prefabContent = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Activity/Part_MonthCard.prefab", typeof(GameObject), false) as GameObject;
        this.contentGO = ActivityUtil.AddPrefabToTarget(contentNode, prefabContent);
        GameObject prefabTItle = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Activity/Part_MonthCardTitle.prefab", typeof(GameObject), false) as GameObject;
        this.titileGO = ActivityUtil.AddPrefabToTarget(toggleTitleNode, prefabTItle);
        // Binding needs both objects, and the flag is set only after binding completes.
        BindElements();
        loadPrefad = true;
    }

    void BindElements()
    {
        // bg_monthcard1 holds the Normal tier widgets and bg_monthcard2 holds the Extr ones; the
        // Extr side has no status label.
        this.dayReceNumNormal = contentGO.FindCom("offset/bg_monthcard1/DayReceive/number").GetComponent<UILabel>();
        this.cardStatusNormal = contentGO.FindCom("offset/bg_monthcard1/ResidualTime1").GetComponent<UILabel>();
        this.buyBtnNormal = contentGO.FindCom("offset/bg_monthcard1/btn_buy1").GetComponent<UIButton>();
        this.buyBtnLabelNormal = contentGO.FindCom("offset/bg_monthcard1/btn_buy1/Label").GetComponent<UILabel>();
        this.buyMarkNormal = contentGO.FindCom("offset/bg_monthcard1/active");
        this.buyDesNormal = contentGO.FindCom("offset/bg_monthcard1/ContinuedTime");

        this.dayReceNumExtr = contentGO.FindCom("offset/bg_monthcard2/DayReceive/number").GetComponent<UILabel>();
        this.buyBtnExtr = contentGO.FindCom("offset/bg_monthcard2/btn_buy2").GetComponent<UIButton>();
        this.buyBtnLabelExtr = contentGO.FindCom("offset/bg_monthcard2/btn_buy2/Label").GetComponent<UILabel>();
        this.buyMarkExtr = contentGO.FindCom("offset/bg_monthcard2/active");
        this.buyDesExtr = contentGO.FindCom("offset/bg_monthcard2/ContinuedTime");

        btnRule =titileGO.FindCom("BtnRule").GetComponent<UIButton>();

        this.normalBtnRule = contentGO.FindCom("offset/bg_monthcard1/bg1/btn_details1").GetComponent<UIButton>();
        this.extrBtnRule = contentGO.FindCom("offset/bg_monthcard2/bg1/btn_details2").GetComponent<UIButton>();

        // The title bar button opens the rules at the top (None). Each tier button scrolls the
        // rules to that tier's section.
        GameFramework.UIUtility.SetButtonEventDelegate(btnRule, delegate()
        {
            OnRuleBtnClick(MonthCardType.None);
        }, true);
        GameFramework.UIUtility.SetButtonEventDelegate(normalBtnRule, delegate()
        {
            OnRuleBtnClick(MonthCardType.Normal);
        }, true) ;
        GameFramework.UIUtility.SetButtonEventDelegate(extrBtnRule, delegate()
        {
            OnRuleBtnClick(MonthCardType.Extr);
        }, true) ;


        m_SendCardBtn = titileGO.FindCom("BtnGive");
        // Assigning onClick replaces any earlier handler on the gift button.
        UIEventListener.Get(m_SendCardBtn).onClick = (GameObject a) =>
        {
            ClickSendBtnEvent();
        };

        descLabel = titileGO.FindCom("DescLabel").GetComponent<UILabel>();
    }

    private void ClickSendBtnEvent()
    {
        // Passes the current item so the friend rows can later read its tier charge types.
        SendCardFriendLogic.Show(item);
    }

    void OnBuyBtnClick(int chargeType,MonthCardType cardType)
    {
        bool isDayFull = false;
        string tips = string.Empty;
        switch (cardType)
        {
            case MonthCardType.Normal:
                tips = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("318").Text;
                if (TimeCardNormalDayLeft() >= TimeCardNormalDayLimit())
                {
                    isDayFull = true;
                }
                break;
            case MonthCardType.Extr:
                tips = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("319").Text;
                if (TimeCardExtrDayLeft() >= TimeCardExtrDayLimit())
                {
                    isDayFull = true;
                }
                break;
        }
        // Sends the purchase with a null recipient. The friend rows call the same request with the
        // friend's user id.
        ActivityMainLogic.Instance.BuyMonthCardReq(chargeType, null);
    }

    void OnRuleBtnClick(MonthCardType cardType = MonthCardType.None)
    {
        // Show returns the view found by ID, and the scroll is applied to it straight away.
        ActivityTimeCardRuleView view = ActivityTimeCardRuleView.Show();
        view.ScrollRuleView(cardType);
    }
}
