/*
 * Drives the trial view. show opens it and fills it both now and on activation. ShowInfo takes the
 * live view from UIManager and draws the list with the card chosen by showType, which
 * PVEEntryLogic sets before requesting trial data. Clicking a difficulty item opens the intro
 * popup when the item reports itself open. The back button closes the view and asks PVEEntryLogic
 * for refreshed PVE info.
 */
using System;
using System.Collections.Generic;
using CopyTrialService;
using UnityEngine;

public class PVETrialLogic
{
    
	private static UIPVETrialView trialView;

	public static void show(List<TrialData> dataList)
	{
		if (CSharpFunctionToLua.Check("PVETrialLogic", "show")) {
			CSharpFunctionToLua.CallLuaFunction("PVETrialLogic", "show", new object[]{dataList});
			return;
		}
		datas = dataList;
		trialView = UIPVETrialView.Show(delegate(UIPVETrialView a) {
			ShowInfo(dataList);
		});
		ShowInfo(dataList);
	}
	
	/// <summary>
	/// Card selector read by ShowInfo. It is set to 2, 3 or 4 by PVEEntryLogic.sendMsgByCopyType.
	/// </summary>
	public static int showType;
	
	private static void ShowHistoryCopyView(GameFramework.UIBaseView baseView)
	{
		trialView = baseView as UIPVETrialView;
	}
	
	public static void ShowInfo(List<TrialData> dataList)
	{
		if (CSharpFunctionToLua.Check("PVETrialLogic", "ShowInfo")) {
			CSharpFunctionToLua.CallLuaFunction("PVETrialLogic", "ShowInfo", new object[]{dataList});
			return;
		}
		trialView = GameFramework.UIManager.Instance.GetView(ViewID.UIPVETrial2) as UIPVETrialView;
		if (trialView == null) {
			return;
		}
		trialView.ShowInfo(dataList, showType);
		trialView.ChangeCard(showType);
	}
	
	public static void OnitemClick(GameObject button)
	{
		if (CSharpFunctionToLua.Check("PVETrialLogic", "OnitemClick")) {
			CSharpFunctionToLua.CallLuaFunction("PVETrialLogic", "OnitemClick", new object[]{button});
			return;
		}
		Debug.Log(button.name);
		// Item buttons are named PART_Degree plus a 1-based number, so PART_Degree3 gives Index 3
		// and cardItemList[2]. Zero or negative indexes are ignored. A remainder that is not an
		// integer makes int.Parse throw.
		int Index = int.Parse(button.name.Replace("PART_Degree", string.Empty));
		if (Index <= 0) {
			return;
		}
		PveCardItemNormal pveCardItem = trialView.cardItemList[Index - 1];
		if (pveCardItem == null) {
			return;
		}
		if (pveCardItem.IsOpen()) {
			PVETrialIntroLogic.show(pveCardItem.copyLevel, pveCardItem.m_TrialData);
		}
	}

	public static void OnBtnClick(GameObject button)
	{
		if (CSharpFunctionToLua.Check("PVETrialLogic", "OnBtnClick")) {
			CSharpFunctionToLua.CallLuaFunction("PVETrialLogic", "OnBtnClick", new object[]{button});
			return;
		}
		if (button == trialView.m_BtnBack) {
			GameFramework.UIManager.Instance.CloseView(trialView);
			PVEEntryLogic.PVEBackSend();
			return;
		} else if (button == trialView.m_BtnReset) {
			trialView.ShowReset();
			return;
		}
	}
	
	public static void UpdateData(TrialData data)
	{
		if (CSharpFunctionToLua.Check("PVETrialLogic", "UpdateData")) {
			CSharpFunctionToLua.CallLuaFunction("PVETrialLogic", "UpdateData", new object[]{data});
			return;
		}
		if (trialView == null) {
			return;
		}
		trialView.UpdateData(data);
	}
	
	/// <summary>
	/// Does nothing until show or ShowInfo has stored a view.
	/// </summary>
	public static void UpdateCopyCount(int copyCount)
	{
		if (trialView == null) {
			return;
		}
		trialView.UpdateCopyCount(copyCount);
	}
	
	private static List<CopyTrialService.TrialData> datas;
}
