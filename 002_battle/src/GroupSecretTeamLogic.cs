/*
 * Opens the group secret team view and keeps it supplied with data. It is a singleton taken from
 * SingletonPool and holds one shared GroupSecretTeamViewData. Every public method first asks
 * CSharpFunctionToLua whether a Lua version is registered under the same class and method name; if
 * one is, the method hands over its arguments and returns without running its C# body. The three
 * Show methods differ only in the team type they store before GroupSecretTeamView.Show calls back
 * into InitView. InitView wires the buttons and subscribes the view to the shared data, so that
 * FireData refreshes it later.
 */
using groupSecret;
using System;
using GameFramework;
using UnityEngine;
using Object = UnityEngine.Object;

public class GroupSecretTeamLogic
{
    /// <summary>
    /// Shared by all Show methods. Each call overwrites SecretId, SecretIndex and TeamType, so the
    /// most recent call decides what the view shows.
    /// </summary>
    private GroupSecretTeamViewData viewData = new GroupSecretTeamViewData();

    public static GroupSecretTeamLogic Instance
    {
        get { return SingletonPool.Get<GroupSecretTeamLogic>(); }
    }

    public void ShowTeamView(string secretId, groupSecret.GroupSecretIndex secretIndex)
    {
        if (CSharpFunctionToLua.Check("GroupSecretTeamLogic", "ShowTeamView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSecretTeamLogic", "ShowTeamView", secretId, secretIndex);
            return;
        }
        viewData.SecretId = secretId;
        viewData.SecretIndex = secretIndex;
        // MyTeam marks the player's own defending team; the enemy and invite variants set the
        // other types.
        viewData.TeamType = GroupSecretTeamType.MyTeam;

        var teamView = GroupSecretTeamView.Show(InitView);
    }

    public void ShowEnemyTeamView(string secretId, groupSecret.GroupSecretIndex secretIndex)
    {
        if (CSharpFunctionToLua.Check("GroupSecretTeamLogic", "ShowEnemyTeamView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSecretTeamLogic", "ShowEnemyTeamView", secretId, secretIndex);
            return;
        }
        viewData.SecretId = secretId;
        viewData.SecretIndex = secretIndex;
        viewData.TeamType = GroupSecretTeamType.Enemy;

        var teamView = GroupSecretTeamView.Show(InitView);
    }

    public void ShowInviteTeamView(string secretId, groupSecret.GroupSecretIndex secretIndex)
    {
        if (CSharpFunctionToLua.Check("GroupSecretTeamLogic", "ShowInviteTeamView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSecretTeamLogic", "ShowInviteTeamView", secretId, secretIndex);
            return;
        }
        viewData.SecretId = secretId;
        viewData.SecretIndex = secretIndex;
        viewData.TeamType = GroupSecretTeamType.Invite;

        var teamView = GroupSecretTeamView.Show(InitView);
    }

    public void InitView(GroupSecretTeamView view)
    {
        if (CSharpFunctionToLua.Check("GroupSecretTeamLogic", "InitView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSecretTeamLogic", "InitView", view);
            return;
        }
        if (view == null)
        {
            GameDebug.LogError("view is null");
            return;
        }
        // Battle, change-team and back buttons all act on the shared viewData, not on data
        // captured at open time.
        view.SetBattleDelegate(ToBattle);
        view.SetChangeTeamDelegate(() =>
        {
            GroupSecretEmBattleHelper.ShowChangeTeamView(viewData.SecretInfo.Id, viewData.Defender);
        } );
        // 点击 back 时关闭当前 teamView
        view.CloseView(() =>
        {
            UIManager.Instance.CloseView(view);
        } );
        // Registering first means later FireData calls also reach this view, and the immediate
        // call below covers the first display.
        viewData.Register(view.UpdateView);
        // 立即刷新view让界面显示真实数据
        view.UpdateView(viewData);
    }

    public void FireData()
    {
        if (CSharpFunctionToLua.Check("GroupSecretTeamLogic", "FireData"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSecretTeamLogic", "FireData");
            return;
        }
        // Notifies every view registered through InitView with the current data.
        viewData.Fire();
    }

    public void HideView()
    {
        if (CSharpFunctionToLua.Check("GroupSecretTeamLogic", "HideView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSecretTeamLogic", "HideView");
            return;
        }
        // Closes by view id, so it needs no reference to the open view.
        UIManager.Instance.CloseView(ViewID.UI_GroupSecretTeam);
    }

    public void ToBattle()
    {
        if (CSharpFunctionToLua.Check("GroupSecretTeamLogic", "ToBattle"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSecretTeamLogic", "ToBattle");
            return;
        }
        // Without secret info there is no target to fight, so tip text 639 is shown instead.
        if (viewData.SecretInfo == null)
        {
            UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("639").Text);
            return;
        }
        // Entering battle needs a rob key; without one, the buy-key view opens and no battle
        // starts.
        if (GroupSecretLogic.Instance.CheckIfEnoughRobKey(viewData.SecretInfo))
        {
            // 出战时 代表挑战他人
            var resourceCfg = GroupSecretResourceCfgHelper.instance.GetCfg(viewData.SecretInfo.CfgId.ToString());
            // The battle uses the copy id from this secret's resource config, with the stored
            // defender.
            GroupSecretEmBattleHelper.ShowBattleView(resourceCfg.CopyId, viewData.Defender);
        }
        else
        {
            // 没有钥匙需要弹出框询问玩家购买钥匙
            GroupSecretLogic.Instance.ShowBuyKeyView();
        }
    }
}
