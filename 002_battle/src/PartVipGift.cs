/*
 * Drives a VIP gift panel. It binds the gift table, the price labels, the description and the buy
 * button under a parent object, then fills them for one VIP level whenever UpdateView is called.
 * The level passed to UpdateView is stored in curViewVip, and the button's click handler reads it
 * at click time. On a click, the status from VipLogic decides the path: a tip if the level is not
 * reached, or a yes/no box. That box either claims the gift through VipLogic.GainVipGift, which
 * calls UpdateView back, or, when gold is short, offers to switch VipView to its recharge tab.
 * Gift icons come from the shared pool and go back to it on each refresh and on destroy.
 */
using System;
using GameFramework;
using UnityEngine;

public class PartVipGift
{
    private UITable table;

    private UIButton btnBuy;
    private UILabel oriPrice;
    private UILabel curPrice;
    /// <summary>
    /// Stays 0 until UpdateView is first called, so an early click checks level 0.
    /// </summary>
    private int curViewVip;
    private GameObject btnSprite;
    private UILabel btnLabel;
    private UILabel descLabel;

    public PartVipGift(GameObject parent)
    {
        OnBindElement(parent);
    }

    private void OnBindElement(GameObject parent)
    {
        table = parent.FindCom("Table").GetComponent<UITable>();

        btnBuy = parent.FindCom("Btn_buy").GetComponent<UIButton>();

        oriPrice = parent.FindCom("bg/Original_price/Label").GetComponent<UILabel>();
        curPrice = parent.FindCom("bg/Current_price/Label").GetComponent<UILabel>();

        btnSprite = btnBuy.gameObject.FindCom("Sprite");
        btnLabel = btnBuy.gameObject.FindCom("Label").GetComponent<UILabel>();

        descLabel = parent.gameObject.FindCom("bg/Details").GetComponent<UILabel>();

        // The handler is registered once, at binding time, and it captures no level: each click
        // uses whatever curViewVip holds then.
        OnButBtnClick();
    }
    private void OnButBtnClick()
    {
        btnBuy.SetButtonEventDelegate(() =>
        {
            VipGiftCfg vipGiftCfg = VipGiftCfgHelper.instance.GetCfg(curViewVip.ToString());
            // The status is re-read on every click, so a claim made since the last refresh is
            // respected; Gained falls to the default case and does nothing.
            VipGiftStatus status = VipLogic.GetVipGiftStatus(curViewVip);
            switch (status)
            {
                case VipGiftStatus.CanNotGain:
                    BtnClickWhenNotReachVIP(vipGiftCfg);
                    break;
                case VipGiftStatus.CanGain:
                    BtnClickWhenReachVIP(vipGiftCfg);
                    break;
                default:
                    break;
            }
        }, true);
    }

    private void BtnClickWhenNotReachVIP(VipGiftCfg vipGiftCfg)
    {
        UIMsgTips.Show(string.Format(CodeChineseHelper.instance.GetCfg("1045").Text, vipGiftCfg.VipLv));
    }

    private void BtnClickWhenReachVIP(VipGiftCfg vipGiftCfg)
    {
        string msg = string.Format(CodeChineseHelper.instance.GetCfg("1046").Text, vipGiftCfg.CurCost);
        // The box is shown before the gold check; only the right button's handler depends on
        // whether gold covers CurCost.
        UIMsgBox msgBox = UIMsgBox.Show(msg, null, eMsgBoxType.MB_YESNO, null);
        tagPlayerData role = NSGameData.GameData.MainRole;
        // For example, with 500 gold and a cost of 500 the right button claims the gift; with 499
        // gold it opens the not-enough-gold box instead.
        bool bGoldEnough = role.Gold >= vipGiftCfg.CurCost;
        if (bGoldEnough)
        {
            msgBox.SetRightBtnClickedDelegate((GameObject a) =>
                                              {
                // UpdateView is the success callback, so after a claim the panel redraws the same
                // level and the button switches to its gained state.
                VipLogic.GainVipGift(curViewVip, UpdateView);
                
            });
        }
        else
        {
            msgBox.SetRightBtnClickedDelegate((GameObject a) =>
                                              {
                GoldNotEnoughPopUpView();
                
            });
        }
    }

