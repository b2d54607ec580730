/*
 * Static entry points that open the secret battle, team-change and team-creation views, and report
 * a finished battle.
 */
using System.Collections.Generic;
using GameFramework;
/// <summary>
/// 秘境战斗模块
/// </summary>
public class GroupSecretEmBattleHelper
{
    /// <summary>
    /// Resolved once during static initialization from the text config entry with key 608.
    /// </summary>
    public static string LessThan5Heroes = ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("608").Text;

    /// <summary>
    /// 战斗相关
    /// </summary>
    /// <param name="copyId"></param>
    /// <param name="defenderUser"></param>
    public static void ShowBattleView(int copyId, DefendUserInfoSynData defenderUser)
    {
        var cfg = CopyCfgHelper.Instance.GetCopyCfg(copyId);
        GroupSecretEmBattleLogic.ShowView(cfg, defenderUser);
    }

    public static void ShowChangeTeamView(string secretId, DefendUserInfoSynData defenderUser)
    {
        GroupSecretEmChangeTeam.ShowView(secretId, defenderUser);
    }

    public static void ShowChooseTeamView()
    {
        GroupSecretEmCreateTeam.ShowView(GroupSecretTeamType.MyTeam);
    }

    public static void ShowInviteTeamView()
    {
        GroupSecretEmCreateTeam.ShowView(GroupSecretTeamType.Invite);
    }

    /// <summary>
    /// The end-of-attack request with damage data and remaining time is sent first. Then the win
    /// view opens, or the lose view with the remaining time.
    /// </summary>
    public static void HandleBattleGroupSecretResult(bool isWin, int remainTime, IEnumerable<HurtValue> hurtData)
    {
        // The first argument is passed as null here.
        GroupSecretLogic.Instance.RequestAttackEnemyEnd(null, hurtData, remainTime);
        if (isWin)
        {
            CopyBattleResultLogic.ShowWinView();
        }
        else
        {
            CopyBattleResultLogic.ShowLoseView(remainTime);
        }
    }
}
