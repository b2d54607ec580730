/*
 * Forwards Show to Lua when a Lua override exists. Otherwise it creates an UpgradeView popup with
 * the previous level as view data and keeps it in view.
 */
using UnityEngine;
using GameFramework;

public class UpgradeLogic
{
    static UpgradeView view;

	public static void Show(int prelevel)
    {
		if (CSharpFunctionToLua.Check ("UpgradeLogic", "Show")) {
			CSharpFunctionToLua.CallLuaFunction("UpgradeLogic", "Show", new object[]{ prelevel });
			return;	
		}

		ViewData data = new ViewData();
        data.data = prelevel;
		view=UIManager.Instance.CreateViewToPopupList<UpgradeView>(ViewID.RoleLevelUpgrade, data);
		BindEvents();

	}
	
	static void BindEvents()
    {
	}
}
