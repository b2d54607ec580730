/*
 * Popup view that shows one continuous gold-point purchase record. Show passes the record in
 * ViewData, InitData reads it back, and OnShowView writes its times, needPurse and coin values
 * into labels.
 */
using UnityEngine;
using System;
using GameFramework;

public class UIContinuousGoldpointView : UIBaseView {
    public System.Action<GameObject> CloseContinuouseUseUI;
    public System.Action<GameObject> ConfirmBtnClick;

    MainService.TagCfgBuyCoin tagcfgBuyCoin;
    public static UIContinuousGoldpointView Show(MainService.TagCfgBuyCoin mTagcfgBuyCoin)
    {
        var viewdata = new ViewData();
        viewdata.data = mTagcfgBuyCoin;
        UIManager.Instance.ShowView<UIContinuousGoldpointView>(ViewID.ContinuousGoldPoint, viewdata);
        // The instance is fetched by ViewID after ShowView rather than returned by it.
        return uiManager.GetView(ViewID.ContinuousGoldPoint) as UIContinuousGoldpointView;
    }

    protected override void InitData(ViewData viewData)
    {
		tagcfgBuyCoin = viewData.data as MainService.TagCfgBuyCoin;
	}
	
    public void AddDelegate()
    {
        // onClick receives the delegate values held at call time, so both fields must be set
        // before AddDelegate. Reassigning them afterwards does not rebind the buttons.
        UIEventListener.Get(transform.Find("offset/LeftButton").gameObject).onClick = CloseContinuouseUseUI;
        UIEventListener.Get(transform.Find("offset/RightButton").gameObject).onClick = ConfirmBtnClick;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }
    protected override void OnShowView()
    {
        base.OnShowView();
        transform.Find("offset/UseCountNum").GetComponent<UILabel>().text = tagcfgBuyCoin.times.ToString();
        transform.Find("offset/UseGoldNum").GetComponent<UILabel>().text = tagcfgBuyCoin.needPurse.ToString();
        transform.Find("offset/GetGoldNum").GetComponent<UILabel>().text = tagcfgBuyCoin.coin.ToString();

    }
}
