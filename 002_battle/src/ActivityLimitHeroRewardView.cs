/*
 * Displays the contents of one activity chest along with its claim button. The owning logic must
 * set the data getter and the box config getter before UpdateView is called. UpdateView rebuilds
 * the reward icons from the gift config keyed by the box's Rewards value, then sets the claim
 * button from the chest status. Icons go back to the common pool on every rebuild and also when
 * the popup hides.
 */
using System;
using GameFramework;
using UnityEngine;

public class ActivityLimitHeroRewardView : UIBaseView
{
    private UITable table;
    private UILabel labelTips;
    private UILabel labelTitle;
    private UIButton btnClose;
    private UIButton btnGain;
    private UILabel labelGain;
    private GameObject gainedGO;
    
    private Func<ActivityLimitHeroViewData> GetViewData;
    private Func<ActivityLimitHeroBoxCfg> GetBoxCfg;

    public static void ShowView(UIActiveEvent activeEvent)
    {
        UIManager.Instance.ShowView<ActivityLimitHeroRewardView>(ViewID.UI_LimitHeroChest, activeEvent);
        var view = uiManager.GetView(ViewID.UI_LimitHeroChest) as ActivityLimitHeroRewardView;
        if(view)
            activeEvent(view);
    }

    public void UpdateView()
    {
        // Both getters are read fresh on every update, so calling UpdateView after a claim shows
        // the new status.
        var viewData = GetViewData.Invoke();
        var boxCfg = GetBoxCfg.Invoke();
        SetRewards(boxCfg);
        SetBtnGainStatus(viewData, boxCfg);
    }

    /// <summary>
    /// Finish shows a tip, CanTake sends the claim, and ConditionNotMatch closes the popup. Any other
    /// status leaves callBack null.
    /// </summary>
    private void SetBtnGainStatus(ActivityLimitHeroViewData viewData ,ActivityLimitHeroBoxCfg boxCfg)
    {
        var status = viewData.SynItem.GetChestStatus(boxCfg);
        EventDelegate.Callback callBack = null;
        if (status == ActivityStatus.Finish)
        {
            labelGain.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("256").Text;
            callBack = () =>
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("283").Text);
            };
        }else if (status == ActivityStatus.CanTake)
        {
            labelGain.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("256").Text;
            callBack = () =>
            {
                ActivityLimitHeroRewardLogic.Instance.RequestOpenChest(boxCfg);
            };
        }else if(status == ActivityStatus.ConditionNotMatch)
        {
            labelGain.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("290").Text;
            callBack = () =>
            {
                viewManager.CloseView(ID);
            };
        }

        // Finish grays the button and shows the received mark, while the other statuses leave the
        // button active and hide the mark.
        UIUtility.SetButtonEventDelegate(btnGain, callBack, false);
        GameUtil.GrayBtn(btnGain, status == ActivityStatus.Finish);
        gainedGO.SetActive(status == ActivityStatus.Finish);
    }

    private void SetRewards(ActivityLimitHeroBoxCfg boxCfg)
    {
        // Icons from the previous box are cleared before new ones are added, so reopening the
        // popup for another box does not stack icons.
        GameUtil.DeleteAllChildrenToCommonPool(table.transform);
        var giftCfg = ICfgHelper<ComGiftCfgHelper, ComGiftCfg>.instance.GetCfg(boxCfg.Rewards.ToString());
        for (int i = 0; i < giftCfg.GiftList.Count; i++)
        {
            var gift = giftCfg.GiftList[i];
            var icon = PartItemIcon.GetItemIcon(table.transform, true);
            // GiftId is a string in the gift config. It is parsed to an int for the icon and
            // passed unparsed to the tips view.
            icon.SetData(int.Parse(gift.GiftId), gift.Count);
            icon.bPressShowTip = true;
            CommonTipsLogic.ShowCommonTipsView(icon.gameObject,gift.GiftId,true);
        }
        // The table is laid out again only after every icon has been added.
        table.Reposition();
        labelTips.text = giftCfg.Itemspit;
        labelTitle.text = giftCfg.Name;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        table = gameObject.FindCom("offset/Table").GetComponent<UITable>();
        labelTips = gameObject.FindCom("offset/Tips").GetComponent<UILabel>();
        labelTitle = gameObject.FindCom("offset/Background/Title/Label").GetComponent<UILabel>();
        btnClose = gameObject.FindCom("offset/BtnClose").GetComponent<UIButton>();
        btnGain = gameObject.FindCom("offset/BtnReceive").GetComponent<UIButton>();
        labelGain = gameObject.FindCom("offset/BtnReceive/Label").GetComponent<UILabel>();
        gainedGO = gameObject.FindCom("offset/HasReceive");
    }

    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
        GameUtil.DeleteAllChildrenToCommonPool(table.transform);
    }

    public void SetGetViewDataFunc(Func<ActivityLimitHeroViewData> aFunc)
    {
        GetViewData = aFunc;
    }

    public void SetGetBoxCfgFunc(Func<ActivityLimitHeroBoxCfg> aFunc)
    {
        GetBoxCfg = aFunc;
    }

    public void SetBtnCloseEvt()
    {
        // The close button only closes this popup, found by its own ID.
        UIUtility.SetButtonEventDelegate(btnClose, () => { viewManager.CloseView(ID); }, true);
    }

}
