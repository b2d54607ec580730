/*
 * Shows the first-charge popup: a background, three title sprites, reward icons from the
 * configured gift and one action button whose sprite follows the charge status. FirstChargeLogic
 * supplies the config and view data and attaches the button callbacks. On show, the view builds
 * the reward icons, refreshes the button and listens for the charge event to refresh again. On
 * hide, it returns the icons to the shared pool.
 */
using System;
using static CONFIG_RewardInfoCfg.RewardInfoCfg;
using GameFramework;
using UIEventSystem;
using UnityEngine;

public class FirstChargeView : UIBaseView
{
    private UIButton btnClose;
    private GameObject rewardContainer;
    private UIButton viewBtn;
    private Action chargeEvent;
    private UITexture textureBG;
    private UISprite spriteZt1;
    private UISprite spriteZt2;
    private UISprite spriteZt3;

    #region Static Methods

    public static FirstChargeView ShowView(Action<FirstChargeView> initViewFunc)
    {
        // initViewFunc can run twice: once right away if the view already exists, and again when
        // the view becomes active.
        UIActiveEvent onActive = activeView =>
        {
            if (activeView)
            {
                initViewFunc(activeView as FirstChargeView);
            }
        };

        UIManager.Instance.ShowView<FirstChargeView>(ViewID.FirstCharge, onActive);

        FirstChargeView view = uiManager.GetView(ViewID.FirstCharge) as FirstChargeView;
        if (view)
            initViewFunc(view);
        return view;

    }

#endregion

    public void UpdateView(FirstChargeViewData viewData)
    {
        UpdateViewBtnImage(viewData);
    }

    void UpdateViewBtnImage(FirstChargeViewData viewData)
    {
        FirstChargeCfg cfg = FirstChargeLogic.GetCfg();
        // RewardGained has no case, so the button keeps its last sprite.
        switch (viewData.ChargeStatus)
        {
            case FirstChargeStatus.NotCharge:
                viewBtn.normalSprite = cfg.Pic01;
                break;
            case FirstChargeStatus.NotGainReward:
                viewBtn.normalSprite = cfg.Pic02;
                break;
        }
    }

    void InitRewards()
    {
        FirstChargeCfg cfg = FirstChargeLogic.GetCfg();
        ComGiftCfg comGiftCfg = ICfgHelper<ComGiftCfgHelper, ComGiftCfg>.instance.GetCfg(cfg.Reward);
        // A missing gift entry logs its id and leaves the reward container empty.
        if (comGiftCfg == null)
        {
            Debug.LogError("礼包配置错误,ID:" + cfg.Reward);
            return;
        }

        foreach (GiftCount gitf in comGiftCfg.GiftList)
        {
            // Each gift gets a new icon under the container with press-to-show-tip turned on, and
            // the UITable then lays them out.
            PartItemIcon icon = PartItemIcon.GetItemIcon(rewardContainer.transform);
            icon.bPressShowTip = true;
            icon.SetData(int.Parse(gitf.GiftId), gitf.Count);
        }

        rewardContainer.GetComponent<UITable>().Reposition();
    }
    
    protected override void OnShowView()
    {
        base.OnShowView();
        // Refreshes the button whenever a DoCharge event arrives while the view is alive; the
        // handle is released in ViewWillDestroy.
        chargeEvent = UIEventMgr.Register(ChargeEvent.DoCharge.ToString(), (string type, object arg) =>
            {
                UpdateView(FirstChargeLogic.GetViewData());
            });
        InitRewards();
        UpdateView(FirstChargeLogic.GetViewData());
    }

    protected override void ViewWillDestroy()
    {
        base.ViewWillDestroy();
        chargeEvent.DoOnceNull();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        btnClose = gameObject.FindCom("offset/Btn_close").GetComponent<UIButton>();
        rewardContainer = gameObject.FindCom("offset/Table");
        viewBtn = gameObject.FindCom("offset/BtnRecharge").GetComponent<UIButton>();
        textureBG = gameObject.FindCom("offset/BG").GetComponent<UITexture>();
        spriteZt1 = gameObject.FindCom("offset/Zt_1").GetComponent<UISprite>();
        spriteZt2 = gameObject.FindCom("offset/Zt_2").GetComponent<UISprite>();
        spriteZt3 = gameObject.FindCom("offset/Zt_3").GetComponent<UISprite>();
    }

    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
        // Returns the reward icons to the pool; without this, the next show would add a second set
        // beside the old ones.
        GameUtil.DeleteAllChildrenToCommonPool(rewardContainer.transform);
    }

    protected override void InitUIView()
    {
        base.InitUIView();

        FirstChargeCfg cfg = FirstChargeLogic.GetCfg();
        // The art names come from the first-charge config: Pic03 for the background and Pic04 to
        // Pic06 for the three title sprites.
        GameUtil.SetTextureAndAlphaMask(textureBG, cfg.Pic03, ViewID.FirstCharge);
        GameUtil.SetSpriteName(spriteZt1, cfg.Pic04);
        GameUtil.SetSpriteName(spriteZt2, cfg.Pic05);
        GameUtil.SetSpriteName(spriteZt3, cfg.Pic06);
    }

    protected override void InitViewProperty()
    {
        // 调用基类方法
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    public void CloseView(EventDelegate.Callback callback)
    {
        // FirstChargeLogic.InitView passes HideView here for the close button.
        btnClose.SetButtonEventDelegate(callback);
    }

    public void ViewBtnClick(EventDelegate.Callback callback)
    {
        viewBtn.SetButtonEventDelegate(callback);
    }
}
