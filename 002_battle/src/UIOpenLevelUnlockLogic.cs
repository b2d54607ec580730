/*
 * A lazily created singleton that opens the level-unlock popup. When a Lua override is registered
 * for Show, it handles the call on its own. Otherwise the popup opens only if the main role's
 * current level gives a non-empty unlock config list.
 */
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

public class UIOpenLevelUnlockLogic
{
    static UIOpenLevelUnlockLogic m_Instance;
    UIOpenLevelUnlockView view;

    public UIOpenLevelUnlockLogic()
	{
	}

    public static UIOpenLevelUnlockLogic instance
    {
		get
        {
			if (m_Instance == null)
            {
				m_Instance = new UIOpenLevelUnlockLogic();
			}

			return m_Instance;
		}
	}

	public void Show()
    {
		if (CSharpFunctionToLua.Check("UIOpenLevelUnlockLogic", "Show"))
		{
			CSharpFunctionToLua.CallLuaFunction("UIOpenLevelUnlockLogic", "Show");
			return;
		}
		int level = NSGameData.GameData.MainRole.Level;
        List<CONFIG_openLevelLimit.openLevelUnlock> list = OpenLevelUnlockCfgHelper.GetCfgList(level);
        if (list == null || list.Count == 0)
        {
            return;
        }
        // Nothing is passed to the view, because the view reloads the same list for the level
        // itself in OnShowView.
        view = UIOpenLevelUnlockView.Show();
    }
}
