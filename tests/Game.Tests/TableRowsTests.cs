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
        // A level 30 role in the main city as the server syncs what its team setup reads: its fighting value and its
        // model (1001), beside the login sync's magic weapon at level 1.
        internal static GameSession InMainCityReadyToFight()
        {
            GameSession s = ModesTests.InMainCityAsRole(30, 30);
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleAttrData, DataSyn.eSynOpType.UpdateSingle,
                "{\"heroId\":\"r-player1\",\"fighting\":1200}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                "{\"id\":\"r-player1\",\"careerType\":1,\"modeId\":1001,\"level\":30,\"starLevel\":1,\"qualityId\":\"1_1\"}"));
            s.StepUntil(() => NSGameData.GameData.GetAttrDatabyDataHolder("r-player1") != null && NSGameData.GameData.MainRole.TemplateId == "1001_1"
                && NSGameData.GameData.MainRole.GetMagic().getExtendAttr(ItemBag.EItemAttributeType.Magic_Level) == "1");
            return s;
        }

        // The battle tower's challenge opens the floor's view on the server's copy (70101, level type 7, its wave
        // 70101_1); its battle button sets up the team, whose battle button asks to start the floor (CHALLENGE_START),
        // enters the floor's battle and, the battle won, sends the floor's end (CHALLENGE_END) and shows the win view.
        [Fact]
        public void BattleTowerFloorFightStartsAndEndsWithItsResultSent()
        {
            battle.PlayerMgr.Instance.Reset();
            battle.BattleRoleControl.Instance.Clean();
            using (GameSession s = InMainCityReadyToFight())
            {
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

        // The battle tower's boss: the server's boss (boss table 70201, named as the Wolf King it fights) shows in its slot with its time left; its
        // challenge opens the boss copy's details, whose team's battle button asks to start the boss (CHALLENGE_BOSS_START) and
        // fights copy 70201 (level type 25, its wave 70201_1: the Wolf King); won or lost, the boss's end (CHALLENGE_BOSS_END)
        // is sent with the boss and the result, and the result view shows.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void BattleTowerBossFightEndsWithTheBossesEndSent(bool win)
        {
            battle.PlayerMgr.Instance.Reset();
            battle.BattleRoleControl.Instance.Clean();
            using (GameSession s = InMainCityReadyToFight())
            {
                var bodies = new Dictionary<BattleTowerServer.ERequestType, ProtoBuf.IExtensible>
                {
                    { BattleTowerServer.ERequestType.CHALLENGE_BOSS_END, new BattleTowerServer.ChallengeBossEndRspMsg() },
                };
                var sent = ModesLastTests.BattleTower(s, bodies);
                BattleServer.BattleServerResponse army = new BattleServer.BattleServerResponse { resultType = BattleServer.EBattleServerResultType.Success };
                army.myArmyInfo.Add("{\"heroList\":[" + ModesTests.ArmyHero("h1", 1101) + "]}");
                s.Reply(MsgDef.Command.BATTLE_SVR_REQ, army);
                BattleTowerServer.OpenMainViewRspMsg open = new BattleTowerServer.OpenMainViewRspMsg { highestFloor = 5, leftResetTimes = 1 };
                open.bossInfoMsg.Add(new BattleTowerServer.BossInfoMsg { bossId = 9, bossCfgId = 70201, bossRemainTime = 5400, bossInFloor = 1 });
                Transform boss = ModesLastTests.OpenBattleTower(s, open, bodies).Find("ZuoBian_1/Boss_Table/Boss_0");

                Assert.Equal("Wolf King", boss.Find("Label").GetComponent<UILabel>().text);
                Assert.Matches(@"^01:[23]\d:\d\d left$", boss.Find("LabelTime").GetComponent<UILabel>().text);
                Assert.True(UICamera.Click(boss.Find("BackBtn").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.CopyLevelDetailsView));
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.CopyLevelDetailsView).transform.Find("EnterMercConfig").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.EmbattleView));
                Assert.True(UICamera.Click(ModesTests.FindIn(UIManager.Instance.GetView(ViewID.EmbattleView).transform, "FuncKey").gameObject));
                s.StepUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "200101" && battle.PlayerMgr.Instance.GetPlayerList().Count > 0
                    && battle.PlayerMgr.Instance.GetMonsterList().Count > 0);
                Assert.Equal(9, ModesLastTests.Body<BattleTowerServer.ChallengeBossStartReqMsg>(sent, BattleTowerServer.ERequestType.CHALLENGE_BOSS_START).bossId);
                Assert.Equal(70201, battle.BattleInfo.Instance.CopyID);
                Assert.Equal(CopyType.COPY_TYPE_BattleTower_Boss, battle.BattleInfo.Instance.LevelType);
                Assert.Equal(new[] { "Wolf King" }, battle.PlayerMgr.Instance.GetMonsterList().Select(m => battle.MonsterCfgMgr.Instance.GetById(m.TemplateId).name).ToArray());
                s.StepUntil(() => Time.time > 1f);
                UIEventSystem.UIEventMgr.Raise(battle.BattleEnums.eBattleStatus.ImmedSettle.ToString(),
                    win ? battle.BattleEnums.eBattleStatus.Win : battle.BattleEnums.eBattleStatus.Lose);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.BattleResultView) && ModesLastTests.Sent(sent, BattleTowerServer.ERequestType.CHALLENGE_BOSS_END));

                BattleTowerServer.ChallengeBossEndReqMsg end = ModesLastTests.Body<BattleTowerServer.ChallengeBossEndReqMsg>(sent, BattleTowerServer.ERequestType.CHALLENGE_BOSS_END);
                Assert.Equal(9, end.bossId);
                Assert.Equal(win, end.result);
                Assert.False(ModesLastTests.Sent(sent, BattleTowerServer.ERequestType.CHALLENGE_END));
                BattleRun.Leave(s);
            }
        }

        // The server's answers on a trial card's way: the trials' attempts, the copy's team, our army (hero h1, 1101) and the
        // result's reply.
        static void AnswerTrialFight(GameSession s, CopyTrialService.MsgTrialResponse trials)
        {
            s.Reply(MsgDef.Command.TRIAL, trials);
            s.Reply(MsgDef.Command.Copy_Request_Cmd, new CopyService.MsgCopyResponse { eResultType = CopyService.EResultType.Team });
            BattleServer.BattleServerResponse army = new BattleServer.BattleServerResponse { resultType = BattleServer.EBattleServerResultType.Success };
            army.myArmyInfo.Add("{\"heroList\":[" + PveBattleGameTests.Hero("h1", 1101, 300, "100101_1", "100102_1") + "]}");
            s.Reply(MsgDef.Command.BATTLE_SVR_REQ, army);
            s.Reply(MsgDef.Command.Copy_Result_REQ, new CopyService.MsgCopyResponse { eResultType = CopyService.EResultType.BATTLE_CLEAR,
                tagBattleClearingResult = new CopyService.TagBattleClearingResult() });
        }

        // The trial of stars' easy card (copy 20101, level type 2) enters through the trial embattle; the battle
        // fights the copy's wave (20101_1, a wolf) under the AI to the win, whose result goes to the server
        // (Copy_Result_REQ) and whose reply shows the win view.
        [Fact]
        public void TrialBattleFightsItsWaveToTheEndAndSendsTheResult()
        {
            battle.PlayerMgr.Instance.Reset();
            battle.BattleRoleControl.Instance.Clean();
            using (GameSession s = InMainCityReadyToFight())
            {
                CopyTrialService.MsgTrialResponse trials = new CopyTrialService.MsgTrialResponse
                {
                    trialType = CopyTrialService.eTrialType.TRIAL_TYPE_TRIAL,
                    trialResultType = CopyTrialService.eTrialResultType.SUCCESS
                };
                trials.trialData.Add(new CopyTrialService.TrialData { infoId = 201, copyCount = 2, resetCount = 0 });
                AnswerTrialFight(s, trials);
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

        // The month-card welfare copy: its exercise tile (copy type 3) asks for the fortune trial (TRAIL_VALLEY); its card
        // (copy 30101, level type 3) enters through the trial embattle and is fought in the fortune mode: the wolf's hits drop
        // gold (FortuneDamage) and its death a chest of 100 (FortuneDrop); the result sent carries the gold and the damage, and
        // the fortune result view shows the gold with its share of the copy's most and that share's grade (FortuneResult).
        [Fact]
        public void WelfareCopyIsFoughtForGoldAndItsResultShown()
        {
            battle.PlayerMgr.Instance.Reset();
            battle.BattleRoleControl.Instance.Clean();
            using (GameSession s = InMainCityReadyToFight())
            {
                CopyTrialService.MsgTrialResponse trials = new CopyTrialService.MsgTrialResponse { trialResultType = CopyTrialService.eTrialResultType.SUCCESS };
                trials.trialData.Add(new CopyTrialService.TrialData { infoId = 301, copyCount = 2, resetCount = 0 });
                AnswerTrialFight(s, trials);

                Assert.True(UICamera.Click(ModesTests.FindIn(ModesTests.OpenExercise(s).transform, "PveItem_5").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIPVETrial2));
                CopyTrialService.MsgTrialRequest asked = s.Request<CopyTrialService.MsgTrialRequest>(MsgDef.Command.TRIAL);
                Assert.Equal(CopyTrialService.eTrialType.TRAIL_VALLEY, asked.trialType);
                Assert.Equal(CopyType.COPY_TYPE_FORTUNE, asked.copyType);
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UIPVETrial2).transform.Find("offset/Scroll View/NanDu/PART_Degree1").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIPVETrialIntro));
                // The intro lists the copy's drop (its gold) and its monster (a wolf).
                Transform intro = UIManager.Instance.GetView(ViewID.UIPVETrialIntro).transform;
                Assert.Equal(new[] { 1, 1 }, new[] { "offset/ItemGrid", "offset/TableEnemy" }.Select(p => intro.Find(p).childCount));
                Assert.True(UICamera.Click(intro.Find("offset/BtnEnter").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.EmbattleView));
                Assert.True(UICamera.Click(ModesTests.FindIn(UIManager.Instance.GetView(ViewID.EmbattleView).transform, "FuncKey").gameObject));
                s.StepUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "200101");
                Assert.Equal(battle.eBattleMode.FORTUNE, battle.BattleInfo.Instance.battleMode);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_Win_Fortune) && s.Count(MsgDef.Command.Copy_Result_REQ) == 1, 120);

                CopyService.MsgCopyRequest result = s.Request<CopyService.MsgCopyRequest>(MsgDef.Command.Copy_Result_REQ);
                Assert.Equal(30101, result.tagBattleData.levelId);
                CopyService.FortuneResult fortune = result.tagBattleData.fortuneResult;
                // The chest's 100 and a few of the hits (a gold a hundred damage), a share of the copy's 200 past half: grade b.
                Assert.InRange(fortune.gainGoldCount, 101, 149);
                Assert.True(fortune.totalHurt >= 300);
                Assert.Equal(fortune.gainGoldCount / 200f, fortune.gainGoldPercent);
                Transform win = UIManager.Instance.GetView(ViewID.UI_Win_Fortune).transform.Find("offset");
                Assert.Equal(fortune.gainGoldCount.ToString(), win.Find("Win/GetGold/number").GetComponent<UILabel>().text);
                Assert.Equal((int)(fortune.gainGoldPercent * 100) + "%", win.Find("Win/GoldProportion/number").GetComponent<UILabel>().text);
                Assert.Equal("grade_b", win.Find("Part_WinSign/bg_star1/shengli").GetComponent<UISprite>().spriteName);
                // The wave's wolf, killed, is counted in the result sent and shown.
                Assert.Equal(1, fortune.killMonsterCount);
                Assert.Equal("1", win.Find("Win/MonsterNum").GetComponent<UILabel>().text);
                BattleRun.Leave(s);
            }
        }

        // The tower's chests: floor 2's, not yet beaten, shows the gold of its row in the tower award table (floor 2
        // from level 1: 200) with its first-pass part; floor 1's, beaten, claims its award (GET_AWARD), and the server's
        // 15 brave coins (special item 6) show in the reward view.
        [Fact]
        public void TowerChestsShowTheirRewards()
        {
            using (GameSession s = ModesTests.InMainCityAsRole(30, 30))
            {
                s.Socket.SetReply(MsgDef.Command.TOWER, r =>
                {
                    TowerService.MsgTowerRequest req = ProtoBuf.Serializer.Deserialize<TowerService.MsgTowerRequest>(new System.IO.MemoryStream(r.body.serialized_content ?? new byte[0]));
                    TowerService.MsgTowerResponse rsp = new TowerService.MsgTowerResponse { towerType = req.towerType, towerID = req.towerID };
                    rsp.towerData = new TowerService.TagTowerData { currTowerID = 1 };
                    for (int i = 0; i < 15; i++)
                    {
                        rsp.towerData.towerOpenList.Add(i < 2);
                        rsp.towerData.towerBeatList.Add(i == 0);
                        rsp.towerData.towerFirstList.Add(i > 0);
                        rsp.towerData.towerGetArardList.Add(i == 0 && req.towerType == TowerService.eTowerType.GET_AWARD);
                        rsp.towerData.headInfos.Add(new TowerService.TagTowerHeadInfo { towerId = i, headImage = "1" });
                    }
                    if (req.towerType == TowerService.eTowerType.GET_AWARD) rsp.awardListStr = "6_15";
                    return rsp;
                });
                Assert.True(UICamera.Click(ModesTests.FindIn(ModesTests.OpenExercise(s).transform, "PveItem_1").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UITowerView));
                Transform dian = UIManager.Instance.GetView(ViewID.UITowerView).transform.Find("mapContent/mapScroll/map/Dian");
                GameObject gift = dian.Find("openTowerItem1/gift").gameObject;
                s.StepUntil(() => gift.activeInHierarchy && UIEventListener.Get(gift).onClick != null);

                Assert.True(UICamera.Click(gift));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UITowerUnknowGift));
                Transform unknown = UIManager.Instance.GetView(ViewID.UITowerUnknowGift).transform;
                Assert.Equal("200", unknown.Find("offset/goldNum").GetComponent<UILabel>().text);
                Assert.True(unknown.Find("offset/firstGift").gameObject.activeSelf);
                UIManager.Instance.CloseView(ViewID.UITowerUnknowGift);

                Assert.True(UICamera.Click(dian.Find("openTowerItem0/gift").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIRewardInfo));
                Assert.Equal(0, s.Requests<TowerService.MsgTowerRequest>(MsgDef.Command.TOWER).Last().towerID);
                Transform reward = UIManager.Instance.GetView(ViewID.UIRewardInfo).transform;
                s.StepUntil(() => reward.GetComponentsInChildren<PartRewardItem>().Length == 1);
                PartRewardItem coins = reward.GetComponentInChildren<PartRewardItem>();
                Assert.Equal("15", coins.transform.Find("Count").GetComponent<UILabel>().text);
                Assert.Contains("Brave coin", coins.transform.Find("Name").GetComponent<UILabel>().text);
            }
        }

        // The fashion view lists the table's suits; the plain suit's try puts it on the model, its buy opens the
        // buy view on the server's plans (7 days for 100 gold, 30 for 300), the first marked as chosen, whose confirm
        // asks the server to buy it (FASHION buy) and the reply shows the bought tip.
        [Fact]
        public void FashionBoughtFromTheViewsList()
        {
            using (GameSession s = HeroesGameTests.InMainCityWearing())
            {
                HeroesGameTests.SyncHeroes(s);
                FashionService.FashionResponse plans = new FashionService.FashionResponse { eventType = FashionService.FashionEventType.getFashiondata, error = ErrorService.ErrorType.SUCCESS };
                plans.fashionCommon = new FashionService.FashionCommon { buyRenewCfg = new FashionService.FashionBuyRenewCfg() };
                FashionService.FashionBuyRenew suit = new FashionService.FashionBuyRenew { fashionId = 101 };
                suit.buyCfg.Add(new FashionService.PayCfg { day = 7, payment = 100, coinType = (int)eSpecialItemId.Gold, planId = "7d" });
                suit.buyCfg.Add(new FashionService.PayCfg { day = 30, payment = 300, coinType = (int)eSpecialItemId.Gold, planId = "30d" });
                plans.fashionCommon.buyRenewCfg.buyRenewList.Add(suit);
                s.Socket.Push(MsgDef.Command.FASHION, plans);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update, "{\"coin\":0,\"gold\":500}"));
                // The role's general privileges as the server pushes them: buying fashion enabled.
                Privilege.AllPrivilege privileges = new Privilege.AllPrivilege { general = new Privilege.PrivilegeProperty() };
                privileges.general.kv.Add(new Privilege.PrivilegeValue { name = "btn_fashion", value = "true", chargeType = "vip0" });
                s.Socket.Push(MsgDef.Command.SYS_PRIVILEGE, privileges);
                // The role's fashions as the server syncs them: none owned.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.FASHION, DataSyn.eSynOpType.UpdateList));
                s.StepUntil(() => NSGameData.GameData.MainRole.Gold == 500 && NetMsg_Fashion.BuyRenewConfig.Sample() != null
                    && FashionMgr.FashData.FashViewData.SuitItemSet(out _, FashionItem.FashSorter).Any() && Privilege.PrivilegeDataMgr.generalData.Sample() != null);
                FashionService.FashionResponse bought = new FashionService.FashionResponse { eventType = FashionService.FashionEventType.buy, error = ErrorService.ErrorType.SUCCESS };
                s.Reply(MsgDef.Command.FASHION, bought);

                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnFashion");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Fashion));
                s.Steps(3);
                Transform grid = UIManager.Instance.GetView(ViewID.Fashion).transform.Find("scrollView/Grid");
                Transform cell = grid.Cast<Transform>().Single(c => c.gameObject.activeSelf && c.Find("offset/Name").GetComponent<UILabel>().text.Contains("Plain suit"));
                Assert.Equal("100", cell.Find("offset/Diamonds/number").GetComponent<UILabel>().text);
                Assert.True(UICamera.Click(cell.Find("offset/tryBtn").gameObject));
                s.Steps(3);
                // The suit tried is on the view's model: the suit's model for the role's career and sex (fashion
                // resource table).
                RoleModel model = (RoleModel)typeof(UIFashion).GetField("roleModel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .GetValue(UIManager.Instance.GetView(ViewID.Fashion));
                Assert.StartsWith("1011", model.GetModelGO().name);
                Assert.True(cell.Find("offset/button_buy").gameObject.activeInHierarchy);
                Assert.True(UICamera.Click(cell.Find("offset/button_buy").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FashionRenew));
                s.Steps(3);
                // Only the first plan, chosen for the user, shows its mark.
                Transform rows = UIManager.Instance.GetView(ViewID.FashionRenew).transform.Find("offset/ScrollView/Grid");
                Assert.Equal(new[] { true, false }, rows.Cast<Transform>().Select(p => p.Find("bg/SelectIcon").gameObject.activeSelf).ToArray());
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.FashionRenew).transform.Find("offset/Sure").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips)
                    && s.Requests<FashionService.FashionRequest>(MsgDef.Command.FASHION).Any(r => r.eventType == FashionService.FashionEventType.buy));

                FashionService.FashionRequest sent = s.Request<FashionService.FashionRequest>(MsgDef.Command.FASHION);
                Assert.Equal(FashionService.FashionEventType.buy, sent.eventType);
                Assert.Equal(101, sent.fashionId);
                Assert.Equal("7d", sent.buyRenewPlanId);
            }
        }

        // A VIP 2 role's VIP button opens the VIP view on the next level's row: VIP 3 and the charge still to
        // its 500 gold; the privilege part shows VIP 2's privileges.
        [Fact]
        public void VipViewOfAVip2RoleShowsTheNextLevel()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // The packaged privilege table: no copy from the server.
                Assets.Script.NetMsg.NetMsg_Config.ServerConfigDic.Remove("PrivilegeCfg.csv");
                VipCfgHelper.Instance.ReLoad();
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"userId\":\"r-player1\",\"userName\":\"Hero1\",\"level\":10,\"zoneId\":7,\"vip\":2}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.eSyT_ChargeInfo, DataSyn.eSynOpType.SOT_UpdateSingle,
                    "{\"totalChargeGold\":320,\"isChargeOn\":true}"));
                s.StepUntil(() => NSGameData.GameData.MainRole.Vip == 2 && ChargeInfoHolder.Instance.get() != null && ChargeInfoHolder.Instance.get().TotalChargeGold == 320);
                s.Reply(MsgDef.Command.CHARGE_SERVICE_COMMON, new chargeProto.ChargeServiceCommonRspMsg { reqType = chargeProto.RequestType.GetChargeCfg, isSuccess = true });

                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnVip");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Vip));

                Transform view = UIManager.Instance.GetView(ViewID.Vip).transform;
                Assert.Equal("3", view.Find("offset/Label/vip/Label").GetComponent<UILabel>().text);
                Assert.Equal("180", view.Find("offset/Label/Label").GetComponent<UILabel>().text);
                Assert.Equal("320/500", view.Find("offset/Progress Bar/Label").GetComponent<UILabel>().text);
                // Its privilege lines in NGUI's colours: the table's c1/c2 markers filled with its colour pattern.
                Transform words = view.Find("offset/Privilege/Scroll View/Table");
                Assert.Contains("[ffffff]Buy power [ffff00]3[-] times[-]", words.GetComponentsInChildren<UILabel>(true).Select(l => l.text));
            }
        }

        // The task view lists the daily task the server marks done (101, "Win 3 copies", 100 gold); its click
        // claims it (taskMessage finish) and the server's success shows the task's reward in the reward view. That
        // view, the first of the process (the harness's fresh start), shows the 100 gold and its button, which closes it.
        [Fact]
        public void DailyTaskClaimedShowsItsReward()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Reply(MsgDef.Command.taskMessage, EconomyGameTests.TaskList(101, 1, 102, 0));
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnTask");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Task) && DailyActivityMgr.instance.AllTask.Count == 2);
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.Task).transform.Find("BtnDaily").gameObject));
                s.Steps(3);
                TaskService.MsgTaskResponse done = EconomyGameTests.TaskList(102, 0);
                done.responseType = TaskService.ETaskRequestType.eTQT_FINISH;
                done.resultType = TaskService.eTaskResultType.SUCCESS;
                done.TaskId = 101;
                s.Reply(MsgDef.Command.taskMessage, done);

                DailyTaskItem task = UIManager.Instance.GetView(ViewID.Task).GetComponentsInChildren<DailyTaskItem>(true).Single(t => t.name == "101_1");
                Assert.True(UICamera.Click(task.gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIRewardInfo));

                TaskService.MsgTaskRequest claim = s.Request<TaskService.MsgTaskRequest>(MsgDef.Command.taskMessage);
                Assert.Equal(TaskService.ETaskRequestType.eTQT_FINISH, claim.requestType);
                Assert.Equal(101, claim.TaskId);

                Transform reward = UIManager.Instance.GetView(ViewID.UIRewardInfo).transform;
                GameObject button = reward.Find("BtnReward").gameObject;
                s.StepUntil(() => button.activeSelf && reward.GetComponentsInChildren<PartRewardItem>().Length == 1);
                Assert.Equal("100", reward.GetComponentInChildren<PartRewardItem>().transform.Find("Count").GetComponent<UILabel>().text);
                Assert.True(UICamera.Click(button));
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.UIRewardInfo));
            }
        }

        // The task view's task tab lists the tasks the server syncs (task table rows 1001 and 1002): the claimable
        // one first with its title, description and reward (100 gold), the undone one with its goto button.
        [Fact]
        public void TaskListShowsTheSyncedTasksTitlesAndRewards()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.Task, DataSyn.eSynOpType.UPDATE_LIST,
                    "{\"taskId\":1002,\"drawState\":0,\"curProgress\":0,\"totalProgress\":1,\"finishType\":10}",
                    "{\"taskId\":1001,\"drawState\":1,\"curProgress\":15,\"totalProgress\":15,\"finishType\":1}"));
                s.StepUntil(() => NSGameData.GameData.Instance.TaskItemHolder.TaskItemMap.Count == 2);
                s.Reply(MsgDef.Command.taskMessage, EconomyGameTests.TaskList());
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnTask");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Task));
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.Task).transform.Find("BtnTask").gameObject));
                s.Steps(3);

                PartTaskItem[] rows = UIManager.Instance.GetView(ViewID.Task).GetComponentsInChildren<PartTaskItem>(true);
                Assert.Equal(new[] { 1001, 1002 }, rows.Select(r => r.Task.TaskId).ToArray());
                Assert.Equal("Level 15", rows[0].transform.Find("title").GetComponent<UILabel>().text);
                Assert.Equal("Raise your role to level 15", rows[0].transform.Find("desc").GetComponent<UILabel>().text);
                Assert.Equal("X100", rows[0].transform.Find("rewardList").GetComponentInChildren<PartTaskItemReward>().transform.Find("count").GetComponent<UILabel>().text);
                Assert.True(rows[0].transform.Find("TaskState/finish").gameObject.activeSelf);
                Assert.Equal("Stage 1-2", rows[1].transform.Find("title").GetComponent<UILabel>().text);
                Assert.True(rows[1].transform.Find("TaskState/skipBtn").gameObject.activeSelf);
            }
        }

        // The guide's weak guide 1: step 101's FAQ button opens the FAQ view, and step 102's hand points at the FAQ
        // view's hero tab by its full path (the first "Hero" under the UI root is another view's); a touch on the
        // tab finishes the step and the guide.
        [Fact]
        public void GuideStep102FinishesOnTheFaqViewsHeroTab()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                CONFIG_Guidance.Guidance guide = CONFIG_Guidance.Guidance.GetByKey(1);
                GameObject faq = GuideTests.FuncButton(FrameworkJobTests.OpenSettings(s), "Questions");
                GuideTests.GuideHandAt(s, faq);
                Assert.Same(GuideTests.Overlay(), UICamera.Tap(GuideTests.OnScreen(faq)));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_FAQ));
                Assert.Equal(102, guide.getCurrentAct().key);

                GameObject hero = UIManager.Instance.GetView(ViewID.UI_FAQ).transform.Find("offset/Table/Hero").gameObject;
                GuideTests.GuideHandAt(s, hero);
                Assert.Same(GuideTests.Overlay(), UICamera.Tap(GuideTests.OnScreen(hero)));
                s.StepUntil(() => guide.progress == 2);
                Assert.False(GuideView.GuidanceView.isGuiding());
            }
        }
    }
}
