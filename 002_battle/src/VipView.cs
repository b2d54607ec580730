/*
 * The main VIP screen, with a recharge tab, a privilege tab, a progress bar toward the next VIP
 * level and a pay-type panel. Show passes the requested tab in ViewData; InitData reads it back
 * and calls RefreshView, and the caller's init callback runs once the view reports active. The
 * last instance shown is kept in a static field, so the static SwitchTab can change tabs from
 * other panels. While shown, the view refreshes on charge-info sync events and opens the pay-type
 * panel on its event; both registrations are chained into one cancel action that runs on hide.
 */
using System;
using GameFramework;
using Common;
using UnityEngine;

public class VipView:UIBaseView
{
    /// <summary>
    /// At or above this level, the progress bar and the next-level label are hidden.
    /// </summary>
    public static int MAX_VIP = 15;

    // 使用静态变量，解决vip界面快速打开关闭出错的问题
    static VipView view;

    private UISlider slider;
    private UILabel sliderTxt;
    private PartPrivilege privilege;
    private PartRecharge recharge;
    private UILabel tabTxt;
    private eTabVip tab;
    private GameObject vipGiftContainer;
    private UILabel curVip;
    private UILabel remainLabel;
    private UILabel nextVipLabel;
    private GameObject PayType;
    private Action cancelAction;

	public static VipView Show(Action<VipView> initView, eTabVip tab = eTabVip.Recharge)
    {  
        ViewData viewData = new ViewData();
        viewData.data = tab;

        UIActiveEvent activeCallBack = (activeView) =>
        {
            if (activeView)
            {
				// initView runs only when the callback reports the view active.
				initView((activeView as VipView));
            }
        };

        view = GameFramework.UIManager.Instance.ShowView<VipView>(ViewID.Vip, viewData, activeCallBack);
        return view;
    }

    #region 初始化
    protected override void OnBindViewElements()
    {
        this.slider = transform.Find("offset/Progress Bar").gameObject.GetComponent<UISlider>();
        this.sliderTxt = transform.Find("offset/Progress Bar/Label").gameObject.GetComponent<UILabel>();

        this.tabTxt = transform.Find("offset/BtnOption/Label").GetComponent<UILabel>();

        // This container is shared with PartPrivilege and is shown only on the privilege tab.
        this.vipGiftContainer = gameObject.FindCom("offset/Bg_bottem");

        this.curVip = gameObject.FindCom("offset/current_vip/Label").GetComponent<UILabel>();
		this.remainLabel = transform.Find("offset/Label/Label").gameObject.GetComponent<UILabel>();
		this.nextVipLabel = transform.Find("offset/Label/vip/Label").gameObject.GetComponent<UILabel>();

        this.PayType = transform.Find("offset/PayType").gameObject;
        InitPartView();
    }

	void InitPartView()
	{
		privilege = new PartPrivilege(transform.Find("offset/Privilege"), vipGiftContainer);
		recharge = new PartRecharge(transform.Find("offset/recharge"), this);
	}

	protected override void InitViewProperty()
	{
		base.InitViewProperty();
		SetNormalViewProperty();
	}
    protected override void InitUIView()
    {
        base.InitUIView();
        this.transform.Find("offset/BtnClose").GetComponent<UIButton>().SetClickEvent(() =>
        {
            uiManager.CloseView(this.ID);
        });

        this.transform.Find("offset/BtnOption").gameObject.GetEvtListener(null).onClick = OptionClick;
		this.transform.Find("offset/PayType/BtnWeiXinPay").gameObject.GetEvtListener(null).onClick = WeiXinPayClick;
		this.transform.Find("offset/PayType/BtnAliPay").gameObject.GetEvtListener(null).onClick = AliPayClick;
		this.transform.Find("offset/PayType/Bg").gameObject.GetEvtListener(null).onClick = PayTypeBGClick;
    }

	protected override void ViewWillDestroy()
	{
		base.ViewWillDestroy ();
		privilege.ViewWillDestroy ();
	}


	private void PayTypeBGClick(GameObject go)
	{
		DismissPayType ();
	}

    //微信支付
	private void WeiXinPayClick(GameObject go)
    {
        Debug.LogError("WeiXinPayClick");
	}

