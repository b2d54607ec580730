/*
 * Drives one row of the fashion list UI. Awake caches the child widgets by path and wires each
 * button to an optional callback set from outside. UpdateByItem fills icon, quality frame,
 * coloured name and ownership or price text from a FashionItem. It then asks the caller for a
 * PartBtnState and passes it to UpdateBtnState and UpdateBtnLabel. UpdateBtnState shows only the
 * buttons that state needs, and GrayBg disables a renew or buy button whose config forbids the
 * action.
 */
using CONFIG_fashion;
using DataSyn;
using GameFramework;
using System;
using UnityEngine;

public class PartFashionItem : BaseCell
{
    private static string m_Prefab = "Assets/UIPrefab/MainCity/RoleInfo/Player/Fashion/Part_FashionItem.prefab";

    public static string Prefab
    {
        get { return m_Prefab; }
    }

    /// <summary>
    /// Callback properties are write-only. If one is never assigned or is set to null, its button
    /// does nothing.
    /// </summary>
    public Action TryCallback
    {
        set { tryCallback = value; }
    }

    public Action WearCallback
    {
        set { wearCallback = value; }
    }

    public Action BuyCallback
    {
        set { buyCallback = value; }
    }

    public Action RenewCallback
    {
        set { renewCallback = value; }
    }

    public Action TakeoffCallback
    {
        set { takeoffCallback = value; }
    }

    public Action OnClickCallback
    {
        set { onClickCallback = value; }
    }

