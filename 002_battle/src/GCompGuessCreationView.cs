/*
 * Defines the bet dialog's UI. OnBindViewElements finds its widgets by path and attaches the menu
 * handlers. UpdateView pulls a fresh GCompGuessCreationViewData through the getter that the logic
 * injects with SetViewData, fills in the group name, player count, odds and title, and loads the
 * bet amounts into the popup menu. Picking an amount writes it into that shared view data as
 * SelectCoin and shows the projected winnings. The confirm and close actions come from outside
 * through BtnSureEvent and BtnCloseEvent.
 */
using System;
using UnityEngine;
using GameFramework;

public class GCompGuessCreationView : GameFramework.UIBaseView {

	#region 方法声明区 
	/// <summary>
	/// This stays null until SetViewData runs, so UpdateView and SelectItem must not run before the
	/// logic has injected the getter.
	/// </summary>
	private Func<GCompGuessCreationViewData> GetViewData;
	#endregion

	#region UI声明区
	UIButton btnClose;
	UIButton btnSure;
	UILabel labelGroupName;
	UITexture texGroupIcon;
	UILabel labelBetRate;
	UILabel labelGuessNum;
	UILabel labelCoinNum;
	UILabel labelBetCoinNum;
	UIPopupList menu;
	UISprite dropIcon;
    UILabel lableTitle;
	#endregion



    //--方法--

    public static void ShowView(GameFramework.UIActiveEvent activeEvent)
    {
		// After asking the manager to show the view, it looks the view up by its ID and, if one is
		// found, calls activeEvent with it directly.
		uiManager.ShowView<GCompGuessCreationView>(ViewID.GCompMatchGuessCreate, activeEvent);
		var view = uiManager.GetView(ViewID.GCompMatchGuessCreate) as GCompGuessCreationView;
		if (view) 
		{
			activeEvent(view);
		}
	}

    //从服务器数据刷新
    public void UpdateView()
    {
		var viewData = GetViewData();
		// The group shown is the one that matches the stored groupId; any other ID falls back to
		// group B inside the view data.
		GCompGuessGroupInfo guessInfo = viewData.GetGuessGroupInfo;
		labelGroupName.text = guessInfo.GroupName;
		labelGuessNum.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("532").Text, guessInfo.TotalPlayer);
		labelBetRate.text = viewData.GetBetRate().ToString();

		GCompGuessBaseInfoSyn baseInfo = viewData.GetGuessBaseInfo ();
		lableTitle.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("537").Text, baseInfo.SessionId,baseInfo.EventsType,baseInfo.FightNum);

		SetMenuItem ();
	}

	private void SetMenuItem()
    {
		GCompGeneralCfg cfg = ICfgHelper<GCompGeneralCfgHelper ,	GCompGeneralCfg>.instance.GetGeneralCfg ();
		// The menu choices come from the general config on every refresh, so the bet amounts are
		// set by config and not by the server data.
		menu.items = cfg.BetAmountList;
	}

	protected override void InitViewProperty()
    {
		base.InitViewProperty();
		SetPopupViewProperty();
	}

	protected override void OnBindViewElements()
    {
		base.OnBindViewElements();
		btnClose = gameObject.FindCom("offset/Btn_Close").GetComponent<UIButton>();
		btnSure = gameObject.FindCom("offset/Btndetermine").GetComponent<UIButton>();
		labelGroupName = gameObject.FindCom("offset/Message/GroupHead/Name").GetComponent<UILabel>();
		texGroupIcon = gameObject.FindCom("offset/Message/GroupHead/Texture").GetComponent<UITexture>();
		labelBetRate = gameObject.FindCom("offset/Message/Speed/Odds").GetComponent<UILabel>();
		labelGuessNum = gameObject.FindCom("offset/Message/CurrentGC").GetComponent<UILabel>();
		labelCoinNum = gameObject.FindCom("offset/Message/Speed/Num").GetComponent<UILabel>();
		labelBetCoinNum = gameObject.FindCom("offset/Message/MabeyGet/Num").GetComponent<UILabel>();
		menu = gameObject.FindCom("offset/bg_XiaLA/MenuMenu").GetComponent<UIPopupList>();
		dropIcon = gameObject.FindCom("offset/bg_XiaLA/MenuMenu/Sprite").GetComponent<UISprite>();
        lableTitle = gameObject.FindCom("offset/Background/Title/Label").GetComponent<UILabel>();
        // Choosing an item fires onChange and runs SelectItem, which is the only place SelectCoin
        // is set in this view.
        EventDelegate.Add(menu.onChange, SelectItem);
		menu.clickAction = new UIPopupList.ClickDelegate(MemuClick);
	}
    public void SelectItem()
    {
        // The value is taken from UIPopupList.current, the popup that raised the change.
        string itemAmount = UIPopupList.current.value;
        labelCoinNum.text = itemAmount;
		var viewData = GetViewData ();
		// int.Parse throws if the value is not an integer, so every BetAmountList entry must be an
		// integer string.
		viewData.SelectCoin = int.Parse (itemAmount);
        // The projected payout is the odds times the amount; for example, odds 1.5 and item "100"
        // give "150".
        labelBetCoinNum.text = (viewData.GetBetRate() * double.Parse(itemAmount)).ToString();
    }
    public void MemuClick(bool isShow)
    {
        // If the arrow sprite was not found, the click is ignored.
        if (!dropIcon)
        {
            return;
        }
        if (isShow)
        {
            dropIcon.flip = UIBasicSprite.Flip.Vertically;
        }
        else
        {
            dropIcon.flip = UIBasicSprite.Flip.Horizontally;
        }
    }
	//方法设置
	public void SetViewData(Func<GCompGuessCreationViewData> aFunc)
	{
		GetViewData = aFunc;
	}

	public void BtnCloseEvent()
    {
		// The close button always closes this view by its own ID, whoever opened it.
		UIUtility.SetButtonEventDelegate(btnClose, ()=>{ uiManager.CloseView(this.ID);});
	}
	public void BtnSureEvent(EventDelegate.Callback callback)
    {
		UIUtility.SetButtonEventDelegate(btnSure, callback);
	}
}
