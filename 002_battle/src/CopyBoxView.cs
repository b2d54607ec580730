/*
 * Popup that lists a chest's gifts and shows one of three claim states. Callers open it through
 * ShowView, which shows the view by its ViewID, fetches the instance and runs the supplied init
 * callback on it. OnBindViewElements must have found the child widgets before any setter runs. The
 * state setters toggle the received marker, set the button label from config text and gray the
 * button only in the taken state.
 */
using GameFramework;
using System;
using System.Collections.Generic;
using UnityEngine;

public class CopyBoxView : UIBaseView{
	private UIButton m_CloseBtn;
	private UIButton m_ReceiveBtn;
	private UILabel m_TipsLabel;
	private UITable m_Container;
	private GameObject m_Received;

	public static void ShowView(Action<CopyBoxView> initViewFunc){
		uiManager.ShowView<CopyBoxView>(ViewID.UI_CopyBoxReward);
		// If the view cannot be fetched, initViewFunc is skipped and the popup is left without
		// content or button handlers.
		CopyBoxView _this = uiManager.GetView(ViewID.UI_CopyBoxReward) as CopyBoxView;
		if (_this) {
			initViewFunc (_this);
		}
	}

	/// <summary>
	/// Same flow, except the item is also passed to the view as ViewData and handed to the
	/// callback.
	/// </summary>
	public static void ShowView(Action<CopyBoxView,object> initViewFunc, object item){
		ViewData viewData = new ViewData ();
		viewData.data = item;
		UIManager.Instance.ShowView<CopyBoxView>(ViewID.UI_CopyBoxReward, viewData);
		CopyBoxView _this = uiManager.GetView(ViewID.UI_CopyBoxReward) as CopyBoxView;
		if (_this) {
			initViewFunc (_this, item);
		}
	}

    public void UpdateView(List<GiftCount> itemList)
    {        
		// Existing icons are cleared first, so repeated updates do not pile up entries.
		GameUtil.DeleteAllChild (m_Container.transform);


        for (int i = 0; i < itemList.Count; i++)
        {
			PartItemIcon partItemIcon = PartItemIcon.GetItemIcon (m_Container.transform);
			partItemIcon.bPressShowTip = true;
			int itemID1 = int.Parse (itemList [i].GiftId);
			partItemIcon.SetData (itemID1, itemList [i].Count, false);
		}
		// Tells the UITable to lay out the new icons again.
		m_Container.repositionNow = true;
    }

	// 可以领取
	public void SetCopyBoxCanTake()
	{
		m_Received.SetActive (false);
		m_ReceiveBtn.transform.Find ("Label").GetComponent<UILabel> ().text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg ("256").Text;
		GameUtil.GrayBtn (m_ReceiveBtn, false);
	}
	// 已领取
	public void SetCopyBoxTaken()
	{
		m_Received.SetActive (true);
		m_ReceiveBtn.transform.Find ("Label").GetComponent<UILabel> ().text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg ("256").Text;
		GameUtil.GrayBtn (m_ReceiveBtn, true);
	}
	// 未满足条件关闭
	public void SetCopyBoxClose()
	{
		m_Received.SetActive (false);
		m_ReceiveBtn.transform.Find ("Label").GetComponent<UILabel> ().text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg ("290").Text;
		GameUtil.GrayBtn (m_ReceiveBtn, false);
	}

	public void SetTitle(string tips)
	{
		m_TipsLabel.text = tips;
	}

	protected override void InitViewProperty(){
		base.InitViewProperty();
		SetPopupViewProperty();
	}

	protected override void OnBindViewElements(){
		base.OnBindViewElements();
		m_CloseBtn = transform.Find("offset/BtnClose").GetComponent<UIButton>();
		m_ReceiveBtn = transform.Find("offset/BtnReceive").GetComponent<UIButton>();
		m_TipsLabel = transform.Find("offset/Tips").GetComponent<UILabel>();
		m_Container = transform.Find("offset/Table").GetComponent<UITable>();
		m_Received = transform.Find ("offset/HasReceive").gameObject;
		// Hidden by default; only SetCopyBoxTaken shows it.
		m_Received.SetActive (false);
	}

	public void SetCloseBtnDelegate(Action callBack){
		m_CloseBtn.SetClickEvent(callBack);
	}

	public void SetReceiveBtnDelegate(Action CallBack){
		m_ReceiveBtn.SetClickEvent(CallBack);
	}
}