    void Awake()
    {
        GameObject item = gameObject;
        offsetGO = item.FindCom("offset");
        nullTipLabel = item.FindCom("NullTipLabel");
        // GetWithDefault receives the text of code entry 790 as its default for the
        // Fashion_Empty_Tip key.
        var nullTipUILabel = nullTipLabel.GetComponent<UILabel>();
        if ( nullTipUILabel != null )
        {
            nullTipUILabel.text = CONFIG_chineseString.ChineseString.GetWithDefault( "Fashion_Empty_Tip", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg( "790" ).Text );
        }
        iconTex = offsetGO.FindThenScript<UITexture>("Wupin/Icon");
        iconBG = offsetGO.FindThenScript<UISprite>("Wupin/Sprite_gezi");
        nameLabel = offsetGO.FindThenScript<UILabel>("Name");
        stateLabel = offsetGO.FindThenScript<UILabel>("Alredy");
        renewBtn = offsetGO.FindThenScript<UIButton>("button_buyagain");
        buyBtn = offsetGO.FindThenScript<UIButton>("button_buy");
        wearBtn = offsetGO.FindThenScript<UIButton>("button_pulldown");
        tryBtn = offsetGO.FindThenScript<UIButton>("tryBtn");
        takeOffBtn = offsetGO.FindThenScript<UIButton>("takeOffBtn");
        diamondsGO = offsetGO.FindCom("Diamonds");
        currencyTex = diamondsGO.GetComponentInChildren<UITexture>();
        priceLabel = diamondsGO.FindThenScript<UILabel>("number");
        notsale = offsetGO.FindCom("NotSale");

        // GrayBg sets enabled to false on a forbidden renew button. This handler then shows tip
        // 776 and skips renewCallback, and the buy handler below does the same with tip 777.
        renewBtn.SetClickEvent(() =>
        {
            //1不可续费被禁了续费按钮
            if(!renewBtn.enabled)
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("776").Text);
                return;
            }
            if(renewCallback != null)
            {
                renewCallback();
            }
        });
        buyBtn.SetClickEvent(() =>
        {
            if (!buyBtn.enabled)
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("777").Text);
                return;
            }
            if (buyCallback != null)
            {
                buyCallback();
            }
        });
        GameFramework.UIUtility.SetButtonEventDelegate(wearBtn, () =>
        {
            if(wearCallback != null)
            {
                wearCallback();
            }
        }, true);
        GameFramework.UIUtility.SetButtonEventDelegate(tryBtn, () =>
        {
            if (tryCallback != null)
            {
                tryCallback();
            }
        }, true);
        GameFramework.UIUtility.SetButtonEventDelegate(takeOffBtn, () =>
        {
            if (takeoffCallback != null)
            {
                takeoffCallback();
            }
        }, true);
        item.SetOnClick((go) =>
        {
            if(onClickCallback != null)
            {
                onClickCallback();
            }
        });
    }

    /// <summary>
    /// The callback decides which buttons apply, and it is only called for a non-null item with a
    /// config.
    /// </summary>
    public void UpdateByItem(FashionItem item, Func<FashionItem, PartBtnState> callback)
    {
        // An item whose config lookup failed is shown like no item: the content is hidden and the
        // empty tip is shown.
        bool isNull = item == null || item.cfg == null;
        offsetGO.SetActive(!isNull);
        nullTipLabel.FastVisible(isNull);
        if (isNull)
        {
            notsale.FastVisible(false);
            return;
        }

        //商店不显示不开放按钮
        notsale.FastVisible(item.cfg != null && item.cfg.notAllowBuy);

        PartBtnState state = callback(item);
        
        string iconPath = item.cfg.GetMainRoleFashionIcon();
        GameUtil.LoadHeadIcon(iconTex, iconPath);

        //--判断 及 设置皮肤背景
        CONFIG_fashion.FashionCommonCfg fashionCfg = CONFIG_fashion.FashionCommonCfg.GetByKey(item.Id);
        if (fashionCfg != null)
        {
            iconBG.spriteName = SpriteUtil.GetGoodsQuality(fashionCfg.rank);
        }

        // The quality colour prefix and the NGUI [-] tag wrap the name, so only the name takes
        // that colour.
        nameLabel.text = string.Format("{0}{1}[-]", BaseQualityInfo.Instance(fashionCfg.rank).GetColor(), item.cfg.name);
        stateLabel.gameObject.SetActive(item.IsBrought);
        diamondsGO.gameObject.SetActive(!item.IsBrought);
        // There are three cases. A bought item shows expiry text, or text 791 when ExpiredTime is
        // negative, and hides the price. An unbought item that is not for sale shows text 793 and
        // hides the price. Otherwise the cheapest pay config supplies the price and currency icon.
        if (item.IsBrought)
        {
            if (item.ExpiredTime < 0)
            {
                stateLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("791").Text; 
            }
            else
            {
                stateLabel.text = TimeUtil.func(item.ExpiredTime) + CONFIG_chineseString.ChineseString.GetWithDefault("FASHION_EXPIRE_LABEL", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("792").Text);
            }
        }
        else if (item.cfg != null && item.cfg.notAllowBuy)
        {
            stateLabel.gameObject.FastVisible(true);
            diamondsGO.gameObject.FastVisible(false);
            stateLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("793").Text;
        }
        else
        {
            // If no pay config is found, the price label and currency icon keep whatever they last
            // showed.
            FashionService.PayCfg payCfg = FashionMgr.FashionData.GetMinBuyPayCfgByFashionID(item.Id);
            if (payCfg != null)
            {
                priceLabel.text = payCfg.payment.ToString();
                string path = SpriteUtil.GetSpecialItemImagePath(payCfg.coinType);
                GameUtil.LoadHeadIcon(currencyTex, path);
            }
        }

        UpdateBtnState(item,state);
        UpdateBtnLabel(item, state);
    }

    /// <summary>
    /// Button texts depend only on whether the item is a pet; FashionMgr supplies all three
    /// strings.
    /// </summary>
    void UpdateBtnLabel(FashionItem item, PartBtnState state)
    {
        bool isPet = item.FashType == FashionService.FashionType.Pet;
        string tryOnStr = FashionMgr.TryOnStr(isPet);
        string wearStr = FashionMgr.WearStr(isPet);
        string takeOffStr = FashionMgr.TakeOffStr(isPet);

        tryBtn.gameObject.FindThenScript<UILabel>("Label").text = tryOnStr;
        wearBtn.gameObject.FindThenScript<UILabel>("Label").text = wearStr;
        takeOffBtn.gameObject.FindThenScript<UILabel>("Label").text = takeOffStr;
    }

    /// <summary>
    /// Always activates the button. A notGray of false both disables it and grays its Background
    /// child.
    /// </summary>
    void GrayBg(FashionItem item,UIButton btn,bool notGray)
    {
        var target = btn.gameObject;
        target.SetActive(true);
        btn.enabled = notGray;
        var bg = target.FindCom("Background");
        GameUtil.GrayTexOrSprite(bg, !notGray);
    }

    /// <summary>
    /// All five buttons are hidden first, so only the buttons for the state remain; a state with no
    /// case leaves every button hidden. Local names differ from the fields: wearTab is the buy
    /// button and wearOnTab is the wear button.
    /// </summary>
    public void UpdateBtnState(FashionItem item,PartBtnState state)
    {
        var wearTab = buyBtn.gameObject;
        var tryTab = tryBtn.gameObject;
        var renewTab = renewBtn.gameObject;
        var wearOnTab = wearBtn.gameObject;
        var takeOffTab = takeOffBtn.gameObject;
        wearTab.SetActive(false);
        tryTab.SetActive(false);
        renewTab.SetActive(false);
        wearOnTab.SetActive(false);
        takeOffTab.SetActive(false);

        switch(state)
        {
            case PartBtnState.Try:
                tryTab.SetActive(true);
                break;
            // Shows only the buy button, grayed when notAllowBuy is set.
            case PartBtnState.Buy:
                GrayBg(item, buyBtn, (item.cfg != null && !item.cfg.notAllowBuy));
                break;
            // Rented items show wear or take-off plus a renew button, grayed when notAllowRenew is
            // set. Bought items get no renew button.
            case PartBtnState.Rent_WEAR:
                wearOnTab.SetActive(true);
                GrayBg(item, renewBtn, (item.cfg != null && !item.cfg.notAllowRenew));
                break;
            case PartBtnState.Rent_TAKEOFF:
                takeOffTab.SetActive(true);
                GrayBg(item, renewBtn, (item.cfg != null && !item.cfg.notAllowRenew));
                break;
            case PartBtnState.Brought_WEAR:
                wearOnTab.SetActive(true);
                break;
            case PartBtnState.Brought_TAKEOFF:
                takeOffTab.SetActive(true);
                break;
        }
    }
    
    UITexture iconTex;
    UISprite iconBG;
    UILabel nameLabel;
    UILabel stateLabel;
    UIButton renewBtn;
    UIButton buyBtn;
    UIButton wearBtn;
    UIButton tryBtn;
    UIButton takeOffBtn;
    GameObject diamondsGO;
    UITexture currencyTex;
    UILabel priceLabel;
    GameObject offsetGO;
    GameObject nullTipLabel;     // 背包分页中无项目时默认的提示

    GameObject notsale;

    Action tryCallback;
    Action wearCallback;
    Action buyCallback;
    Action renewCallback;
    Action takeoffCallback;
    Action onClickCallback;
}
