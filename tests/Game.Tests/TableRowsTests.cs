using System.Collections.Generic;
using System.Linq;
using GameFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Jobs that stopped on a table row the shipped tables lacked, each run through its own buttons to its result.
    /// </summary>
    [Collection("Game")]
    public class TableRowsTests
    {
        // The battle tower's challenge opens the floor's view on the server's copy (70101, level type 7, its wave
        // 70101_1); its battle button sets up the team, whose battle button asks to start the floor (CHALLENGE_START),
        // enters the floor's battle and, the battle won, sends the floor's end (CHALLENGE_END) and shows the win view.
        [Fact]
        public void BattleTowerFloorFightStartsAndEndsWithItsResultSent()
        {
            battle.PlayerMgr.Instance.Reset();
            battle.BattleRoleControl.Instance.Clean();
            using (GameSession s = ModesTests.InMainCityAsRole(30, 30))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleAttrData, DataSyn.eSynOpType.UpdateSingle,
                    "{\"heroId\":\"r-player1\",\"fighting\":1200}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"r-player1\",\"careerType\":1,\"modeId\":1001,\"level\":30,\"starLevel\":1,\"qualityId\":\"1\"}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.MagicData, DataSyn.eSynOpType.E_SYN_UPDATE,
                    "{\"id\":\"m-player1\",\"modelId\":602001,\"allExtendAttr\":{\"27\":\"1\"}}"));
                s.StepUntil(() => NSGameData.GameData.GetAttrDatabyDataHolder("r-player1") != null && NSGameData.GameData.MainRole.TemplateId == "1001_1"
                    && NSGameData.GameData.MainRole.GetMagic().getExtendAttr(ItemBag.EItemAttributeType.MAGIC_NUM) == "1");
                var bodies = new Dictionary<BattleTowerServer.ERequestType, ProtoBuf.IExtensible>
                {
                    { BattleTowerServer.ERequestType.OPEN_CHALLENGE_VIEW, new BattleTowerServer.OpenChallengeViewRspMsg { groupId = 1, copyId = 70101 } },
                    { BattleTowerServer.ERequestType.CHALLENGE_START, new BattleTowerServer.ChallengeStartRspMsg { copyId = 70101 } },
                    { BattleTowerServer.ERequestType.CHALLENGE_END, new BattleTowerServer.ChallengeEndRspMsg() },
                };
                var sent = ModesLastTests.BattleTower(s, bodies);
                BattleServer.BattleServerResponse army = new BattleServer.BattleServerResponse { resultType = BattleServer.EBattleServerResultType.Success };
                army.myArmyInfo.Add("{\"heroList\":[" + ModesTests.ArmyHero("h1", 1101) + "]}");
                s.Reply(MsgDef.Command.BATTLE_SVR_REQ, army);
                Transform main = ModesLastTests.OpenBattleTower(s, new BattleTowerServer.OpenMainViewRspMsg { highestFloor = 0, leftResetTimes = 1 }, bodies);

                Assert.True(UICamera.Click(main.Find("JinRu/BackBtn1").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.BattleTowerMainIntoView));
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.BattleTowerMainIntoView).transform.Find("BtnContainer/BattleBtn").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.EmbattleView));
                Assert.True(UICamera.Click(ModesTests.FindIn(UIManager.Instance.GetView(ViewID.EmbattleView).transform, "FuncKey").gameObject));
                s.StepUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "200101" && battle.PlayerMgr.Instance.GetPlayerList().Count > 0
                    && battle.PlayerMgr.Instance.GetMonsterList().Count > 0);
                Assert.Equal(70101, battle.BattleInfo.Instance.CopyID);
                Assert.Equal(70101, ModesLastTests.Body<BattleTowerServer.ChallengeStartReqMsg>(sent, BattleTowerServer.ERequestType.CHALLENGE_START).copyId);
                s.StepUntil(() => Time.time > 1f);
                UIEventSystem.UIEventMgr.Raise(battle.BattleEnums.eBattleStatus.ImmedSettle.ToString(), battle.BattleEnums.eBattleStatus.Win);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.BattleResultView) && ModesLastTests.Sent(sent, BattleTowerServer.ERequestType.CHALLENGE_END));

                Assert.True(ModesLastTests.Body<BattleTowerServer.ChallengeEndReqMsg>(sent, BattleTowerServer.ERequestType.CHALLENGE_END).result);
                BattleRun.Leave(s);
            }
        }

        // The trial of stars' easy card (copy 20101, level type 2) enters through the trial embattle; the battle
        // fights the copy's wave (20101_1, a wolf) under the AI to the win, whose result goes to the server
        // (Copy_Result_REQ) and whose reply shows the win view.
        [Fact]
        public void TrialBattleFightsItsWaveToTheEndAndSendsTheResult()
        {
            battle.PlayerMgr.Instance.Reset();
            battle.BattleRoleControl.Instance.Clean();
            using (GameSession s = ModesTests.InMainCityAsRole(30, 30))
            {
                CopyTrialService.MsgTrialResponse trials = new CopyTrialService.MsgTrialResponse
                {
                    trialType = CopyTrialService.eTrialType.TRIAL_TYPE_TRIAL,
                    trialResultType = CopyTrialService.eTrialResultType.SUCCESS
                };
                trials.trialData.Add(new CopyTrialService.TrialData { infoId = 201, copyCount = 2, resetCount = 0 });
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleAttrData, DataSyn.eSynOpType.UpdateSingle,
                    "{\"heroId\":\"r-player1\",\"fighting\":1200}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"r-player1\",\"careerType\":1,\"modeId\":1001,\"level\":30,\"starLevel\":1,\"qualityId\":\"1\"}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.MagicData, DataSyn.eSynOpType.E_SYN_UPDATE,
                    "{\"id\":\"m-player1\",\"modelId\":602001,\"allExtendAttr\":{\"27\":\"1\"}}"));
                s.StepUntil(() => NSGameData.GameData.GetAttrDatabyDataHolder("r-player1") != null && NSGameData.GameData.MainRole.TemplateId == "1001_1"
                    && NSGameData.GameData.MainRole.GetMagic().getExtendAttr(ItemBag.EItemAttributeType.MAGIC_NUM) == "1");
                s.Reply(MsgDef.Command.TRIAL, trials);
                s.Reply(MsgDef.Command.Copy_Request_Cmd, new CopyService.MsgCopyResponse { eResultType = CopyService.EResultType.Team });
                BattleServer.BattleServerResponse army = new BattleServer.BattleServerResponse { resultType = BattleServer.EBattleServerResultType.Success };
                army.myArmyInfo.Add("{\"heroList\":[" + PveBattleGameTests.Hero("h1", 1101, 300, "100101", "100102") + "]}");
                s.Reply(MsgDef.Command.BATTLE_SVR_REQ, army);
                s.Reply(MsgDef.Command.Copy_Result_REQ, new CopyService.MsgCopyResponse { eResultType = CopyService.EResultType.BATTLE_CLEAR,
                    tagBattleClearingResult = new CopyService.TagBattleClearingResult() });
                object settled = null;
                int monsters = 0;
                System.Action stop = UIEventSystem.UIEventMgr.Register(battle.BattleEnums.eBattleStatus.Settle.ToString(), (type, status) => settled = status);
                try
                {
                    Assert.True(UICamera.Click(ModesTests.FindIn(ModesTests.OpenExercise(s).transform, "PveItem_0").gameObject));
                    s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIPVETrial2));
                    Transform offset = UIManager.Instance.GetView(ViewID.UIPVETrial2).transform.Find("offset");
                    Assert.True(UICamera.Click(offset.Find("Scroll View/NanDu/PART_Degree1").gameObject));
                    s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIPVETrialIntro));
                    Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UIPVETrialIntro).transform.Find("offset/BtnEnter").gameObject));
                    s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.EmbattleView));
                    Assert.True(UICamera.Click(ModesTests.FindIn(UIManager.Instance.GetView(ViewID.EmbattleView).transform, "FuncKey").gameObject));
                    s.StepUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "200101");
                    Assert.Equal(20101, battle.BattleInfo.Instance.CopyID);
                    s.StepUntil(() =>
                    {
                        monsters = System.Math.Max(monsters, battle.PlayerMgr.Instance.GetMonsterList().Count);
                        return settled != null;
                    }, 120);
                    s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.BattleResultView) && s.Count(MsgDef.Command.Copy_Result_REQ) == 1);
                }
                finally
                {
                    stop();
                }

                Assert.Equal(1, monsters);
                Assert.Equal(battle.BattleEnums.eBattleStatus.Win, settled);
                CopyService.MsgCopyRequest result = s.Request<CopyService.MsgCopyRequest>(MsgDef.Command.Copy_Result_REQ);
                Assert.Equal(20101, result.tagBattleData.levelId);
                Assert.Equal(CopyService.EBattleStatus.WIN, result.tagBattleData.battleStatus);
                BattleRun.Leave(s);
            }
        }
    }
}
