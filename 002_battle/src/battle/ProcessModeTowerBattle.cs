/*
 * Tower mode that adds ProcessTurnRoundTowerMode and uses TowerStatusChecker. Its round count and
 * starting round come from the data sampled from BattleTowerDataMgr. OnStart disables CameraMgr's
 * component, and AlwaysUpdate ticks the drop boxes.
 */
using UnityEngine;

namespace battle
{
    public class ProcessModeTowerBattle : PorcessModeBase
    {
        public ProcessModeTowerBattle()
        {
            AddProcess(new ProcessBeginBattle());
            AddProcess(new ProcessEnterRoles());
            AddProcess(new ProcessFight());
            AddProcess(new ProcessRunForBattle());
            AddProcess(new ProcessSettle());
            AddProcess(new ProcessTurnRoundTowerMode());
            timeUpChecker = new DefaultTimeUpChecker();
            statusChecker = new TowerStatusChecker();
        }

        protected override void InitBeginData()
        {
            base.InitBeginData();

            BattleTower.IBattleTowerData battleTowerData = BattleTowerDataMgr.Instance.DataStream.Sample();
            BattleInfo.Instance.TotalRound = battleTowerData.battleTowerFloorSize;
        }

        protected override void InitConfig(int round)
        {
            // The round argument is ignored and stage config always loads for round 1.
            // CurrentRound is then set to MinFloor - 1; for example, MinFloor 5 gives CurrentRound
            // 4, so a later CurrentRound + 1 is 5.
            base.InitConfig(1);
            BattleTower.IBattleTowerData battleTowerData = BattleTowerDataMgr.Instance.DataStream.Sample();
            BattleInfo.Instance.TotalRound = battleTowerData.battleTowerFloorSize;
            BattleInfo.Instance.CurrentRound = battleTowerData.MinFloor - 1;
        }

        protected override void InitExtModule()
        {
            // Camera config is likewise fixed to round 1, whatever CurrentRound holds.
            StageControl.ChangeStageCamera(m_CopyId, 1);
        }

        public override void OnStart()
        {
            base.OnStart();
            DamageModeControl.SetMode(new DefaultDamageMode());
            ResultDataControl.SetMode(new DefaultResultData());
            //中断相机脚健
            CameraMgr.Instance.enabled = false;
        }

        public override void AlwaysUpdate()
        {
            base.AlwaysUpdate();
            DropBoxMgr.instance.OnUpdate();
        }
    }
}
