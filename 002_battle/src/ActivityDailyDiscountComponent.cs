/*
 * Fills one row of a daily-discount activity: the item icon and name, remaining purchases,
 * discount label, old and new price, an optional VIP marker and a buy button. The item icon is
 * created in OnEnable and returned to the common pool in OnDisable, so UpdateData must run while
 * the row is enabled. The buy click checks the main role's gold before handing the purchase to
 * ActivityMainLogic.
 */
using UnityEngine;
using GameFramework;
using System;

public class ActivityDailyDiscountComponent : MonoBehaviour
{
    GameObject item;
    UILabel itemName;
    UILabel itemBuyLimit;
    UILabel itemDiscountNum;
    GameObject itemIcon;
    UILabel originCost;
    UILabel curCost;
    UIButton btnBuy;
    PartItemIcon partItem;

    UISprite nobel;
    UILabel vipLabel;

    void Awake()
    {
        item = this.gameObject.FindCom("item");
        itemIcon = this.gameObject.FindCom("item/PartIcon");
        itemName = this.gameObject.FindCom("item/Name").GetComponent<UILabel>();
        itemBuyLimit = this.gameObject.FindCom("item/CanBuyTime").GetComponent<UILabel>();
        itemDiscountNum = this.gameObject.FindCom("item/Discount/Label").GetComponent<UILabel>();
        originCost = this.gameObject.FindCom("Speed/CostOriginDesc").GetComponent<UILabel>();
        curCost = this.gameObject.FindCom("Speed/CostCur").GetComponent<UILabel>();
        btnBuy = this.gameObject.FindCom("Btn_Buy").GetComponent<UIButton>();
        nobel = this.gameObject.FindCom("Noble").GetComponent<UISprite>();
        vipLabel = this.gameObject.FindCom("Noble/VipLabel").GetComponent<UILabel>();
    }

    void OnEnable()
    {
        // Creates a fresh icon on every enable, because OnDisable removed the previous one.
        partItem = PartItemIcon.GetItemIcon(itemIcon.transform, true, true);
        partItem.bPressShowTip = true;
    }
    void OnDisable()
    {
        GameUtil.DeleteAllChildrenToCommonPool(itemIcon.transform);
    }
    public void UpdateData(ActivityDailyDiscountTypeItem item,ActivityDailyDiscountTypeSubItem subItem)
    {
        // The goods id and count come from the sub-item config resolved against the parent item.
        partItem.SetData(subItem.Cfg.GetCfgGood(item).GoodsId, subItem.Cfg.GetCfgGood(item).GoodsCount, false);
        itemName.text = partItem.NameTxt;
        // Remaining purchases never go negative: a limit of 5 with 7 bought shows 0.
        int count = Mathf.Max(0, subItem.Cfg.CountLimit - subItem.Count);
        itemBuyLimit.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("259").Text, count);
        itemDiscountNum.text = subItem.Cfg.DiscountIcon;
        originCost.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("260").Text, subItem.Cfg.Price.ToString());
        curCost.text = subItem.Cfg.PriceAfterDiscount.ToString();
        int vip = subItem.Cfg.VipLimit;
        // The VIP marker appears only for a positive VipLimit, showing text "261" followed by the
        // level.
        if(vip > 0)
        {
            nobel.gameObject.SetActive(true);
            vipLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("261").Text + vip.ToString();
        }
        else
        {
            nobel.gameObject.SetActive(false);
        }
        // Greys the button once purchases reach the limit, the same point at which the remaining
        // count shows 0.
        GameUtil.GrayBtn(btnBuy, subItem.Count >= subItem.Cfg.CountLimit);
        SetButtonDelegate(item, subItem);
    }

    public void SetButtonDelegate(ActivityDailyDiscountTypeItem item, ActivityDailyDiscountTypeSubItem subItem)
    {
        EventDelegate.Callback onClick = 
        delegate
        {
            // With less gold than the discounted price, checkEnoughByType is called and no
            // purchase is sent.
            if (NSGameData.GameData.MainRole.Gold < subItem.Cfg.PriceAfterDiscount)
            {
                GameUtil.checkEnoughByType(eSpecialItemId.Gold, subItem.Cfg.PriceAfterDiscount);
                return;
            }
            ActivityMainLogic.Instance.ActivityDailyDiscountTypeBuyItem(item, subItem);
        };
        UIUtility.SetButtonEventDelegate(btnBuy, onClick, true);
    }
   
}
