/*
 * Shows a popup tip for a Blackmark or Secret store. Show puts the store type into ViewData and
 * opens the view through UIManager's popup list. InitData reads the type back and
 * OnBindViewElements finds the child objects. OnShowView then calls RefreshView, which sets the
 * title text and turns on the matching icon.
 */
using UnityEngine;
using GameFramework;

public class UISecretTip : UIBaseView
{
	private UILabel title;
	private GameObject blackIcon;
	private GameObject secretIcon;
	private Transform ui;
	private UIButton btnGoToShop;
 
	private eStoreType storeType;

	public static UISecretTip Show(eStoreType type, System.Action<UISecretTip> initView)
	{
		// initView runs only when the activated view is not null.
		UIActiveEvent activeEvent = new UIActiveEvent((View activeView) =>
		{
			if (activeView)
			{
				initView(activeView as UISecretTip);
			}
		});

		ViewData viewData = new ViewData();
		viewData.data = new object[]{type};

		// The popup list runs activeEvent itself when it shows the tip; only a tip already showing,
		// which the list does not show again, is set up here.
		bool showing = UIManager.Instance.IsOnShowing(ViewID.UIStoreTipsView);
		UISecretTip view = UIManager.Instance.CreateViewToPopupList<UISecretTip>(ViewID.UIStoreTipsView, viewData, activeEvent);
		if (showing)
		{
			initView(view);
		}

		return view;
	}

	protected override void InitData(ViewData viewData)
	{
		var parameters = viewData.data as object[];
		// Reads the type that Show stored at index 0.
		this.storeType = (eStoreType)parameters[0];
	}

	protected override void OnBindViewElements()
	{
		ui = gameObject.transform;
		title = ui.Find("Title").GetComponent<UILabel>();
		blackIcon = ui.Find("heshi").gameObject;
		secretIcon = ui.Find("shenmi").gameObject;
		btnGoToShop = gameObject.FindCom("BtnBack").GetComponent<UIButton>();
	}

	protected override void InitViewProperty()
	{
		base.InitViewProperty();        
        SetTipsProperty();
		// The priority is looked up by the same UIStoreTipsView id that Show opens.
		LevelPriority = GameUtil.GetViewLevelPriority(ViewID.UIStoreTipsView);
	}

	protected override void OnShowView()
	{
		base.OnShowView();
		RefreshView(storeType);
	}

	public void RefreshView(eStoreType type)
	{
		// Any other store type leaves the title and both icons as they were.
		switch (type)
		{
			case eStoreType.Blackmark : 
				title.text = CodeChineseHelper.instance.GetCfg("934").Text;
				blackIcon.SetActive(true);
				secretIcon.SetActive(false);
				break;
			case eStoreType.Secret: 
				title.text = CodeChineseHelper.instance.GetCfg("935").Text;
				blackIcon.SetActive(false);
				secretIcon.SetActive(true);
				break;
		}
	}

	public void SetGoToShopButtonEvent(EventDelegate.Callback callback)
	{
		UIUtility.SetButtonEventDelegate(btnGoToShop, callback);
	}
}
