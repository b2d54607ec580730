/*
 * Static entry point for the settings UI. Each public method first asks CSharpFunctionToLua
 * whether a Lua function with the same class and method name exists; if so, it forwards its
 * arguments there and returns, otherwise it runs the C# path. The C# paths keep the last opened
 * windows in the static fields. They send name, head and head box updates to the main settings
 * window only while it is showing. Show must run before any method that reads view, since those
 * methods assume view is set.
 */
using UnityEngine;
using GameFramework;

public class UIClientSettingLogic
{
    public static void Show()
    {
        if (CSharpFunctionToLua.Check("UIClientSettingLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIClientSettingLogic", "Show", new object[] { });
            return;
        }
        view = UIClientSettingWin.Show();
    }

    public static void ShowheadBoxView()
    {
        if (CSharpFunctionToLua.Check("UIClientSettingLogic", "ShowheadBoxView"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIClientSettingLogic", "ShowheadBoxView", new object[] { });
            return;
        }
        headBoxView = UIChooseHeadBoxWin.Show();
    }

    public static void ShowRenameView()
    {
        if (CSharpFunctionToLua.Check("UIClientSettingLogic", "ShowRenameView"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIClientSettingLogic", "ShowRenameView", new object[] { });
            return;
        }
        // Sub-windows open only while the main settings window is showing.
        if (view.IsOnShowing)
        {
            renameView = UIRenameWin.Show();
        }
    }

    public static void ShowChooseHeadView()
    {
        if (CSharpFunctionToLua.Check("UIClientSettingLogic", "ShowChooseHeadView"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIClientSettingLogic", "ShowChooseHeadView", new object[] { });
            return;
        }
        if (view.IsOnShowing)
        {
            chooseHeadView = UIChooseHeadWin.Show();
        }
    }
    public static void HideChooseHeadView()
    {
        if (CSharpFunctionToLua.Check("UIClientSettingLogic", "HideChooseHeadView"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIClientSettingLogic", "HideChooseHeadView", new object[] { });
            return;
        }
        // This assumes ShowChooseHeadView has set chooseHeadView; only HideHeadBoxView checks its
        // field for null.
        if (chooseHeadView.IsOnShowing)
        {
            chooseHeadView.closeView();
        }
    }

    public static void HideRenameView()
    {
        if (CSharpFunctionToLua.Check("UIClientSettingLogic", "HideRenameView"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIClientSettingLogic", "HideRenameView", new object[] { });
            return;
        }
        if (renameView.IsOnShowing)
        {
            renameView.closeView();
        }
    }
    public static void HideHeadBoxView()
    {
        if (CSharpFunctionToLua.Check("UIClientSettingLogic", "HideHeadBoxView"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIClientSettingLogic", "HideHeadBoxView", new object[] { });
            return;
        }
        if (headBoxView != null && headBoxView.IsOnShowing)
        {
            headBoxView.closeView();
        }
    }

    public static void SetName(string name)
    {
        if (CSharpFunctionToLua.Check("UIClientSettingLogic", "SetName"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIClientSettingLogic", "SetName", new object[] { name });
            return;
        }
        if (view.IsOnShowing)
        {
            view.SetName(name);
        }
    }

    public static void SetHead(string headName)
    {
        if (CSharpFunctionToLua.Check("UIClientSettingLogic", "SetHead"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIClientSettingLogic", "SetHead", new object[] { headName });
            return;
        }
        if (view.IsOnShowing)
        {
            view.SetHead(headName);
        }
    }

    public static void SetHeadBox(string headBoxName)
    {
        if (CSharpFunctionToLua.Check("UIClientSettingLogic", "SetHeadBox"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIClientSettingLogic", "SetHeadBox", new object[] { headBoxName });
            return;
        }
        if (view.IsOnShowing)
        {
            view.SetHeadBox(headBoxName);
        }
    }

    public static void UpdatePlayerSetting(string accountID)
    {
        if (CSharpFunctionToLua.Check("UIClientSettingLogic", "UpdatePlayerSetting"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIClientSettingLogic", "UpdatePlayerSetting", new object[] { accountID });
            return;
        }
        // Sound flags are stored per account. A missing key defaults to 1, so both sounds are on
        // until another value is saved, and any value other than 1 turns them off.
        SoundManager.Instance.IsEnableBgSound = LocalDataMgr.GetInt(accountID + "GameMusic", 1) == 1 ? true : false;
        SoundManager.Instance.IsEnableEffectSound = LocalDataMgr.GetInt(accountID + "GameEffects", 1) == 1 ? true : false;
    }
    public static bool CheckRenameCD()
    {
        // The last rename time is read from the synced TableSettingData, so SettingDataHolder must
        // have synced first.
        long lastRenameTime = SettingDataHolder.Instance.SettingData.getLastRenameTimeInMill;
        // The cooldown is the public data value with id 20 times 1000, minus the time elapsed
        // since the last rename, in milliseconds. For example, a value of 86400 and a rename
        // 1,000,000 ms ago leave 85,400,000 ms.
        long renameCD = ICfgHelper<PublicDataCfgHelper, PublicDataCfg>.instance.GetPublicDataValueById(20) * 1000 - (TimeUtil.GetServerTime() - lastRenameTime);
        // A positive remainder shows the formatted time followed by text entry 404 and blocks the
        // rename; zero or less allows it.
        if (renameCD > 0)
        {
            string remainingTime = TimeUtil.ParseTimeMillis2Str(renameCD, true);
            UIMsgTips.Show(remainingTime + CodeChineseHelper.instance.GetCfg("404").Text);
            return false;
        }
        return true;
    }
    /// <summary>
    /// These are set only by the C# Show paths; when Lua handles a Show call, they keep their
    /// earlier values.
    /// </summary>
    public static UIClientSettingWin view;
    public static UIChooseHeadBoxWin headBoxView;
    public static UIRenameWin renameView;
    public static UIChooseHeadWin chooseHeadView;
}
