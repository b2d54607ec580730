/// <summary>
/// 布阵辅助类
/// </summary>
public class GCompEmbattleHelper
{
    /// <summary>
    /// Copy config id shared by every flow here; each flow looks up the same CopyCfg, and ToBattle
    /// enters that config's level.
    /// </summary>
    private static int copyId = 194001;
   
	/// <summary>
	/// 布阵组队
	/// </summary>
	public static void EmbattleForTeam()
    {
        // The view opens first, then the save action is set; GCompEmbattleLogic calls that action
        // with the selected roles only after the battle-start request succeeds.
        var copyCfg = CopyCfgHelper.Instance.GetCopyCfg(copyId);
        GCompEmbattleLogic.Instance.ShowView(copyCfg);
        GCompEmbattleLogic.Instance.SetSaveTeamAction(GCompTeamCreationLogic.Instance.ReqTeamEmbattleChange);
    }

    /// <summary>
    /// 布阵海选赛
    /// </summary>
    public static void EmbattleForRandomMatch()
    {
        var copyCfg = CopyCfgHelper.Instance.GetCopyCfg(copyId);
        GCompEmbattleLogic.Instance.ShowView(copyCfg);
        // Same flow as EmbattleForTeam, except that the confirmed formation starts a random match.
        GCompEmbattleLogic.Instance.SetSaveTeamAction(GCompTeamMatchingLogic.Instance.StartRandomMatch);
    }

    /// <summary>
    /// 布阵个人秀对抗赛
    /// </summary>
    public static void EmbattleForPersonalMatch()
    {
        var copyCfg = CopyCfgHelper.Instance.GetCopyCfg(copyId);
        GCompEmbattleLogic.Instance.ShowView(copyCfg);
        GCompEmbattleLogic.Instance.SetSaveTeamAction(GCompPersonalMatchingLogic.Instance.StartPersonalMatching);
    }

    /// <summary>
    /// 这里只需要发起开始战斗的请求，不需要真的开战，
    /// 战斗有赛程自动推送
    /// </summary>
    private static System.Action<string, string> onBattleStartSuccess;
    public static void ToBattle(System.Action hasRspAct = null)
    {
        // The handler is built once and kept in the static field, so later calls reuse the same
        // handler; += on the null field creates it.
        if (onBattleStartSuccess == null)
        {
            onBattleStartSuccess +=
                (string myArmyInfo, string enemyArmyInfo) =>
                {
                    var copyCfg = CopyCfgHelper.Instance.GetCopyCfg(copyId);
                    System.Collections.Generic.List<tagRoleData> roleList = GCompEmbattleLogic.Instance.GetSelectList();
                    BattleDataMgr.Instance.SetBattleItem(new System.Collections.Generic.List<string>());
                    BattleDataMgr.Instance.SetBattleData(copyCfg, 0);
                    // Both armies arrive as JSON strings in the start response and are parsed
                    // before entering the GroupPrepare scene.
                    BattleDataMgr.Instance.SetBattleRoleData(ArmyInfo.fromJson(myArmyInfo));
                    BattleDataMgr.Instance.SetBattleEnemyData(ArmyInfo.fromJson(enemyArmyInfo));
                    BattleDataMgr.Instance.EnterBattle(copyCfg.levelID, GameFramework.GameSceneType.GroupPrepare);
                };
        }
        // hasRspAct fills both callback parameters that follow the success handler.
        NetMsg_GroupCompetitionBattle.SendGCBattleStartRequest(onBattleStartSuccess, hasRspAct, hasRspAct);
    }

    /// <summary>
    /// 独家处理个人赛战斗结果
    /// </summary>
    public static void HandleBattleGroupCompetitionResult(bool isWin, int remainTime, System.Collections.Generic.IEnumerable<HurtValue> hurtData)
    {
        // A win maps to WIN; otherwise no time left means DRAW and time left means LOSE, e.g.
        // remainTime 0 gives DRAW and remainTime 12 gives LOSE.
        groupCompetition.GCBattleResult br = isWin
            ? groupCompetition.GCBattleResult.WIN
            : remainTime <= 0 ? groupCompetition.GCBattleResult.DRAW : groupCompetition.GCBattleResult.LOSE;
        NetMsg_GroupCompetitionBattle.SendBattleEndRequest(br,
                                        () =>
                                        {
                                            // The same rule is applied again with the client enum,
                                            // in the end request's callback, to pick what the
                                            // result view shows.
                                            GCompBattleResult mResult =
                                                isWin ? GCompBattleResult.Win : remainTime <= 0 ? GCompBattleResult.Draw : GCompBattleResult.Lose;
                                            GCompBattleResultLogic.Instance.ShowView(mResult);
                                        });
    }
}