    //支付宝支付
	private void AliPayClick(GameObject go)
	{
        Debug.LogError("AliPayClick");
	}

	private void OptionClick(GameObject go)
	{
		// The label tells which tab is showing: UpdateTab sets text 257 on the privilege tab, so a
		// click there goes to recharge, and any other text goes to privilege.
		tab = tabTxt.text.Equals(CodeChineseHelper.instance.GetCfg("257").Text) ? eTabVip.Recharge : eTabVip.Privilege;
		UpdateTab ();
	}
    #endregion

	protected override void InitData(ViewData viewData)
	{
		base.InitData(viewData);

		// viewData.data must hold an eTabVip, as Show supplies it.
		tab = (eTabVip)viewData.data;

		RefreshView ();
	}

	protected override void OnShowView ()
	{
		base.OnShowView ();

		// Both handlers are added to cancelAction so that the hide step can unregister them
		// together.
		cancelAction += UIEventSystem.UIEventMgr.Register( ChargeEvent.ChargeInfoSyn.ToString(), (event_name, para) =>
		{
			RefreshView ();
		});
        cancelAction += UIEventSystem.UIEventMgr.Register(ChargeEvent.ShowPayType.ToString(), (event_name, para) =>
        {
            ShowPayType();
        });
	}

	protected override void OnHideView(Action callbackAction)
	{
		base.OnHideView (callbackAction);
	    // Runs on hide so that handlers added in OnShowView don't fire while the view is hidden.
	    cancelAction.DoOnceNull();
	}

    void ShowPayType()
    {
        PayType.SetActive(true);
    }

    void DismissPayType()
    {
        PayType.SetActive(false);
    }

    public void RefreshView()
    {
        var player = NSGameData.GameData.MainRole;
        if (player.Vip >= MAX_VIP)
        {
            transform.Find("offset/Label").gameObject.SetActive(false);
            slider.gameObject.SetActive(false);
        }
        else
        {
            UpdateSlider(player);
        }

        curVip.text = player.Vip.ToString();

		UpdateTab ();
    }

    private void UpdateSlider(tagPlayerData player)
    {
        PrivilegeCfg nextCfg = VipCfgHelper.Instance.GetCfg(player.Vip + 1);
        ChargeInfo chargeInfo = ChargeInfoHolder.Instance.get();
        int curCharge = chargeInfo.TotalChargeGold;
        nextVipLabel.text = (player.Vip + 1).ToString();
        // Remaining shows 0 once the total charge passes the next threshold. For example, a
        // threshold of 1000 with 300 charged gives 700, a slider value of 0.3 and the text
        // 300/1000.
        remainLabel.text = nextCfg.rechargeCount < curCharge ? "0" : (nextCfg.rechargeCount - curCharge).ToString();
        slider.value = (float)curCharge / (float)nextCfg.rechargeCount;
        sliderTxt.text = curCharge + "/" + nextCfg.rechargeCount;
    }

    public void ShowPrivilege(int vipLevel)
    {
        // SwitchTab acts on the static view, which Show set when ShowVipPrivilegeView opened this
        // view.
        SwitchTab(eTabVip.Privilege);
        if (privilege != null)
        {
            privilege.SetVipIndexAndShow(vipLevel);
        }
    }

    private void UpdateTab()
    {
        if (tab == eTabVip.Privilege)
        {
            // Exactly one part is active at a time, and only that part's UpdateUI is called.
            this.privilege.Active = true;
            this.recharge.Active = false;
            this.tabTxt.text = CodeChineseHelper.instance.GetCfg("257").Text;
            vipGiftContainer.SetActive(true);
            this.privilege.UpdateUI();
        }
        else
        {
            this.privilege.Active = false;
            this.recharge.Active = true;
            this.tabTxt.text = CodeChineseHelper.instance.GetCfg("1048").Text;
            vipGiftContainer.SetActive(false);
            this.recharge.UpdateUI();
        }
    }

    public static void SwitchTab(eTabVip tabType)
    {
        // Reads the static field, so a VipView must have been shown before this is called.
        view.tab = tabType;
        view.UpdateTab();
    }
}