    private void GoldNotEnoughPopUpView()
    {
        string msg = CodeChineseHelper.instance.GetCfg("1047").Text;
        UIMsgBox msgBox = UIMsgBox.Show(msg, null, eMsgBoxType.MB_YESNO, null);
        msgBox.SetRightBtnClickedDelegate((GameObject a) =>
        {
            // This is a static call, so it acts on the last VipView that was shown.
            VipView.SwitchTab(eTabVip.Recharge);
        }
        );
    }

    public void UpdateView(int curViewVip)
    {
        this.curViewVip = curViewVip;
        VipGiftCfg vipGiftCfg = VipGiftCfgHelper.instance.GetCfg(curViewVip.ToString());
        // An unknown level leaves the old content on screen, even though curViewVip has already
        // changed.
        if (vipGiftCfg == null)
            return;

        UpdateGiftList(vipGiftCfg);

        UpdatePrice(vipGiftCfg);

        UpdateBtnStatus();

        UpdateDesc(vipGiftCfg);
    }

    private void UpdateDesc(VipGiftCfg vipGiftCfg)
    {
        descLabel.text = string.Format("{0}", vipGiftCfg.VipLv);
    }

    private void UpdateBtnStatus()
    {
        VipGiftStatus status = VipLogic.GetVipGiftStatus(curViewVip);
        // Resetting first restores the label, colour and collider, so each status only applies its
        // differences; CanGain keeps the reset look.
        ResetBtnStatus();
        switch (status)
        {
            case VipGiftStatus.CanGain:
                {

                    break;
                }
            case VipGiftStatus.CanNotGain:
                {
                    btnSprite.GraySprite(true);

                    break;
                }
            case VipGiftStatus.Gained:
                {
                    btnSprite.GraySprite(true);
                    // Turning off the collider blocks further clicks once the gift has been taken.
                    btnBuy.GetComponent<BoxCollider>().enabled = false;
                    btnLabel.text = CodeChineseHelper.instance.GetCfg("280").Text;
                    break;
                }
            default:
                break;
        }
    }

    private void ResetBtnStatus()
    {
        btnLabel.text = CodeChineseHelper.instance.GetCfg("316").Text;
        btnSprite.GraySprite(false);
        btnBuy.GetComponent<BoxCollider>().enabled = true;
    }

    private void UpdateGiftList(VipGiftCfg vipGiftCfg)
    {
        // Old icons go back to the pool before new ones are added, so the table never mixes icons
        // from two levels.
        PartItemToPool();

        ComGiftCfg comGiftCfg = ComGiftCfgHelper.instance.GetCfg(vipGiftCfg.Gift);
        foreach (GiftCount temp in comGiftCfg.GiftList)
        {
            int pos = comGiftCfg.GiftList.IndexOf(temp);
            PartItemIcon itemIcon = PartItemIcon.GetItemIcon(table.transform, true, true);
            itemIcon.bPressShowTip = true;
            itemIcon.SetScale(0.8f);
            // GiftId is stored as a string and is parsed to the numeric item id here.
            itemIcon.SetData(int.Parse(temp.GiftId), temp.Count, false);
        }
        // Asks the table to lay out its new children.
        table.repositionNow = true;
    }

    private void PartItemToPool()
    {
        GameUtil.DeleteAllChildrenToCommonPool(table.transform);
    }

    private void UpdatePrice(VipGiftCfg vipGiftCfg)
    {
        oriPrice.text = vipGiftCfg.OriCost.ToString();
        curPrice.text = vipGiftCfg.CurCost.ToString();
    }

    public void ViewWillDestroy()
    {
        // Returns the pooled icons when the owning view is torn down.
        PartItemToPool();
    }
}
