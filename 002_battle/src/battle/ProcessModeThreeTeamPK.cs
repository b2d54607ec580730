/*
 * Three-team mode that adds PorcessTurnRoundThreeTeam, so defeated teams are replaced between
 * rounds, and uses its own time-up and status checkers. OnStart disables CameraMgr's component,
 * and each round start shows the battle view.
 */
namespace battle
{
    /// <summary>
    /// 三队伍对战流程模块
    /// </summary>
    public class ProcessModeThreeTeamPK : PorcessModeBase
    {
        public ProcessModeThreeTeamPK()
        {
            AddProcess(new ProcessBeginBattle());
            AddProcess(new ProcessEnterRoles());
            AddProcess(new ProcessFight());
            AddProcess(new PorcessTurnRoundThreeTeam());
            AddProcess(new ProcessRunForBattle());
            AddProcess(new ProcessSettle());
            timeUpChecker = new ThreeTeamTimeUpChecker();
            statusChecker = new ThreeTeamPKChecker();
        }

        protected override void InitBeginData()
        {
            base.InitBeginData();
            // Whether another round follows is decided in PorcessTurnRoundThreeTeam from the state
            // of the teams, not from this count.
            BattleInfo.Instance.TotalRound = int.MaxValue;
        }

        public override void OnStart()
        {
            base.OnStart();
            CameraMgr.Instance.enabled = false;
            DamageModeControl.SetMode(new DefaultDamageMode());
            ResultDataControl.SetMode(new DefaultResultData());
        }

        public override void OnRoundBegin()
        {
            base.OnRoundBegin();
            UIBattleMgr.instance.ShowBattleView();
        }
    }
}
