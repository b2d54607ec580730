/*
 * Popup view where the player buys world boss buffs with coin or gold. When elements are bound,
 * the widgets are looked up by fixed child paths and the static buff and cost labels are filled
 * from the buff configs. WBInspireLogic gives ShowView an init callback, which attaches the button
 * handlers and calls UpdataView. UpdataView shows the current buff value and the number of
 * purchases left.
 */
using GameFramework;
using UnityEngine;
using System;
using System.Collections.Generic;

public class WBInspireView : UIBaseView
{
    const String BtnClosePath = "offset/CloseBtn";
    const String BuffLabelPath = "offset/BuffLabel";
    const String InspireLabelPath = "offset/InspireLabel";

    const String CoinBuffLabelPath = "offset/Coin/number";
    const String CostCoinLabelPath = "offset/Coin/Spend/number";
    const String BtnBuyCoinBuffPath = "offset/Coin/Buy";
    const String CoinBgIconPath = "offset/Coin/icon";

    const String GoldBuffLabelPath = "offset/Gold/number";
    const String CostGoldLabelPath = "offset/Gold/Spend/number";
    const String BtnBuyGoldBuffPath = "offset/Gold/Buy";
    const String GoldBgIconPath = "offset/Gold/icon";

    UIButton m_BtnClose;
    UILabel m_BuffLabel;
    UILabel m_InspireLabel;

    UILabel m_CoinBuffLabel;
    UILabel m_CostCoinLabel;
    UIButton m_BuyCoinBuff;
    UISprite m_CoinBgIcon;

    UILabel m_GoldBuffLabel;
    UILabel m_CostGoldLabel;
    UIButton m_BuyGoldBuff;
    UISprite m_GoldBgIcon;

    private static Action<WBInspireView> InitFun = null;
    /// <summary>
    /// The callback runs right after UIManager returns the view, so the view's elements must
    /// already be bound by then.
    /// </summary>
    public static void ShowView(Action<WBInspireView> InitFunP)
    {
        InitFun = InitFunP;
        WBInspireView thisView = UIManager.Instance.ShowView<WBInspireView>(ViewID.WB_InspireView, null, null);
        InitFunP(thisView);
    }

    /// <summary>
    /// The default labels are filled only after every widget reference is set, because
    /// InitDefaultUIElement writes to them.
    /// </summary>
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        m_BtnClose = gameObject.FindThenScript<UIButton>(BtnClosePath);
        m_BuffLabel = gameObject.FindThenScript<UILabel>(BuffLabelPath);
        m_InspireLabel = gameObject.FindThenScript<UILabel>(InspireLabelPath);

        m_CoinBuffLabel = gameObject.FindThenScript<UILabel>(CoinBuffLabelPath);
        m_CostCoinLabel = gameObject.FindThenScript<UILabel>(CostCoinLabelPath);
        m_BuyCoinBuff = gameObject.FindThenScript<UIButton>(BtnBuyCoinBuffPath);
        m_CoinBgIcon = gameObject.FindThenScript<UISprite>(CoinBgIconPath);


        m_GoldBuffLabel = gameObject.FindThenScript<UILabel>(GoldBuffLabelPath);
        m_CostGoldLabel = gameObject.FindThenScript<UILabel>(CostGoldLabelPath);
        m_BuyGoldBuff = gameObject.FindThenScript<UIButton>(BtnBuyGoldBuffPath);
        m_GoldBgIcon = gameObject.FindThenScript<UISprite>(GoldBgIconPath);

        InitDefaultUIElement();
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    public void SetCloseBtnEvt(Action CallBack)
    {
        m_BtnClose.SetClickEvent(CallBack);
    }
    /// <summary>
    /// Only Coin and Gold have buttons; any other type is ignored.
    /// </summary>
    public void SetBuyBuffBtnEvt(Action CallBack, eSpecialItemId type)
    {
        switch (type)
        {
            case eSpecialItemId.Coin:
                m_BuyCoinBuff.SetClickEvent(CallBack);
                break;
            case eSpecialItemId.Gold:
                m_BuyGoldBuff.SetClickEvent(CallBack);
                break;
        }
    }

    /// <summary>
    /// Each config fills the row for its currency, so if two configs share a currency, the later
    /// one wins. BuffValue is divided by 100 for display: 500 shows "+5%".
    /// </summary>
    private void InitDefaultUIElement()
    {
        List<WBBuyBuffCfg> buffCfgList = ICfgHelper<WBBuyBuffCfgHelper, WBBuyBuffCfg>.instance.GetAllCfg();
        for (int i = 0; i < buffCfgList.Count; i++)
        {
            WBBuyBuffCfg cfg = buffCfgList[i];
            if (cfg.CostType == eSpecialItemId.Coin)
            {
                m_CoinBuffLabel.text = "+" + cfg.BuffValue / 100 + "%";
                m_CostCoinLabel.text = cfg.CostCount.ToString();
                m_CoinBgIcon.spriteName = cfg.BgIcon;
            }
            else if (cfg.CostType == eSpecialItemId.Gold)
            {
                m_GoldBuffLabel.text = "+" + cfg.BuffValue /100  +"%";
                m_CostGoldLabel.text = cfg.CostCount.ToString();
                m_GoldBgIcon.spriteName = cfg.BgIcon;
            }
        }
    }

    /// <summary>
    /// Remaining buys equal BuyBuffLimit minus the user's buy count. With a limit of 10 and 3
    /// bought, the second format gets 7 and 10. Once none remain, the first format is used with 0,
    /// so a negative count is never shown.
    /// </summary>
    public void UpdataView()
    {
        var userData = WBUserDataHolder.Instance.Get();
        var settingCfg = ICfgHelper<WBSettingCfgHelper, WBSettingCfg>.instance.GetCfg("1");
        m_BuffLabel.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1065").Text, userData.GetBuffValue());
        string str1 = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1066").Text, 0, settingCfg.BuyBuffLimit);
        string str2 =string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1067").Text, settingCfg.BuyBuffLimit - userData.GetBuyCount(), settingCfg.BuyBuffLimit);
        m_InspireLabel.text = (settingCfg.BuyBuffLimit - userData.GetBuyCount()) <= 0 ? str1 : str2;
    }
}
