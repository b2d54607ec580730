/*
 * Singleton that opens the secret store tip and lets a Lua override handle the call when one is
 * registered. It wires the tip's button to return to the main scene and then open the matching
 * store.
 */
using UnityEngine;

public class UISecretTipLogic
{
	private UISecretTip secretTipView;

	private eStoreType type;

	public static UISecretTipLogic Instance
	{
		get
		{
			return SingletonPool.Get<UISecretTipLogic>();
		}
	}

	public void ShowView(eStoreType type)
	{
		if (CSharpFunctionToLua.Check("UISecretTipLogic", "ShowView"))
		{
			CSharpFunctionToLua.CallLuaFunction("UISecretTipLogic", "ShowView", new object[]{type});
			return;
		}

		this.type = type;
		UISecretTip.Show(type, InitView);
	}

	private void InitView(UISecretTip view)
	{
		view.SetGoToShopButtonEvent(()=>
		{
			// type is read when the button is clicked, so it follows the most recent ShowView
			// call.
			MainCityOpenWindow.BackMainSceenNoRecoverView(()=>
			{
				StoreMgr.instance.ShowStoreView(type, true);
			});
		});
	}
}
