using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The world boss's fight to its end and the magic family's chest and buff exchange, from the
    /// main city as a player reaches them, against the server stand-in.
    /// </summary>
    [Collection("Game")]
    public class ModesMoreTests
    {
        private static T Body<T>(request.Request r) where T : class
        {
            return ProtoBuf.Serializer.Deserialize<T>(new System.IO.MemoryStream(r.body.serialized_content ?? new byte[0]));
        }

        // The requests of the command that match, once one is read (a reply can be handled before
        // the stand-in's record of its request is kept).
        private static List<T> SentAll<T>(GameSession s, MsgDef.Command command, Predicate<T> match) where T : class
        {
            s.StepUntil(() => s.Requests<T>(command).FindAll(match).Count > 0);
            return s.Requests<T>(command).FindAll(match);
        }

        private static Transform View(ViewID id)
        {
            return UIManager.Instance.GetView(id).transform;
        }

        private static string Label(Transform t, string path)
        {
            return t.Find(path).GetComponent<UILabel>().text;
        }

        // The role at level 30 with its coin and gold, its attributes synced (its magic weapon came with the login sync).
        private static GameSession InMainCityWith(int coin, int gold)
        {
            GameSession s = GameSession.InMainCity("player1", "Hero1", 30);
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                "{\"coin\":" + coin + ",\"gold\":" + gold + "}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleAttrData, DataSyn.eSynOpType.UpdateSingle, "{\"heroId\":\"r-player1\",\"fighting\":1200}"));
            s.StepUntil(() => NSGameData.GameData.MainRole.Gold == gold && NSGameData.GameData.MainRole.Coin == coin
                && NSGameData.GameData.GetAttrDatabyDataHolder("r-player1") != null && NSGameData.GameData.MainRole.GetMagic() != null);
            return s;
        }

        // An army as the game's servers send it: its leader (life, attack, skills; its life now full) and no heroes.
        private static string Army(string id, int model, int life, int attack, params string[] skills)
        {
            string list = "";
            for (int i = 0; i < skills.Length; i++)
                list += (i > 0 ? "," : "") + "{\"id\":\"" + skills[i] + "\",\"ownerId\":\"" + id + "\",\"skillId\":\"" + skills[i] + "\",\"level\":1,\"order\":" + i + ",\"skillRate\":1}";
            return "{\"player\":{\"roleBaseInfo\":{\"id\":\"" + id + "\",\"modeId\":" + model + ",\"level\":1,\"starLevel\":1,\"qualityId\":\"1_1\"},"
                + "\"attrData\":{\"life\":" + life + ",\"energy\":1000,\"physiqueAttack\":" + attack + ",\"spiritAttack\":" + attack
                + ",\"attackSpeed\":1000},\"curAttrData\":{\"id\":\"" + id + "\",\"curLife\":" + life + ",\"maxLife\":" + life + "},\"position\":0,\"skillList\":[" + list + "]},\"heroList\":[],"
                + "\"armyMagic\":{\"id\":\"m-" + id + "\",\"modelId\":602001,\"level\":1}}";
        }

        // The world boss's fight end: in the ready zone the boss opens the embattle, whose
        // battle button asks to begin the fight; the reply's armies (the boss, the synced monster
        // 200101 with the server's life, and the role, 1101) fight in the boss's battle (copy 200001,
        // a PVE fight, scene 200101) until the boss kills the role; the damage dealt meanwhile goes to
        // the server (FightUpdate), the end to the server (FightEnd), and the fight end view shows the
        // role's boss data as the server syncs it: the total damage, this fight's damage and its coin
        // reward. Back in the ready zone, a second fight that neither side can finish counts its clock
        // down from 01:30 and ends at time-up: FightEnd is sent and the fight end view shows.
        [Fact]
        public void WorldBossFightEndsWhenTheBossKillsTheRoleAndAtTimeUp()
        {
            int fights = 0;
            battle.PlayerMgr.Instance.Reset();
            battle.BattleRoleControl.Instance.Clean();
            using (GameSession s = InMainCityWith(100, 100))
            {
                s.Socket.SetReply(MsgDef.Command.WORLD_BOSS, r =>
                {
                    WorldBoss.CommonReqMsg req = Body<WorldBoss.CommonReqMsg>(r);
                    WorldBoss.CommonRspMsg rsp = new WorldBoss.CommonRspMsg { reqType = req.reqType, isSuccess = true };
                    if (req.reqType == WorldBoss.RequestType.FightBegin && ++fights == 1)
                        rsp.fightBeginRep = new WorldBoss.FightBeginRep { bossArmy = Army("200101", 1102, 250000, 5000, "100201_1"), selfArmy = Army("r-player1", 1101, 1000, 300, "100101_1", "100102_1") };
                    else if (req.reqType == WorldBoss.RequestType.FightBegin)
                        rsp.fightBeginRep = new WorldBoss.FightBeginRep { bossArmy = Army("200101", 1102, 250000, 1, "100201_1"), selfArmy = Army("r-player1", 1101, 1000000, 1, "100101_1") };
                    else if (req.reqType == WorldBoss.RequestType.FightEnd)
                        s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.WorldBossUserData, DataSyn.eSynOpType.SynOp_Update,
                            "{\"userId\":\"r-player1\",\"bossVersion\":3,\"totalHurt\":5400,\"lastHurt\":1800,\"lastAwardCoin\":90}"));
                    return rsp;
                });
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.WorldBossData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"wb1\",\"wbcfgId\":\"1\",\"monsterCfgId\":\"200101\",\"curLife\":250000,\"maxLife\":500000,\"state\":2,\"version\":3}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.WorldBossUserData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"userId\":\"r-player1\",\"bossVersion\":3,\"totalHurt\":3600}"));
                s.StepUntil(() => WBDataHolder.Instance.Get() != null && WBDataHolder.Instance.Get().State == WBState.FightStart
                    && WBUserDataHolder.Instance.Get() != null);
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnWorldBoss");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.WB_MainView));
                s.Reply(MsgDef.Command.SALOON_SERVICE, new saloonService.CommonRspMsg { success = true });
                Assert.True(UICamera.Click(View(ViewID.WB_MainView).Find("offset/Fight").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.WB_BattleView));
                UIEventListener boss = GameObject.Find("Boss").GetComponentsInChildren<UIEventListener>(true)[0];
                Assert.True(UICamera.Click(boss.gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.EmbattleView));

                Assert.True(UICamera.Click(ModesTests.FindIn(View(ViewID.EmbattleView), "FuncKey").gameObject));
                s.StepUntil(() => battle.PlayerMgr.Instance.GetPlayerList().Count > 0 && battle.PlayerMgr.Instance.GetMonsterList().Count > 0);
                Assert.Equal("200101", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
                battle.Character bossUnit = Assert.Single(battle.PlayerMgr.Instance.GetMonsterList());
                Assert.Equal(WBDataHolder.Instance.Get().MonsterCfgId, bossUnit.TemplateId);
                Assert.Equal(250000, bossUnit.fightForceControl.Data.life);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.WB_FightEndView), 120, true, false);

                Assert.True(battle.PlayerMgr.Instance.GetPlayerList().TrueForAll(u => u.IsDie()));
                Assert.NotEmpty(SentAll<WorldBoss.CommonReqMsg>(s, MsgDef.Command.WORLD_BOSS, q => q.reqType == WorldBoss.RequestType.FightBegin));
                long reported = 0;
                SentAll<WorldBoss.CommonReqMsg>(s, MsgDef.Command.WORLD_BOSS, q => q.reqType == WorldBoss.RequestType.FightUpdate)
                    .ForEach(q => reported += q.fightUpdateParam.hurt);
                Assert.True(reported > 0);
                Assert.Single(SentAll<WorldBoss.CommonReqMsg>(s, MsgDef.Command.WORLD_BOSS, q => q.reqType == WorldBoss.RequestType.FightEnd));
                Transform end = View(ViewID.WB_FightEndView);
                Assert.Equal("5400", Label(end, "Win/TotalHarm/Harm"));
                Assert.Equal("1800", Label(end, "Win/CurHarm/Harm"));
                Assert.Equal("90", Label(end, "Win/Reward"));

                // Killed, its next button takes the role back to the boss's ready zone: the ready view shows again.
                s.StepUntil(() => end.Find("Win/ToIndex").gameObject.activeInHierarchy, 30, true, false);
                Assert.True(UICamera.Click(end.Find("Win/ToIndex").gameObject));
                s.StepUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "WorldBoss"
                    && UIManager.Instance.IsOnShowing(ViewID.WB_BattleView) && battle.PlayerMgr.Instance.GetAllUnitList().Count == 0);

                Assert.True(UICamera.Click(GameObject.Find("Boss").GetComponentsInChildren<UIEventListener>(true)[0].gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.EmbattleView));
                Assert.True(UICamera.Click(ModesTests.FindIn(View(ViewID.EmbattleView), "FuncKey").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_Battle_WorldBoss) && battle.PlayerMgr.Instance.GetMonsterList().Count > 0);
                Transform clock = View(ViewID.UI_Battle_WorldBoss).Find("Time/font");
                Assert.Equal("01:30", clock.GetComponent<UILabel>().text);
                s.StepUntil(() => clock.GetComponent<UILabel>().text == "01:00", 120, true, false);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.WB_FightEndView), 120, true, false);
                Assert.Equal(2, SentAll<WorldBoss.CommonReqMsg>(s, MsgDef.Command.WORLD_BOSS, q => q.reqType == WorldBoss.RequestType.FightEnd).Count);
                Assert.False(battle.PlayerMgr.Instance.GetPlayerList().TrueForAll(u => u.IsDie()));
                BattleRun.Leave(s);
            }
        }
            // The unending war as its tile opens it (the war's base data asked), on the role's synced
        // secret-realm data and chapter 1's progress (json: the chapter's further fields).
        private static Transform OpenUnendingWar(GameSession s, string chapter)
        {
            s.Reply(MsgDef.Command.UNENDING_WAR, new UnendingWar.UnendingWarResponse());
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.MagicSecretData, DataSyn.eSynOpType.SynOp_Update,
                "{\"userId\":\"r-player1\",\"historyScore\":1000,\"todayScore\":20,\"secretGold\":7}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.MagicSecretChapter, DataSyn.eSynOpType.SynOp_Update,
                "{\"id\":\"c1\",\"chapterId\":\"1\",\"userId\":\"r-player1\"" + chapter + "}"));
            s.StepUntil(() => MagicFamDataHolder.Instance.getFirstData() != null && MagicFamChapterDataHolder.Instance.getChapterInfo(1) != null);
            NetMsg_UnendingWar.getInfoRequest();
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIUnendingWar));
            return View(ViewID.UIUnendingWar);
        }

        // The secret realm's server: each request answered by its type, a success unless told.
        private static void MagicSecretReplies(GameSession s, Func<magicSecret.MagicSecretReqMsg, magicSecret.MagicSecretRspMsg> reply)
        {
            s.Socket.SetReply(MsgDef.Command.CS_MAGICSECRET_REQ, r =>
                reply(Body<magicSecret.MagicSecretReqMsg>(r)) ?? new magicSecret.MagicSecretRspMsg { rstType = magicSecret.msResultType.SUCCESS });
        }

        private static magicSecret.MagicSecretReqMsg MagicSent(GameSession s, magicSecret.msRequestType type)
        {
            List<magicSecret.MagicSecretReqMsg> sent = SentAll<magicSecret.MagicSecretReqMsg>(s, MsgDef.Command.CS_MAGICSECRET_REQ, q => q.reqType == type);
            return sent[sent.Count - 1];
        }

        // Score rewards: the unending war's score reward button lists the score table's rewards (50 and
        // 200 points); the one that the role's 100 points reach is claimed by its click (bonus 1).
        [Fact]
        public void MagicFamilyScoreRewardsListTheTableAndClaimTheOneReached()
        {
            using (GameSession s = InMainCityWith(100, 100))
            {
                MagicSecretReplies(s, req => null);
                Assert.True(UICamera.Click(OpenUnendingWar(s, "").Find("offset/Btn_IntegralReward").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_MagicReward));

                Transform table = View(ViewID.UI_MagicReward).Find("offset/Bottem/Scroll View/Table");
                Assert.Equal("Points: 50", Label(table, "Part_MagicRewardItems_0/Label"));
                Assert.Equal("Points: 200", Label(table, "Part_MagicRewardItems_1/Label"));
                Assert.True(UICamera.Click(table.Find("Part_MagicRewardItems_0").gameObject));
                Assert.Equal(1, MagicSent(s, magicSecret.msRequestType.GET_SCORE_REWARD).scoreRewardID);
            }
        }

        // Rules: the unending war's rule button asks for the ranking and shows the rules with the rank
        // table's rewards: the role's own (rank 2: the band to 3, 300 coin) and each band of the top ten.
        [Fact]
        public void MagicFamilyRulesShowTheRankRewards()
        {
            using (GameSession s = InMainCityWith(100, 100))
            {
                MagicSecretReplies(s, req => new magicSecret.MagicSecretRspMsg { rstType = magicSecret.msResultType.SUCCESS, selfRank = 2 });
                Assert.True(UICamera.Click(OpenUnendingWar(s, "").Find("offset/Btn_Rule").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIUnendingWarTips));

                Transform rules = View(ViewID.UIUnendingWarTips).Find("offset/Scroll View");
                Assert.Equal("300", Label(rules, "CurrentRank/Table/Part_RewardItem_0/Count"));
                Transform bands = rules.Find("RankReward/Table");
                Assert.Equal(new[] { "No. 1", "No. 3", "No. 10" }, System.Linq.Enumerable.Select(new[] { 0, 1, 2 }, i => Label(bands, "Part_RewardItem_" + i + "/rank")));
                Assert.Equal(2, bands.Find("Part_RewardItem_0/Table").childCount);
            }
        }

        // Chest: a chapter swept with boxes won (3 ordinary, 1 senior) opens the chest as
        // the unending war shows, in sweep mode: the ordinary box's price (dungeonsData 101_1:
        // 20 coin) once and for all 3; opening all plays the box's opening, then asks the server
        // to open the 3 ordinary boxes of chapter 1, and the boxes' rewards show.
        [Fact]
        public void MagicFamilyChestOpensAllOrdinaryBoxesAndShowsTheirRewards()
        {
            using (GameSession s = InMainCityWith(100, 100))
            {
                MagicSecretReplies(s, req =>
                {
                    if (req.reqType != magicSecret.msRequestType.OPEN_REWARD_BOX) return null;
                    magicSecret.MagicSecretRspMsg rsp = new magicSecret.MagicSecretRspMsg { rstType = magicSecret.msResultType.SUCCESS };
                    rsp.rewardData.Add(new magicSecret.MSItemInfo { itemID = "801001", itemCount = 2 });
                    rsp.rewardData.Add(new magicSecret.MSItemInfo { itemID = "801001", itemCount = 1 });
                    return rsp;
                });
                OpenUnendingWar(s, ",\"canOpenBoxes\":[{\"itemID\":1,\"itemNum\":3},{\"itemID\":2,\"itemNum\":1}]");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_MagicChest));

                Transform ordinary = View(ViewID.UI_MagicChest).Find("offset/Ordinary");
                Assert.True(ordinary.Find("State_two").gameObject.activeSelf);
                Assert.False(ordinary.Find("State_one").gameObject.activeSelf);
                Assert.EndsWith("3", Label(ordinary, "State_two/Spare"));
                Assert.Equal("20", Label(ordinary, "State_two/Spend/number"));
                Assert.Equal("60", Label(ordinary, "State_two/SpendMany/number"));

                Assert.True(UICamera.Click(ordinary.Find("State_two/Btn_OpenMany").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIRewardInfo));

                magicSecret.MagicSecretReqMsg open = MagicSent(s, magicSecret.msRequestType.OPEN_REWARD_BOX);
                Assert.Equal("1", open.chapterId);
                Assert.Equal("1", open.rwdBox.itemID);
                Assert.Equal(3, open.rwdBox.itemCount);
            }
        }
            // Buff exchange: a chapter swept with buffs to choose (buffBonus 1, 2, 3 at 3, 1
        // and 2 stars) opens the sweep's buff exchange as the unending war shows: the buffs by
        // cost, cheapest first, and the chapter's 5 stars; exchanging the defence buff asks the
        // server for it in chapter 1, and the chapter the server syncs (the buff taken, 3 stars
        // left) shows the buff exchanged and the stars left.
        [Fact]
        public void MagicFamilySweepBuffExchangeAsksForTheBuffAndShowsItTaken()
        {
            using (GameSession s = InMainCityWith(100, 100))
            {
                MagicSecretReplies(s, req =>
                {
                    if (req.reqType == magicSecret.msRequestType.EXCHANGE_SWEEP_BUFF)
                        s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.MagicSecretChapter, DataSyn.eSynOpType.SynOp_Update,
                            "{\"id\":\"c1\",\"chapterId\":\"1\",\"userId\":\"r-player1\",\"starCount\":3,\"selectedBuff\":[3],\"unselectedBuff\":[1,2],"
                            + "\"sweepBuffData\":[{\"buffList\":[1,2,0]}]}"));
                    return null;
                });
                OpenUnendingWar(s, ",\"starCount\":5,\"unselectedBuff\":[1,2,3],\"sweepBuffData\":[{\"buffList\":[1,2,3]}]");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_BuffExchange));

                Transform exchange = View(ViewID.UI_BuffExchange).Find("offset");
                Assert.Equal("5", Label(exchange, "Spare/number"));
                Transform table = exchange.Find("Table");
                Assert.Equal(new[] { "1", "2", "3" }, new[] { Label(table, "Part_BuffExchangeItem_0/spend/number"),
                    Label(table, "Part_BuffExchangeItem_1/spend/number"), Label(table, "Part_BuffExchangeItem_2/spend/number") });
                Transform defence = table.Find("Part_BuffExchangeItem_1");
                Assert.Equal("8%", Label(defence, "atlas/number"));
                Assert.Equal("Exchange", Label(defence, "BtnBuy/Label"));

                Assert.True(UICamera.Click(defence.Find("BtnBuy").gameObject));
                s.StepUntil(() => Label(exchange, "Spare/number") == "3");

                magicSecret.MagicSecretReqMsg req1 = MagicSent(s, magicSecret.msRequestType.EXCHANGE_SWEEP_BUFF);
                Assert.Equal(1, req1.exchangeReq.dungeonId);
                Assert.Equal(3, req1.exchangeReq.buffId);
                Assert.True(defence.Find("HasExchange").gameObject.activeSelf);
                Assert.Equal("Exchanged", Label(defence, "BtnBuy/Label"));
                Assert.False(table.Find("Part_BuffExchangeItem_0/HasExchange").gameObject.activeSelf);
            }
        }
            // Chest rules: ordinary boxes cost coin (3 at 20 need 60: with 50 the game offers coin
        // and asks nothing), senior boxes gold (50: with 10 it offers a top-up and asks nothing);
        // closing with boxes unopened asks first, and agreeing gives the chapter's boxes up.
        [Fact]
        public void MagicFamilyChestRefusesBoxesItsCoinOrGoldCannotPayAndGivesUpTheRestOnClose()
        {
            using (GameSession s = InMainCityWith(50, 10))
            {
                MagicSecretReplies(s, req => null);
                OpenUnendingWar(s, ",\"canOpenBoxes\":[{\"itemID\":1,\"itemNum\":3},{\"itemID\":2,\"itemNum\":1}]");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_MagicChest));
                Transform chest = View(ViewID.UI_MagicChest).Find("offset");

                Assert.True(UICamera.Click(chest.Find("Ordinary/State_two/Btn_OpenMany").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Assert.Equal("Not enough coins. Recharge?", Label(View(ViewID.UIMsgBox), "offset/content"));
                UIManager.Instance.CloseView(ViewID.UIMsgBox);
                Assert.True(UICamera.Click(chest.Find("Senior/State_two/Btn_Open").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Assert.Equal("Not enough gold. Top up?", Label(View(ViewID.UIMsgBox), "offset/content"));
                UIManager.Instance.CloseView(ViewID.UIMsgBox);
                s.Steps(90);
                Assert.Empty(s.Requests<magicSecret.MagicSecretReqMsg>(MsgDef.Command.CS_MAGICSECRET_REQ).FindAll(q => q.reqType == magicSecret.msRequestType.OPEN_REWARD_BOX));

                Assert.True(UICamera.Click(chest.Find("CloseBtn").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Transform box = View(ViewID.UIMsgBox);
                Assert.Equal("Boxes are left unopened. Give them up?", Label(box, "offset/content"));
                Assert.True(UICamera.Click(box.Find("offset/RightButton").gameObject));
                Assert.Equal("1", MagicSent(s, magicSecret.msRequestType.GIVE_UP_REWARD_BOX).chapterId);
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UI_MagicChest));
            }
        }
            // Sweep buff rules: closing the exchange gives up the sweep's buffs of chapter 1 and
        // leaves the exchange open while the server still offers a choice; once the chapter the
        // server syncs has none left, the exchange closes.
        [Fact]
        public void MagicFamilySweepBuffExchangeClosesOnlyOnceNoChoiceIsLeft()
        {
            using (GameSession s = InMainCityWith(100, 100))
            {
                int giveUps = 0;
                MagicSecretReplies(s, req =>
                {
                    if (req.reqType == magicSecret.msRequestType.GIVE_UP_SWEEP_BUFF && ++giveUps == 2)
                        s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.MagicSecretChapter, DataSyn.eSynOpType.SynOp_Update,
                            "{\"id\":\"c1\",\"chapterId\":\"1\",\"userId\":\"r-player1\",\"starCount\":5,\"sweepBuffData\":[]}"));
                    return null;
                });
                OpenUnendingWar(s, ",\"starCount\":5,\"unselectedBuff\":[1,2,3],\"sweepBuffData\":[{\"buffList\":[1,2]},{\"buffList\":[2,3]}]");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_BuffExchange));
                GameObject close = View(ViewID.UI_BuffExchange).Find("offset/CloseBtn").gameObject;

                Assert.True(UICamera.Click(close));
                Assert.Equal(1, MagicSent(s, magicSecret.msRequestType.GIVE_UP_SWEEP_BUFF).giveUpReq.dungeonId);
                s.Steps(10);
                Assert.True(UIManager.Instance.IsOnShowing(ViewID.UI_BuffExchange));

                Assert.True(UICamera.Click(close));
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.UI_BuffExchange));
                Assert.Equal(2, giveUps);
            }
        }
            // Chapter 1's dungeon with three stages to choose (101_1 the easy one; selected: the
        // index of the difficulty already chosen, -1 for none), opened from the unending war; its
        // easy model, once the boat has come in, shows the easy stage's preview.
        private static Transform OpenEasyStagePreview(GameSession s, int selected)
        {
            MagicSecretReplies(s, req => null);
            Transform war = OpenUnendingWar(s, ",\"selectedDungeonIndex\":" + selected + ",\"selectableDungeons\":["
                + "{\"dungeonKey\":\"101_1\",\"monsterBuff\":[1],\"enimyTeam\":{\"name\":\"Guard\",\"teamFighting\":900,\"hero\":[]}},"
                + "{\"dungeonKey\":\"101_2\",\"monsterBuff\":[1],\"enimyTeam\":{\"teamFighting\":1500,\"hero\":[]}},"
                + "{\"dungeonKey\":\"101_3\",\"monsterBuff\":[1],\"enimyTeam\":{\"teamFighting\":2400,\"hero\":[]}}]");
            Assert.True(UICamera.Click(ModesTests.FindIn(war, "Part_FamItem_1").Find("Btn_Dekaron").gameObject));
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_MagicFamDekaron));
            GameObject easy = null;
            s.StepUntil(() =>
            {
                GameObject root = GameObject.Find("renwu");
                Transform found = root == null ? null : ModesTests.FindIn(root.transform, "jiandan");
                easy = found == null ? null : found.gameObject;
                return easy != null && easy.activeInHierarchy;
            }, 30, true, false);
            Assert.True(UICamera.Click(easy));
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_PlayerMessage));
            return View(ViewID.UI_PlayerMessage).Find("offset");
        }

        // Challenge: the easy stage's preview shows the enemy team's power, the stage's
        // score and stars (dungeonsData 101_1); its fight sets up the team, and the team's battle
        // button asks the server to challenge stage 101_1. The stage's copy (240101, the unending
        // war's level type 6) won, its reward is asked for with the stars won, and the reply shows
        // the win view with the stage's score.
        [Fact]
        public void MagicFamilyChallengeOfTheEasyStageFightsItsDungeonToTheWinView()
        {
            battle.PlayerMgr.Instance.Reset();
            battle.BattleRoleControl.Instance.Clean();
            using (GameSession s = InMainCityWith(100, 100))
            {
                Transform preview = OpenEasyStagePreview(s, -1);
                Assert.EndsWith("900", Label(preview, "Information/Gang"));
                Assert.EndsWith("10", Label(preview, "Information/Rank"));
                Assert.Equal("1", Label(preview, "Information/star/number"));
                Assert.True(UICamera.Click(preview.Find("EnterMercConfig").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.EmbattleView));
                MagicSecretReplies(s, req => new magicSecret.MagicSecretRspMsg { reqType = req.reqType, rstType = magicSecret.msResultType.SUCCESS });
                BattleServer.BattleServerResponse army = new BattleServer.BattleServerResponse { resultType = BattleServer.EBattleServerResultType.Success };
                army.myArmyInfo.Add("{\"heroList\":[" + ModesTests.ArmyHero("h1", 1101) + "]}");
                s.Reply(MsgDef.Command.BATTLE_SVR_REQ, army);
                Assert.True(UICamera.Click(ModesTests.FindIn(View(ViewID.EmbattleView), "FuncKey").gameObject));

                Assert.Equal("101_1", MagicSent(s, magicSecret.msRequestType.ENTER_MS_FIGHT).dungeonId);
                s.StepUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "200101" && battle.PlayerMgr.Instance.GetPlayerList().Count > 0);
                Assert.Equal(240101, battle.BattleInfo.Instance.CopyID);
                s.StepUntil(() => Time.time > 1f);
                UIEventSystem.UIEventMgr.Raise(battle.BattleEnums.eBattleStatus.ImmedSettle.ToString(), battle.BattleEnums.eBattleStatus.Win);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_MagicFamWin));
                magicSecret.MagicSecretReqMsg reward = MagicSent(s, magicSecret.msRequestType.GET_MS_SINGLE_REWARD);
                Assert.Equal("101_1", reward.dungeonId);
                Assert.Equal("3", reward.finishState);
                Assert.Equal("10", Label(View(ViewID.UI_MagicFamWin), "offset/Info/RewardDetail/Calculation/Calculation1"));
            }
        }
            // A chapter whose difficulty is chosen (the second) takes no challenge of another: the
        // easy stage's fight shows the tip and sets up no team.
        [Fact]
        public void MagicFamilyChapterWithAChosenDifficultyRefusesTheOthers()
        {
            using (GameSession s = InMainCityWith(100, 100))
            {
                Assert.True(UICamera.Click(OpenEasyStagePreview(s, 1).Find("EnterMercConfig").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips));

                Assert.Equal("This chapter's difficulty is already chosen", Label(View(ViewID.MsgTips), "LblContent"));
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.EmbattleView));
            }
        }

        // The honour valley's three teams (HonourEmBattleLogic.Show, as its Lua control opens them):
        // on the last team the confirm button sends the teams (HonourInfo, Team); the server refuses
        // them with its message, which shows, and the embattle stays open and in use: its back button
        // closes it.
        [Fact]
        public void HonourTeamsRefusedByTheServerLeaveTheEmbattleOpenAndClosable()
        {
            using (GameSession s = InMainCityWith(100, 100))
            {
                s.Reply(MsgDef.Command.HonourInfo, new HonourMsg.HonourInfoResp { requestType = HonourMsg.eHonourRequestType.Team, failMsg = "The valley is closed" });
                Assets.Script.UICtrl.MainCity.CommonPve.HonourEmBattleLogic.Show(new List<PeakArenaService.TeamInfo> { new PeakArenaService.TeamInfo { teamId = 0 } });
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Peak_EmbattleView));
                Transform embattle = View(ViewID.Peak_EmbattleView);
                for (int i = 0; i < 2; i++)
                    Assert.True(UICamera.Click(embattle.Find("Adapter3/SingleTeamOperate/NextTeamBtn").gameObject));
                Assert.True(UICamera.Click(embattle.Find("Adapter3/SingleTeamOperate/Qieding").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Assert.Equal("The valley is closed", Label(View(ViewID.UIMsgBox), "offset/content"));
                Assert.Equal(HonourMsg.eHonourRequestType.Team, s.Request<HonourMsg.HonourInfoReq>(MsgDef.Command.HonourInfo).requestType);
                Assert.Equal(3, s.Request<HonourMsg.HonourInfoReq>(MsgDef.Command.HonourInfo).teams.Count);
                Assert.True(UIManager.Instance.IsOnShowing(ViewID.Peak_EmbattleView));

                Assert.True(UICamera.Click(embattle.Find("FanHui").gameObject));
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.Peak_EmbattleView));
            }
        }
    

        // The world boss's ready zone (its saloon): another player there (synced with its place) says
        // something in the world channel and a bubble shows over its model; the player leaves (its
        // place removed, its model destroyed) while the bubble shows, and the bubble is hidden at once,
        // so the next player's words take it up again.
        [Fact]
        public void WorldBossReadyZoneHidesTheBubbleOfAPlayerWhoLeavesAndReusesIt()
        {
            using (GameSession s = InMainCityWith(100, 100))
            {
                s.Reply(MsgDef.Command.WORLD_BOSS, new WorldBoss.CommonRspMsg { isSuccess = true });
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.WorldBossData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"wb1\",\"wbcfgId\":\"1\",\"monsterCfgId\":\"200101\",\"curLife\":250000,\"maxLife\":500000,\"state\":2,\"version\":3}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.WorldBossUserData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"userId\":\"r-player1\",\"bossVersion\":3}"));
                s.StepUntil(() => WBDataHolder.Instance.Get() != null && WBDataHolder.Instance.Get().State == WBState.FightStart
                    && WBUserDataHolder.Instance.Get() != null);
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnWorldBoss");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.WB_MainView));
                s.Reply(MsgDef.Command.SALOON_SERVICE, new saloonService.CommonRspMsg { success = true });
                Assert.True(UICamera.Click(View(ViewID.WB_MainView).Find("offset/Fight").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.WB_BattleView));

                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SaloonPlayerHolder, DataSyn.eSynOpType.SOT_AddList,
                    "{\"id\":\"u-mei\",\"userName\":\"Mei\",\"modelId\":1101,\"career\":1,\"sex\":1,\"playerFashion\":{},\"magic\":{\"modelId\":602001}}",
                    "{\"id\":\"u-lin\",\"userName\":\"Lin\",\"modelId\":1101,\"career\":1,\"sex\":1,\"playerFashion\":{},\"magic\":{\"modelId\":602001}}"));
                foreach (string place in new[] { "{\"id\":\"u-mei\",\"px\":40,\"pz\":0}", "{\"id\":\"u-lin\",\"px\":42,\"pz\":2}" })
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SaloonPosition, DataSyn.eSynOpType.SOT_AddSingle, place));
                s.StepUntil(() => SaloonPositionHolder.Instance.GetAll().Count == 2);
                Transform models = GameObject.Find("Units").transform.Find("Models");
                int shown = models.childCount;

                s.Socket.Push(MsgDef.Command.ChatMessage, GameSession.Chat(ChatService.eChatType.World, "u-mei", "Mei", "ready when you are"));
                s.StepUntil(() => UnityEngine.Object.FindObjectOfType<SaloonPopSayItem>() != null);
                SaloonPopSayItem bubble = UnityEngine.Object.FindObjectOfType<SaloonPopSayItem>();
                Assert.Equal("u-mei", bubble.IDFocus);

                DataSyn.MsgDataSynList leave = GameSession.Syn(DataSyn.eSynType.SaloonPosition, DataSyn.eSynOpType.SOT_RemoveSingle, "{}");
                leave.msgDataSyn[0].SynData[0].id = "u-mei";
                s.Socket.Push(MsgDef.Command.SyncData, leave);
                s.StepUntil(() => models.childCount == shown - 1);
                s.Steps(2);
                Assert.False(bubble.gameObject.activeSelf);

                s.Socket.Push(MsgDef.Command.ChatMessage, GameSession.Chat(ChatService.eChatType.World, "u-lin", "Lin", "me too"));
                s.StepUntil(() => bubble.gameObject.activeSelf);
                Assert.Equal("u-lin", bubble.IDFocus);
            }
        }

    }
}
