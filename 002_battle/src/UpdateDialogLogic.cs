/*
 * Drives the version-update reward dialog. Each public method first checks through
 * CSharpFunctionToLua whether a Lua function with the same class and method name exists; if so, it
 * forwards its arguments there and stops, and ShowView then returns null. Otherwise ShowView works
 * on one static instance: it opens the dialog, parses the reward script, stores the description,
 * and pushes both to the view. SetReward must run before ViewSetData, because ViewSetData sends
 * the list that SetReward builds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UpdateDialogLogic {
	private const string SCRIPT_CLASSNAME_CSHARP_TO_LUA = "UpdateDialogLogic";

	private UIUpdateDialog updateDialog = null;
	private string rewardDesc;

    private List<VersionRewardInfo> rewardList = new List<VersionRewardInfo>();
	/// <summary>
	/// One shared instance serves every ShowView, and each call overwrites its dialog, list and
	/// description.
	/// </summary>
	private static UpdateDialogLogic updateDialogLogic = new UpdateDialogLogic();

	public static UIUpdateDialog ShowView(string rewardScript, string rewardDesc) {
		if (CSharpFunctionToLua.Check (SCRIPT_CLASSNAME_CSHARP_TO_LUA, "ShowView")) {
			CSharpFunctionToLua.CallLuaFunction (SCRIPT_CLASSNAME_CSHARP_TO_LUA, "ShowView", new object[]{ rewardScript, rewardDesc });
			return null;
		}

		updateDialogLogic.updateDialog = UIUpdateDialog.Show ();
		updateDialogLogic.SetReward(rewardScript);
		updateDialogLogic.rewardDesc = rewardDesc;
		updateDialogLogic.ViewSetData();
		return updateDialogLogic.updateDialog;
	}

	public void SetReward(string rewardScript) {
		if (CSharpFunctionToLua.Check (SCRIPT_CLASSNAME_CSHARP_TO_LUA, "SetReward")) {
			CSharpFunctionToLua.CallLuaFunction (SCRIPT_CLASSNAME_CSHARP_TO_LUA, "SetReward", new object[]{ rewardScript });
			return;
		}

        // The list is cleared so that repeated calls don't pile up rewards.
        rewardList.Clear();
        // Entries are separated by ';', and each one is "type,count,extend1,extend2". Empty parts,
        // such as the one after a trailing ';', are skipped. For example, "1,100,a,b;" gives one
        // reward: type 1, count 100, "a", "b".
        string[] rewardScriptParts = rewardScript.Split(';');
        foreach (string rewardPart in rewardScriptParts)
        {
            if (string.IsNullOrEmpty(rewardPart))
                continue;

            string[] rewardValuse = rewardPart.Split(',');

            int type;
            // A type or count that fails to parse becomes 0 through TryParse.
            int.TryParse(rewardValuse[0], out type);

            int count;
            int.TryParse(rewardValuse[1], out count);

            string extend1 = rewardValuse[2];
            string extend2 = rewardValuse[3];

            VersionRewardInfo rewardInfo = new VersionRewardInfo(type, count, extend1, extend2);
            rewardList.Add(rewardInfo);
        }
	}

	public void ViewSetData() {
		if (CSharpFunctionToLua.Check (SCRIPT_CLASSNAME_CSHARP_TO_LUA, "ViewSetData")) {
			CSharpFunctionToLua.CallLuaFunction (SCRIPT_CLASSNAME_CSHARP_TO_LUA, "ViewSetData", new object[0]);
			return;
		}
        
        // This writes to the static instance's dialog, so ShowView must have set it first.
        updateDialogLogic.updateDialog.SetRewardItem(rewardList);
        updateDialogLogic.updateDialog.SetRewardDesc(rewardDesc);
	}
}
