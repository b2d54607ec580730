/*
 * Shows, refreshes and closes the trial intro popup for one copy level. show opens the view and
 * fills it both immediately and in the view's activation callback. ShowInfo looks the view up from
 * UIManager by ViewID, stores it in the static field, and stops when it is not found. RefreshData
 * and CloseShow act on whatever view is stored.
 */
using CopyTrialService;
using UnityEngine;

public class PVETrialIntroLogic
{
    
	private static UIPVETrialIntroView view;
	
	public static void show(CONFIG_pve.copyLevel cfg, TrialData data)
	{
		if (CSharpFunctionToLua.Check("PVETrialIntroLogic", "show")) {
			CSharpFunctionToLua.CallLuaFunction("PVETrialIntroLogic", "show", new object[]{cfg, data});
			return;
		}
		UIPVETrialIntroView.Show(delegate(UIPVETrialIntroView a) {
			ShowInfo(cfg, data);
		});
		ShowInfo(cfg, data);
	}
	
	public static void ShowInfo(CONFIG_pve.copyLevel cfg, TrialData data)
	{
		if (CSharpFunctionToLua.Check("PVETrialIntroLogic", "ShowInfo")) {
			CSharpFunctionToLua.CallLuaFunction("PVETrialIntroLogic", "ShowInfo", new object[]{cfg, data});
			return;
		}
		view = GameFramework.UIManager.Instance.GetView(ViewID.UIPVETrialIntro) as UIPVETrialIntroView;
		if (view == null) {
			return;
		}
		view.ShowInfo(cfg, data);
	}
	
	public static void CloseShow()
	{
		if (CSharpFunctionToLua.Check("PVETrialIntroLogic", "CloseShow")) {
			CSharpFunctionToLua.CallLuaFunction("PVETrialIntroLogic", "CloseShow", new object[0]);
			return;
		}
		if (view) {
			// The view is destroyed by its ID rather than closed. The field is then cleared, so
			// RefreshData does nothing until ShowInfo finds a view again.
			GameFramework.UIManager.Instance.DestroyView(view.ID);
		}
		view = null;
	}
	
	public static void OnButtonBackClose(GameObject source)
	{
		CloseShow();
	}
	
	public static void RefreshData(int copyCount)
	{
		if (CSharpFunctionToLua.Check("PVETrialIntroLogic", "RefreshData")) {
			CSharpFunctionToLua.CallLuaFunction("PVETrialIntroLogic", "RefreshData", new object[]{copyCount});
			return;
		}
		if (view == null) {
			return;
		}
		view.RefreshData(copyCount);
	}
}
