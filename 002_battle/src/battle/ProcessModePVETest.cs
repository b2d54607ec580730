
/*
 * PVE-style mode without plot or settle steps, using PVETestStatusChecker. Like ProcessModePVE it
 * initialises and ticks PlotStatusMgr and the drop boxes. It forces the local PVE scene type
 * during config, so team generation uses it. After each round's base setup it asks
 * TestBattlePVEData to set up test enemies.
 */
namespace battle
{
    public class ProcessModePVETest : PorcessModeBase
    {
        public ProcessModePVETest()
        {
            AddProcess(new ProcessBeginBattle());
            AddProcess(new ProcessBossEnter());
            AddProcess(new ProcessEnterRoles());
            AddProcess(new ProcessFight());
            AddProcess(new ProcessRunForBattle());
            timeUpChecker = new DefaultTimeUpChecker();
            statusChecker = new PVETestStatusChecker();
        }

        public override void AlwaysUpdate()
        {
            base.AlwaysUpdate();
            PlotStatusMgr.Instance.OnUpdate();
            DropBoxMgr.instance.OnUpdate();
        }

        public override void OnStart()
        {
            base.OnStart();
            DamageModeControl.SetMode(new DefaultDamageMode());
            ResultDataControl.SetMode(new DefaultResultData());
            PlotStatusMgr.Instance.Init();
        }

        protected override void InitConfig(int round)
        {
            base.InitConfig(round);
            BattleInfo.Instance.SceneType = BattleSceneType.PVE_NORMAL_LOCAL;
        }

        public override void OnRoundBegin()
        {
            base.OnRoundBegin();
            MySingleton<TestBattlePVEData>.instance.InitTestEnemy();
        }
    }
}
