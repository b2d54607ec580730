using System.Collections.Generic;
using System.Linq;
using GameFramework;
using groupCompetition;
using UnityEngine;
using WorshipService;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The ranking screen's tree: second-level rankings under their kind, and going to a ranking
    /// opens its kind, selects it and reports it (which asks the server for that ranking).
    /// </summary>
    [Collection("Game")]
    public class ModesTests
    {

        private static UTree NewTree(List<UTreeData> data, List<UTreeData> clicks)
        {
            GameObject go = new GameObject("RankTreeList");
            new GameObject("OneTreeItem").transform.SetParent(go.transform);
            new GameObject("TwoTreeItem").transform.SetParent(go.transform);
            UTree tree = go.AddComponent<UTree>();
            tree.oneHeight = 64f;
            tree.twoHeight = 58f;
            tree.InitData(data, clicks.Add);
            return tree;
        }

        private static List<UTreeData> RankingRows()
        {
            return new List<UTreeData>
            {
                new UTreeData(1, 0, "arena"),
                new UTreeData(101, 1, "arena rank"),
                new UTreeData(2, 0, "fighting"),
                new UTreeData(201, 2, "fighting all"),
                new UTreeData(202, 2, "athletics"),
            };
        }

        // The main role as the game server syncs it after the login: the role's game data (its id
        // and power) and its base data (its level), which GameData.MainRole reads.
        internal static GameSession InMainCityAsRole(int level, int power)
        {
            GameSession s = GameSession.InMainCity();
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleGameData, DataSyn.eSynOpType.SynOp_Update,
                "{\"userId\":\"r-player1\",\"power\":" + power + "}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.SynOp_Update,
                "{\"id\":\"r-player1\",\"careerType\":1,\"level\":" + level + "}"));
            s.StepUntil(() => NSGameData.GameData.MainRole.Level == level && NSGameData.GameData.MainRole.Power == power);
            return s;
        }

        // The last request of the command, once the stand-in has read one (replies can be handled
        // before the stand-in's record of the request is kept).
        internal static T Sent<T>(GameSession s, MsgDef.Command command) where T : class
        {
            s.StepUntil(() => s.Count(command) > 0);
            return s.Request<T>(command);
        }

        internal static Transform FindIn(Transform t, string name)
        {
            if (t.name == name) return t;
            for (int i = 0; i < t.childCount; i++)
            {
                Transform found = FindIn(t.GetChild(i), name);
                if (found != null) return found;
            }
            return null;
        }

        // The main view's battle button opens the copy map at the open chapter; its first (or given) stage's
        // button opens the stage's details, whose battle button asks the server for the stage's battle.
        internal static GameFramework.View OpenFirstStage(GameSession s, int stage = 0)
        {
            AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnBattle");
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MainCopyView));
            Transform stages = FindIn(UIManager.Instance.GetView(ViewID.MainCopyView).transform, "ButtonList");
            // The chapter's two stages, then stage 1-1's box.
            Assert.Equal(3, stages.childCount);
            Assert.True(UICamera.Click(stages.GetChild(stage).Find("Button/Down").gameObject));
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.CopyLevelDetailsView));
            return UIManager.Instance.GetView(ViewID.CopyLevelDetailsView);
        }

        [Fact]
        public void CopyStageDetailsChallengeAsksTheServerForTheStageBattle()
        {
            using (GameSession s = InMainCityAsRole(10, 30))
            {
                GameFramework.View details = OpenFirstStage(s);
                Assert.Equal("Stage 1-1", details.transform.Find("LevelNameLabel").GetComponent<UILabel>().text);

                Assert.True(UICamera.Click(details.transform.Find("EnterMercConfig").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.COPY) == 1);

                CopyService.MsgCopyRequest req = Sent<CopyService.MsgCopyRequest>(s, MsgDef.Command.COPY);
                Assert.Equal(CopyService.ERequestType.COPY_BATTLE, req.requestType);
                Assert.Equal(10101, req.levelId);
                Assert.Equal(1, req.tagBattleData.battleClearingTime);
            }
        }

        // A stage costs 6 power on success: with less the game offers to buy power and asks no battle.
        [Fact]
        public void CopyChallengeWithoutEnoughPowerAsksNoBattle()
        {
            using (GameSession s = InMainCityAsRole(10, 5))
            {
                GameFramework.View details = OpenFirstStage(s);
                Assert.True(UICamera.Click(details.transform.Find("EnterMercConfig").gameObject));
                s.Steps(10);

                Assert.True(UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Assert.Equal(0, s.Count(MsgDef.Command.COPY));
            }
        }

        // A stage opens once the stage before it has a star: the server's copy records (data sync of
        // the copy levels) open stage 1-2, whose details then open from the map.
        [Fact]
        public void CopyStageOpensOnceTheSyncedRecordOfThePreviousStageHasAStar()
        {
            using (GameSession s = InMainCityAsRole(10, 30))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.TYPE_SYNDATA_COPY_LEVEL, DataSyn.eSynOpType.OP_RELOAD,
                    "{\"levelId\":10101,\"passStar\":3}"));
                s.StepUntil(() => CopyDataMgr.Instance.IsOpenLevel(10102));

                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnBattle");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MainCopyView));
                Transform stages = FindIn(UIManager.Instance.GetView(ViewID.MainCopyView).transform, "ButtonList");
                Assert.True(UICamera.Click(stages.GetChild(1).Find("Button/Down").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.CopyLevelDetailsView));

                Assert.Equal("Stage 1-2", UIManager.Instance.GetView(ViewID.CopyLevelDetailsView).transform.Find("LevelNameLabel").GetComponent<UILabel>().text);
            }
        }

        // The chapter's reward (its chest gift and chapter reward row): with both stages passed the copy map shows the chapter's
        // silk bag, which opens the chapter reward screen on the chest's item and its task (its last stage in green); the chest's
        // click claims the chapter's reward, and the server's record of the claim shows the chest opened.
        [Fact]
        public void ChapterRewardOfAFinishedChapterIsClaimedFromItsSilkBag()
        {
            using (GameSession s = InMainCityAsRole(10, 30))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.TYPE_SYNDATA_COPY_LEVEL, DataSyn.eSynOpType.OP_RELOAD,
                    "{\"levelId\":10101,\"passStar\":3}", "{\"levelId\":10102,\"passStar\":3}"));
                s.StepUntil(() => CopyDataMgr.Instance.IsFinishMap(101));
                s.Socket.SetReply(MsgDef.Command.Copy, request =>
                {
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.TYPE_SYNDATA_MAP_RECORD, DataSyn.eSynOpType.OP_INSERT,
                        "{\"mapId\":101,\"receiveChapterReward\":true,\"giftStates\":\"0\"}"));
                    return new CopyService.MsgCopyResponse { eResultType = CopyService.EResultType.ERT_GainGodGift };
                });

                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnBattle");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MainCopyView));
                Transform map = UIManager.Instance.GetView(ViewID.MainCopyView).transform;
                Assert.True(map.Find("SilkBagbg").gameObject.activeSelf);
                Assert.True(UICamera.Click(map.Find("SilkBagbg/111/BtnSilkBag").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_CopyChapterReward));
                Transform reward = UIManager.Instance.GetView(ViewID.UI_CopyChapterReward).transform;
                Assert.Equal("Exp Pill", reward.Find("offset/Background/Task/Head/name").GetComponent<UILabel>().text);
                Assert.Equal("---The village elder", reward.Find("offset/Background/Content/From").GetComponent<UILabel>().text);
                Assert.Equal("Clear [96FF00]Stage 1-2[-] to claim", reward.Find("offset/Background/Task/task").GetComponent<UILabel>().text);

                Transform chest = reward.Find("offset/Background/Task/ChestPos").GetChild(0);
                Assert.True(UICamera.Click(chest.gameObject));
                CopyService.MsgCopyRequest claim = Sent<CopyService.MsgCopyRequest>(s, MsgDef.Command.Copy);
                Assert.Equal(CopyService.ERequestType.ERT_CraftGodGiftGift, claim.requestType);
                Assert.Equal(101, claim.godGift.mapID);
                s.StepUntil(() => chest.Find("xiangzi111/Chest").GetComponent<UISprite>().spriteName == "ect_BaoXiang_07");
            }
        }

        // A chapter with no gift claimed yet comes with an empty gift list (giftStates ""): its record is still kept.
        [Fact]
        public void MapRecordWithNoGiftClaimedYetIsKept()
        {
            using (GameSession s = InMainCityAsRole(10, 30))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.TYPE_SYNDATA_MAP_RECORD, DataSyn.eSynOpType.OP_RELOAD,
                    "{\"mapId\":101,\"receiveChapterReward\":true,\"giftStates\":\"\"}"));
                s.StepUntil(() => CopyDataMgr.Instance.GetMapRecord(101).receiveChapterReward, 10);
                Assert.Empty(CopyDataMgr.Instance.GetMapRecord(101).listGift);
            }
        }

        // An elite stage whose 3 attempts are used (the server's records: stage 1-1 passed opens elite 1-1) shows
        // its buy button; the box names the first buy's price (copy buy-level table: 20 gold), its YES sends the
        // buy, and after the server's success and record sync the details show the 3 attempts again.
        [Fact]
        public void EliteStageAttemptsBoughtAfterTheBox()
        {
            using (GameSession s = InMainCityAsRole(10, 30))
            {
                Privilege.AllPrivilege privileges = new Privilege.AllPrivilege { copy = new Privilege.PrivilegeProperty() };
                privileges.copy.kv.Add(new Privilege.PrivilegeValue { name = "CopyBuyTimeLimit", value = "2", chargeType = "vip1" });
                s.Socket.Push(MsgDef.Command.SYS_PRIVILEGE, privileges);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.TYPE_SYNDATA_COPY_LEVEL, DataSyn.eSynOpType.OP_RELOAD,
                    "{\"levelId\":10101,\"passStar\":3}", "{\"levelId\":10201,\"passStar\":3,\"currentCount\":3}"));
                s.StepUntil(() => CopyDataMgr.Instance.IsOpenLevel(10201));
                s.Socket.SetReply(MsgDef.Command.COPY, r =>
                {
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.TYPE_SYNDATA_COPY_LEVEL, DataSyn.eSynOpType.OP_UPDATE,
                        "{\"levelId\":10201,\"passStar\":3,\"currentCount\":0,\"buyCount\":1}"));
                    return new CopyService.MsgCopyResponse { eResultType = CopyService.EResultType.PURCHASE_SUCCESS };
                });

                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnBattle");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MainCopyView));
                Transform map = UIManager.Instance.GetView(ViewID.MainCopyView).transform;
                Assert.True(UICamera.Click(map.Find("DownButtonPanel/EliteButton").gameObject));
                s.Steps(3);
                Assert.True(UICamera.Click(FindIn(map, "ButtonList").GetChild(0).Find("Button/Down").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.CopyLevelDetailsView));
                Transform details = UIManager.Instance.GetView(ViewID.CopyLevelDetailsView).transform;
                Assert.Equal("Elite 1-1", details.Find("LevelNameLabel").GetComponent<UILabel>().text);
                UILabel left = details.Find("SweepNumLabel/SweepNum").GetComponent<UILabel>();
                Assert.Equal("0", left.text);

                Assert.True(UICamera.Click(details.Find("PurchaseTime").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Transform box = UIManager.Instance.GetView(ViewID.UIMsgBox).transform;
                Assert.Equal("Reset this stage's tries for 20 gold? Resets today: 0", box.Find("offset/content").GetComponent<UILabel>().text);
                Assert.True(UICamera.Click(box.Find("offset/RightButton").gameObject));
                s.StepUntil(() => left.text == "3");

                CopyService.MsgCopyRequest buy = Sent<CopyService.MsgCopyRequest>(s, MsgDef.Command.COPY);
                Assert.Equal(CopyService.ERequestType.BUY_LEVEL, buy.requestType);
                Assert.Equal(10201, buy.levelId);
            }
        }

        // A hero of our army as the battle server sends it (as the PVE battle test gives it).
        internal static string ArmyHero(string id, int modeId)
        {
            return "{\"roleBaseInfo\":{\"id\":\"" + id + "\",\"modeId\":" + modeId + ",\"careerType\":1,\"level\":10,\"starLevel\":1,\"qualityId\":\"1_1\"},"
                + "\"attrData\":{\"life\":1000,\"energy\":1000,\"attackSpeed\":1000,\"attackEnergy\":50,\"struckEnergy\":20,\"physiqueAttack\":300,\"spiritAttack\":300,\"physiqueDef\":20,\"spiritDef\":20},"
                + "\"skillList\":[],\"positionOffset\":{\"x\":0,\"y\":0,\"z\":0}}";
        }

        // A stage's result: the challenge's reply carries the stage's drops and the exp and
        // coin it gives; the battle ends at once in a win (the battle's immediate settle); the result
        // goes to the server with the stars won, and its reply opens the win view with the stars,
        // the exp, the coin and the drops; the server's record sync then opens the next stage.
        [Fact]
        public void CopyWinSendsTheResultAndShowsTheStarsAndRewards()
        {
            battle.PlayerMgr.Instance.Reset();
            battle.BattleRoleControl.Instance.Clean();
            using (GameSession s = InMainCityAsRole(10, 30))
            {
                CopyService.MsgCopyResponse challenge = new CopyService.MsgCopyResponse { eResultType = CopyService.EResultType.COPY_BATTLE_SUCCESS,
                    eSpecialItemIdList = "{\"playerExp\":60,\"coin\":150}" };
                challenge.tagItemList.Add("801001,2");
                s.Reply(MsgDef.Command.COPY, challenge);
                BattleServer.BattleServerResponse army = new BattleServer.BattleServerResponse { resultType = BattleServer.EBattleServerResultType.Success };
                army.myArmyInfo.Add("{\"heroList\":[" + ArmyHero("h1", 1101) + "]}");
                s.Reply(MsgDef.Command.BATTLE_SVR_REQ, army);
                s.Reply(MsgDef.Command.Copy_Result_REQ, new CopyService.MsgCopyResponse { eResultType = CopyService.EResultType.BATTLE_CLEAR,
                    tagBattleClearingResult = new CopyService.TagBattleClearingResult() });

                Assert.True(UICamera.Click(OpenFirstStage(s).transform.Find("EnterMercConfig").gameObject));
                s.StepUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "200101" && battle.PlayerMgr.Instance.GetPlayerList().Count > 0);
                // The result view takes no second result within 1 s of the game's clock (counted
                // from 0): a battle lasts longer than that.
                s.StepUntil(() => Time.time > 1f);
                UIEventSystem.UIEventMgr.Raise(battle.BattleEnums.eBattleStatus.ImmedSettle.ToString(), battle.BattleEnums.eBattleStatus.Win);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.BattleResultView));

                CopyService.MsgCopyRequest result = Sent<CopyService.MsgCopyRequest>(s, MsgDef.Command.Copy_Result_REQ);
                Assert.Equal(CopyService.ERequestType.BATTLE_CLEARING, result.requestType);
                Assert.Equal(10101, result.tagBattleData.levelId);
                Assert.Equal(3, result.tagBattleData.starLevel);
                Transform win = UIManager.Instance.GetView(ViewID.BattleResultView).transform.Find("Win");
                Assert.True(win.Find("ZhuangShi/Stars/star3").gameObject.activeSelf);
                Assert.Equal("+60", win.Find("UserInfo/Exp/ExpNum").GetComponent<UILabel>().text);
                Assert.Equal("+150", win.Find("UserInfo/Coin/CoinNum").GetComponent<UILabel>().text);
                Assert.Equal(1, win.Find("ScrollViewCenter/ItemListCenter").childCount);

                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.TYPE_SYNDATA_COPY_LEVEL, DataSyn.eSynOpType.OP_INSERT,
                    "{\"levelId\":10101,\"passStar\":3}"));
                s.StepUntil(() => CopyDataMgr.Instance.IsOpenLevel(10102));
            }
        }

        // Hero heads: the stage's battle builds a head in the bottom bar for our army's hero (1101, its
        // energy full, with its unique skill 100103); the full head shows the release tip of the stage and hero
        // (release skill tips 10101, 1101), and its click releases the skill, which spends the energy.
        [Fact]
        public void CopyFightBuildsTheHeroHeadsWhoseClickAtFullEnergyReleasesTheSkill()
        {
            battle.PlayerMgr.Instance.Reset();
            battle.BattleRoleControl.Instance.Clean();
            using (GameSession s = InMainCityAsRole(10, 30))
            {
                s.Reply(MsgDef.Command.COPY, new CopyService.MsgCopyResponse { eResultType = CopyService.EResultType.COPY_BATTLE_SUCCESS });
                BattleServer.BattleServerResponse army = new BattleServer.BattleServerResponse { resultType = BattleServer.EBattleServerResultType.Success };
                army.myArmyInfo.Add("{\"heroList\":[" + ArmyHero("h1", 1101).Replace("\"skillList\":[]",
                    "\"skillList\":[{\"id\":\"100101\",\"ownerId\":\"h1\",\"skillId\":\"100101_1\",\"level\":1,\"order\":0,\"skillRate\":1},"
                    + "{\"id\":\"100103\",\"ownerId\":\"h1\",\"skillId\":\"100103_1\",\"level\":1,\"order\":1,\"skillRate\":1}],"
                    + "\"curAttrData\":{\"id\":\"h1\",\"curLife\":1000,\"maxLife\":1000,\"curEnergy\":1000,\"maxEnergy\":1000}") + "]}");
                s.Reply(MsgDef.Command.BATTLE_SVR_REQ, army);

                Assert.True(UICamera.Click(OpenFirstStage(s).transform.Find("EnterMercConfig").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_RleaseSkillTips));
                Assert.Equal("Energy full: tap the hero to release its skill",
                    UIManager.Instance.GetView(ViewID.UI_RleaseSkillTips).transform.Find("offset/Tips").GetComponent<UILabel>().text);
                battle.Character hero = battle.PlayerMgr.Instance.GetPlayerList().Find(c => c.ModelId == 1101);
                // The hero in the fight, at its foe (a click before it gets there is refused).
                s.StepUntil(() => hero.m_status == battle.BattleEnums.eUnitBattleStatus.Inbattle && hero.targetControl.HasTarget());
                Assert.True(UICamera.Click(FindIn(UIManager.Instance.GetView(ViewID.BattleNormalView).transform, "Icon_1101").gameObject));
                s.StepUntil(() => hero.fightForceControl.Data.SpPercent < 1f);
                Assert.Equal(100103, hero.skillControl.GetCurrent().GetEffectCfg().Id);
                // The spent head puts its tip away.
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.UI_RleaseSkillTips));
            }
        }

        // Sweep: a stage with 3 stars shows its sweep panel; one sweep (a sweep ticket held)
        // asks the server for one clearing and the sweep view lists the reply's rewards by run, each under its
        // run's label (texts 418 and 419 around the run's number).
        [Fact]
        public void CopySweepOfAThreeStarStageShowsTheRewardsOfEachRun()
        {
            using (GameSession s = InMainCityAsRole(10, 30))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.TYPE_SYNDATA_COPY_LEVEL, DataSyn.eSynOpType.OP_RELOAD,
                    "{\"levelId\":10101,\"passStar\":3}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.ItemBagData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"t1\",\"modelId\":806001,\"count\":2}"));
                s.StepUntil(() => CopyDataMgr.Instance.IsOpenLevel(10102) && NSGameData.GameData.Instance.GetItemCountByModelId(806001) == 2);
                CopyService.MsgCopyResponse sweep = new CopyService.MsgCopyResponse { eResultType = CopyService.EResultType.COPY_BATTLE_END, levelId = 10101,
                    eSpecialItemIdList = "{\"playerExp\":40,\"coin\":90}" };
                CopyService.TagSweepInfo run = new CopyService.TagSweepInfo { times = 1 };
                run.tagItemList.Add("801001,3");
                sweep.tagSweepInfoList.Add(run);
                s.Reply(MsgDef.Command.COPY, sweep);

                Transform panel = OpenFirstStage(s).transform.Find("SweepPanel");
                Assert.True(panel.gameObject.activeSelf);
                Assert.True(UICamera.Click(panel.Find("Sweep_Once").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.CopySweepView));

                CopyService.MsgCopyRequest req = Sent<CopyService.MsgCopyRequest>(s, MsgDef.Command.COPY);
                Assert.Equal(CopyService.ERequestType.SWEEP_LEVEL_TICKET, req.requestType);
                Assert.Equal(10101, req.levelId);
                Assert.Equal(1, req.tagBattleData.battleClearingTime);
                Transform first = UIManager.Instance.GetView(ViewID.CopySweepView).transform.Find("offset/SweepBox/Scroll View/SweepGrid").GetChild(0);
                Assert.Equal("No. 1 rewards", first.Find("BattleOrderLabel").GetComponent<UILabel>().text);
                Assert.Equal("+40", first.Find("ExpLabel").GetComponent<UILabel>().text);
                Assert.Equal("+90", first.Find("GoldLabel").GetComponent<UILabel>().text);
                Assert.Equal(1, first.Find("PART_ItemList/Scroll View/ItemGrid").childCount);
                // Stage 1-1 has no extra rewards (copy/copy.csv): the sweep still ends, with its again button enabled.
                UIButton again = UIManager.Instance.GetView(ViewID.CopySweepView).transform.Find("offset/Btns/Btn_Again").GetComponent<UIButton>();
                s.StepUntil(() => again.enabled, 10);
            }
        }

        // Stage drops and enemies (copy/itemsshow.csv, copy/enemys.csv): stage 1-1, not yet passed, lists its two
        // first-clear drops before its four drops, and one wolf's head, no boss; once passed, stage 1-2's one head,
        // the Wolf King, carries the boss mark and the frame of its quality 2 (role/rolequalitycolorcfg.csv).
        [Fact]
        public void StageDetailsShowTheDropsAndTheEnemyHeadsWithTheBossMark()
        {
            using (GameSession s = InMainCityAsRole(10, 30))
            {
                Transform details = OpenFirstStage(s).transform;
                Assert.Equal(6, details.Find("CanAchiv/List").childCount);
                Transform enemies = details.Find("Enemy/List");
                Assert.Equal(1, enemies.childCount);
                Assert.False(enemies.GetChild(0).Find("BossBg").gameObject.activeSelf);

                UIManager.Instance.CloseView(ViewID.CopyLevelDetailsView);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.TYPE_SYNDATA_COPY_LEVEL, DataSyn.eSynOpType.OP_RELOAD,
                    "{\"levelId\":10101,\"passStar\":3}"));
                s.StepUntil(() => CopyDataMgr.Instance.IsOpenLevel(10102));
                enemies = OpenFirstStage(s, 1).transform.Find("Enemy/List");
                Assert.Equal(1, enemies.childCount);
                Assert.True(enemies.GetChild(0).Find("BossBg").gameObject.activeSelf);
                Assert.Equal("Quality_Green", enemies.GetChild(0).Find("Head/HeadExtBox").GetComponent<UISprite>().spriteName);
            }
        }

        // Where to get a piece (item/itemgain.csv's levelIds, item/itemsort.csv): the hero's first slot wants a sword
        // made of pieces; a piece of its compose panel lists the two chapter stages that drop it (both open, so the
        // sort reads the copy's sort row); stage 1-1's button opens its details, whose sweep shows the piece's tips
        // with the run's piece against the one wanted (text 420).
        [Fact]
        public void APiecesWhereToGetLeadsToTheStageWhoseSweepTipsThePiece()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.TYPE_SYNDATA_COPY_LEVEL, DataSyn.eSynOpType.OP_RELOAD,
                    "{\"levelId\":10101,\"passStar\":3}"));
                HeroesGameTests.SyncItem(s, "t1", 806001, 2);
                Transform role = HeroesGameTests.RoleScreenOnTheHero(s);
                Assert.True(UICamera.Click(role.Find("offset/tabEquip/Equip").GetChild(0).gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.EquipInfo));
                Transform info = UIManager.Instance.GetView(ViewID.EquipInfo).transform;
                Assert.True(UICamera.Click(FindIn(info, "MateGrid").GetChild(0).gameObject));
                Transform way = FindIn(info, "10101");
                Assert.Equal(new[] { "10101", "10102" }, way.parent.Cast<Transform>().Select(t => t.name));

                CopyService.MsgCopyResponse sweep = new CopyService.MsgCopyResponse { eResultType = CopyService.EResultType.COPY_BATTLE_END, levelId = 10101 };
                CopyService.TagSweepInfo run = new CopyService.TagSweepInfo { times = 1 };
                run.tagItemList.Add("702001,1");
                sweep.tagSweepInfoList.Add(run);
                s.Socket.SetReply(MsgDef.Command.COPY, r =>
                {
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.ItemBagData, DataSyn.eSynOpType.UPDATE,
                        "{\"id\":\"t1\",\"modelId\":806001,\"count\":1}", "{\"id\":\"p1\",\"modelId\":702001,\"count\":1}"));
                    return sweep;
                });
                s.Steps(2); // the way's button is bound at its Start
                Assert.True(UICamera.Click(way.Find("Btn").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.CopyLevelDetailsView));
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.CopyLevelDetailsView).transform.Find("SweepPanel/Sweep_Once").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.CopySweepView));
                Transform tips = UIManager.Instance.GetView(ViewID.CopySweepView).transform.Find("offset/GainItemTips");
                Assert.True(tips.gameObject.activeSelf);
                s.StepUntil(() => tips.Find("descLabel").GetComponent<UILabel>().text == "Sword Piece gained: 1. Target reached");
            }
        }

        // Chapter boxes and map gifts: chapter 1's boxes open at 2, 4 and 6 stars (stars of its
        // boss stage 1-2 count: 3). The chapter's box on the map opens its boxes; the first is taken
        // (ReqMapGift of box 1) and its rewards show; the second, short of stars, is refused: it
        // shows its gift and asks nothing.
        [Fact]
        public void ChapterBoxIsTakenWhenItsStarsSufficeAndOnlyShownOtherwise()
        {
            using (GameSession s = InMainCityAsRole(10, 30))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.TYPE_SYNDATA_COPY_LEVEL, DataSyn.eSynOpType.OP_RELOAD,
                    "{\"levelId\":10101,\"passStar\":3}", "{\"levelId\":10102,\"passStar\":3}"));
                s.StepUntil(() => CopyDataMgr.Instance.GetCopyLevelRecordByLevelID(10102).passStar == 3);
                s.Reply(MsgDef.Command.Copy, new CopyService.MsgCopyResponse { eResultType = CopyService.EResultType.ReqMapGiftSuccess });
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnBattle");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MainCopyView));
                Transform chapter = FindIn(UIManager.Instance.GetView(ViewID.MainCopyView).transform, "Part_StageSelect_0");
                // The chapter's tile shows its box once its opening animation (3 s) has played.
                s.StepUntil(() => chapter.Find("reward/box").gameObject.activeInHierarchy, 30, true, false);
                Assert.True(UICamera.Click(chapter.Find("reward/box").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_CopyRewardBox));
                Transform boxes = FindIn(UIManager.Instance.GetView(ViewID.UI_CopyRewardBox).transform, "PART_MapGift_3");
                Assert.Equal("4/6", FindIn(UIManager.Instance.GetView(ViewID.UI_CopyRewardBox).transform, "next").GetComponent<UILabel>().text);

                Assert.True(UICamera.Click(boxes.Find("Button1").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIRewardInfo));
                CopyService.MsgCopyRequest req = Sent<CopyService.MsgCopyRequest>(s, MsgDef.Command.Copy);
                Assert.Equal(CopyService.ERequestType.ReqMapGift, req.requestType);
                Assert.Equal(101, req.mapGiftRequest.mapId);
                Assert.Equal(1, req.mapGiftRequest.index);

                Assert.True(UICamera.Click(boxes.Find("Button2").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MapGiftView));
                Assert.Equal(1, s.Count(MsgDef.Command.Copy));
            }
        }

        // Copy box: stage 1-1's box (its gift 5001) is only shown while the stage has no star:
        // its button asks nothing; once the stage has its stars the box is taken (ReqCopyBox of the
        // stage) and its rewards show.
        [Fact]
        public void CopyBoxIsTakenOnceItsStageHasStars()
        {
            using (GameSession s = InMainCityAsRole(10, 30))
            {
                s.Reply(MsgDef.Command.Copy, new CopyService.MsgCopyResponse { eResultType = CopyService.EResultType.ReqCopyBoxSuccess });
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnBattle");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MainCopyView));
                Transform box = FindIn(UIManager.Instance.GetView(ViewID.MainCopyView).transform, "ChestParent_10101");

                Assert.True(UICamera.Click(box.gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_CopyBoxReward));
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UI_CopyBoxReward).transform.Find("offset/BtnReceive").gameObject));
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.UI_CopyBoxReward));
                Assert.Equal(0, s.Count(MsgDef.Command.Copy));

                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.TYPE_SYNDATA_COPY_LEVEL, DataSyn.eSynOpType.OP_RELOAD,
                    "{\"levelId\":10101,\"passStar\":3}"));
                s.StepUntil(() => CopyDataMgr.Instance.IsOpenLevel(10102));
                Assert.True(UICamera.Click(box.gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_CopyBoxReward));
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UI_CopyBoxReward).transform.Find("offset/BtnReceive").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIRewardInfo));

                CopyService.MsgCopyRequest req = Sent<CopyService.MsgCopyRequest>(s, MsgDef.Command.Copy);
                Assert.Equal(CopyService.ERequestType.GET_COPY_BOX, req.requestType);
                Assert.Equal(101, req.mapGiftRequest.mapId);
                Assert.Equal(10101, req.mapGiftRequest.index);
            }
        }

        // Sweep rules: only a stage with 3 stars can be swept; a sweep costs the stage's power (6) a
        // run, and with less the game offers to buy power and asks no sweep.
        [Fact]
        public void SweepNeedsThreeStarsAndThePowerOfItsRun()
        {
            using (GameSession s = InMainCityAsRole(10, 5))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.TYPE_SYNDATA_COPY_LEVEL, DataSyn.eSynOpType.OP_RELOAD,
                    "{\"levelId\":10101,\"passStar\":3}"));
                s.StepUntil(() => CopyDataMgr.Instance.IsOpenLevel(10102));
                Assert.True(CopyDataMgr.Instance.IsCanSweep(CopyDataMgr.Instance.GetCopyLevelRecordByLevelID(10101), CopyCfgHelper.Instance.GetCopyCfg(10101)));
                Assert.False(CopyDataMgr.Instance.IsCanSweep(CopyDataMgr.Instance.GetCopyLevelRecordByLevelID(10102), CopyCfgHelper.Instance.GetCopyCfg(10102)));

                Transform panel = OpenFirstStage(s).transform.Find("SweepPanel");
                Assert.True(UICamera.Click(panel.Find("Sweep_Once").gameObject));
                s.Steps(10);

                Assert.True(UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Assert.Equal(0, s.Count(MsgDef.Command.COPY));
            }
        }

        // The main view's exercise button opens the exercise entry, which asks the server for the
        // activities (SYS_PVE) and shows each one's remaining attempts on its tile.
        internal static GameFramework.View OpenExercise(GameSession s)
        {
            PveService.PveServiceResponse pve = new PveService.PveServiceResponse();
            pve.pveActivityList.Add(new PveService.PveActivity { copyTpe = 2, remainTimes = 3 });
            pve.pveActivityList.Add(new PveService.PveActivity { copyTpe = 5, remainTimes = 1 });
            s.Reply(MsgDef.Command.SYS_PVE, pve);
            // The entry asks for the activities at most once in 3 s of the game's clock, counted from
            // its last ask (kept by the game across starts of the game in one process).
            System.Reflection.FieldInfo lastSendField = typeof(PVEEntryLogic).GetField("lastSend",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            float lastSend = (float)lastSendField.GetValue(null);
            s.StepUntil(() => Time.time - lastSend >= 3f);
            AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnExercise");
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIPVEEntry) && s.Count(MsgDef.Command.SYS_PVE) == 1);
            s.Steps(5);
            return UIManager.Instance.GetView(ViewID.UIPVEEntry);
        }

        [Fact]
        public void TrialTileShowsItsAttemptsAndAsksForTheTrial()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                Transform trial = FindIn(OpenExercise(s).transform, "PveItem_0");
                Assert.Equal("3", trial.Find("Container/Label/Label").GetComponent<UILabel>().text);

                Assert.True(UICamera.Click(trial.gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.TRIAL) == 1);

                CopyTrialService.MsgTrialRequest req = Sent<CopyTrialService.MsgTrialRequest>(s, MsgDef.Command.TRIAL);
                Assert.Equal(CopyTrialService.eTrialType.TRIAL_TYPE_TRIAL, req.trialType);
                Assert.Equal(CopyType.COPY_TYPE_TRIAL, req.copyType);
            }
        }

        // Trial: the trial's reply gives each trial copy's attempts; the trial view shows the
        // trial of stars' attempts left and its table's time and prize texts; its easy card's stage
        // is entered through the trial embattle, whose battle button asks for the stage's battle.
        [Fact]
        public void TrialViewShowsTheServersAttemptsAndItsEmbattleAsksForTheStageBattle()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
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
                    "{\"id\":\"r-player1\",\"careerType\":1,\"modeId\":1001,\"level\":30,\"starLevel\":1,\"qualityId\":\"1_1\"}"));
                s.StepUntil(() => NSGameData.GameData.GetAttrDatabyDataHolder("r-player1") != null && NSGameData.GameData.MainRole.TemplateId == "1001_1"
                    && NSGameData.GameData.MainRole.GetMagic().getExtendAttr(ItemBag.EItemAttributeType.Magic_Level) == "1");
                s.Reply(MsgDef.Command.TRIAL, trials);
                Assert.True(UICamera.Click(FindIn(OpenExercise(s).transform, "PveItem_0").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIPVETrial2));

                Transform offset = UIManager.Instance.GetView(ViewID.UIPVETrial2).transform.Find("offset");
                Assert.Equal("2", offset.Find("LblCount").GetComponent<UILabel>().text);
                Assert.Equal("Open all day", offset.Find("LblTime").GetComponent<UILabel>().text);
                Assert.Equal("Hero soul stones", offset.Find("LblPrize").GetComponent<UILabel>().text);

                // The easy card opens its stage's intro; entering sets up the team (trial embattle),
                // whose battle button asks for the trial stage's battle.
                Assert.True(UICamera.Click(offset.Find("Scroll View/NanDu/PART_Degree1").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIPVETrialIntro));
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UIPVETrialIntro).transform.Find("offset/BtnEnter").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.EmbattleView));
                Assert.True(UICamera.Click(FindIn(UIManager.Instance.GetView(ViewID.EmbattleView).transform, "FuncKey").gameObject));
                CopyService.MsgCopyRequest battle = Sent<CopyService.MsgCopyRequest>(s, MsgDef.Command.Copy_Request_Cmd);
                Assert.Equal(CopyService.ERequestType.Team, battle.requestType);
                Assert.Equal(20101, battle.levelId);
            }
        }

        // Celestial trial from a gain way (PartGainItemTrial: GoIntoPveWithLvCheck of copy type 4 and
        // the item's trial): the trial request carries the gain target, so the view opens on the
        // target's card (infoId 4, the second) rather than the first.
        [Fact]
        public void CelestialTrialFromAGainWayOpensOnTheTargetsCard()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                CopyTrialService.MsgTrialResponse trials = new CopyTrialService.MsgTrialResponse
                {
                    trialType = CopyTrialService.eTrialType.TRIAL_TYPE_CELESTIAL,
                    trialResultType = CopyTrialService.eTrialResultType.SUCCESS
                };
                trials.trialData.Add(new CopyTrialService.TrialData { infoId = 3, copyCount = 2 });
                trials.trialData.Add(new CopyTrialService.TrialData { infoId = 4, copyCount = 2 });
                s.Reply(MsgDef.Command.TRIAL, trials);
                PVEEntryLogic.GoIntoPveWithLvCheck(4, new EquipItemGainDataTrial(4, 1, 4));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIPVETrial) && s.Count(MsgDef.Command.TRIAL) == 1);
                s.Steps(5);

                Assert.Equal(CopyTrialService.eTrialType.TRIAL_TYPE_CELESTIAL, Sent<CopyTrialService.MsgTrialRequest>(s, MsgDef.Command.TRIAL).trialType);
                Transform offset = UIManager.Instance.GetView(ViewID.UIPVETrial).transform.Find("offset");
                Assert.True(offset.Find("PengLaiDao/XuanZhong").gameObject.activeSelf);
                Assert.False(offset.Find("KunLunXu/XuanZhong").gameObject.activeSelf);
            }
        }

        // The tower's tile asks for the tower's panel; the reply's tower data is kept and the tower
        // view opens on it.
        [Fact]
        public void TowerTileAsksForThePanelAndOpensTheTower()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                TowerService.MsgTowerResponse tower = new TowerService.MsgTowerResponse();
                tower.towerData = new TowerService.TagTowerData { currTowerID = 3 };
                s.Reply(MsgDef.Command.TOWER, tower);
                Transform tile = FindIn(OpenExercise(s).transform, "PveItem_1");
                Assert.Equal("1", tile.Find("Container/Label/Label").GetComponent<UILabel>().text);

                Assert.True(UICamera.Click(tile.gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UITowerView));

                Assert.Equal(TowerService.eTowerType.TOTOER_PANNEL, Sent<TowerService.MsgTowerRequest>(s, MsgDef.Command.TOWER).towerType);
                Assert.Equal(3, TowerMgr.instance.getTowerData().currTowerID);
            }
        }

        // The battle tower's server answers every request in one envelope: the request's type, a
        // state and the typed reply as its body.
        private static void BattleTowerReplies(GameSession s, BattleTowerServer.EResponseState state, string tips)
        {
            s.Socket.SetReply(MsgDef.Command.BattleTower, r =>
            {
                BattleTowerServer.BattleTowerCommonReqMsg req = ProtoBuf.Serializer.Deserialize<BattleTowerServer.BattleTowerCommonReqMsg>(
                    new System.IO.MemoryStream(r.body.serialized_content));
                BattleTowerServer.BattleTowerCommonRspMsg rsp = new BattleTowerServer.BattleTowerCommonRspMsg { reqType = req.reqType, rspState = state, tips = tips };
                if (req.reqType == BattleTowerServer.ERequestType.OPEN_MAIN_VIEW)
                    rsp.rspBody = ProtobufHelperExt.Serialize(new BattleTowerServer.OpenMainViewRspMsg { highestFloor = 5, leftResetTimes = 1 });
                return rsp;
            });
        }

        // The battle tower's tile asks for the main view's data; the reply's highest floor and
        // resets left show on the battle tower's main view.
        [Fact]
        public void BattleTowerTileOpensTheMainViewOnTheServersFloorAndResets()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                BattleTowerReplies(s, BattleTowerServer.EResponseState.RSP_SUCESS, null);
                Assert.True(UICamera.Click(FindIn(OpenExercise(s).transform, "PveItem_2").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.BattleTowerMainView));

                Transform view = UIManager.Instance.GetView(ViewID.BattleTowerMainView).transform;
                Assert.Equal("Resets left: 1", FindIn(view, "ChongZhi").Find("Label").GetComponent<UILabel>().text);
                Assert.StartsWith("5/", view.Find("Label").GetComponent<UILabel>().text);
            }
        }

        // A reply whose state is RSP_FAIL is a refusal: the main view does not open.
        [Fact]
        public void BattleTowerRefusalOpensNoMainView()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                BattleTowerReplies(s, BattleTowerServer.EResponseState.RSP_FAIL, "closed");
                Assert.True(UICamera.Click(FindIn(OpenExercise(s).transform, "PveItem_2").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.BattleTower) >= 1);
                s.Steps(20);

                Assert.False(UIManager.Instance.IsOnShowing(ViewID.BattleTowerMainView));
            }
        }

        // The main view's arena button opens the versus entry; its arena slot asks to enter the arena
        // and the arena shows the role's place and its challenges left of the table's daily count.
        [Fact]
        public void ArenaShowsThePlaceAndChallengesTheServerGives()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                ArenaService.MsgArenaResponse arena = new ArenaService.MsgArenaResponse();
                arena.arenaData = new ArenaService.ArenaData { userId = "r-player1", place = 12, maxPlace = 5, remainCount = 3 };
                s.Reply(MsgDef.Command.PVP_BATTLE_ARENA, arena);
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnArena");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIPVPEntry));

                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UIPVPEntry).transform.Find("Zuo").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.CareerArena));

                Assert.Equal(ArenaService.eArenaType.GET_INFO, Sent<ArenaService.MsgArenaRequest>(s, MsgDef.Command.PVP_BATTLE_ARENA).arenaType);
                Transform left = FindIn(UIManager.Instance.GetView(ViewID.CareerArena).transform, "BtnLeft");
                Assert.Equal("Rank 12", left.Find("Power").GetComponent<UILabel>().text);
                Assert.Equal("3/5", left.Find("RemainCnt").GetComponent<UILabel>().text);
            }
        }

        // The versus entry's middle slot asks for the peak arena's main view; the peak arena shows
        // the attempts left: the daily ones plus the bought ones, less the ones used (5 + 2 - 4 of 7).
        [Fact]
        public void PeakArenaShowsAttemptsLeftOfDailyAndBought()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                PeakArenaService.MsgArenaResponse peak = new PeakArenaService.MsgArenaResponse();
                peak.arenaResultType = PeakArenaService.eArenaResultType.ARENA_SUCCESS;
                peak.maxChallengeCount = 5;
                peak.buyCount = 2;
                peak.challengeCount = 4;
                s.Reply(MsgDef.Command.PeakArena, peak);
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnArena");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIPVPEntry));

                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UIPVPEntry).transform.Find("ZhongJian").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIPeakArena));

                Assert.Equal(PeakArenaService.eArenaType.GET_DATA, Sent<PeakArenaService.MsgArenaRequest>(s, MsgDef.Command.PeakArena).arenaType);
                Transform view = UIManager.Instance.GetView(ViewID.UIPeakArena).transform;
                Assert.EndsWith("3/7", view.Find("offset/Left/TodayTime").GetComponent<UILabel>().text);
            }
        }

        // The main view's world boss button asks to enter the world boss; the boss itself comes by
        // data sync, so a reply that leaves no boss shows the "no boss" tip and opens no view.
        [Fact]
        public void WorldBossWithoutASyncedBossOpensNoView()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                s.Reply(MsgDef.Command.WORLD_BOSS, new WorldBoss.CommonRspMsg { isSuccess = true });
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnWorldBoss");
                s.StepUntil(() => s.Count(MsgDef.Command.WORLD_BOSS) == 1);
                s.Steps(10);

                Assert.Equal(WorldBoss.RequestType.Enter, Sent<WorldBoss.CommonReqMsg>(s, MsgDef.Command.WORLD_BOSS).reqType);
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.WB_MainView));
                Assert.True(UIManager.Instance.IsOnShowing(ViewID.MsgTips));
            }
        }

        // A random boss found by the role comes by data sync and shows the main view's random boss
        // entry; its button asks for the entry view and the random boss view opens on the crusade
        // times left.
        [Fact]
        public void RandomBossButtonAsksTheEntryAndOpensTheBossView()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                s.Reply(MsgDef.Command.RANDOM_BOSS_SERVER_PUSH_REQ, new RandomBoss.RandomBossMsgResponse { isSuccess = true });
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RandomBoss, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"b1\",\"ownerID\":\"r-player1\",\"leftHp\":500,\"bossTemplateId\":\"1\",\"ownerName\":\"Hero1\"}"));
                s.StepUntil(() => RandomBossDataHolder.Instance.GetIconShowState());

                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnRandomBoss");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.RBMainView));

                Assert.Equal(RandomBoss.MsgType.ENTRY_SERVICE_MSG_TYPE, Sent<RandomBoss.RandomMsgRequest>(s, MsgDef.Command.RANDOM_BOSS_SERVER_PUSH_REQ).msgType);
                Transform view = UIManager.Instance.GetView(ViewID.RBMainView).transform;
                Assert.StartsWith("Free: ", FindIn(view, "Times").GetComponent<UILabel>().text);
            }
        }

        // The unending war's tile asks for the war's base data and opens the war on the role's
        // synced secret-realm data: the total integral is 8% of the history score plus today's
        // (1000 * 0.08 + 20), beside the secret gold.
        [Fact]
        public void UnendingWarShowsTheIntegralOfHistoryAndTodaysScores()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                s.Reply(MsgDef.Command.UNENDING_WAR, new UnendingWar.UnendingWarResponse());
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.MagicSecretData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"userId\":\"r-player1\",\"historyScore\":1000,\"todayScore\":20,\"secretGold\":7}"));
                s.StepUntil(() => MagicFamDataHolder.Instance.getFirstData() != null);

                Assert.True(UICamera.Click(FindIn(OpenExercise(s).transform, "PveItem_3").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIUnendingWar));

                Assert.Equal(UnendingWar.EUnendingWarType.BaseMsg, Sent<UnendingWar.UnendingWarRequest>(s, MsgDef.Command.UNENDING_WAR).type);
                Transform view = UIManager.Instance.GetView(ViewID.UIUnendingWar).transform;
                Assert.Equal("100", view.Find("offset/AllIntegral/Label").GetComponent<UILabel>().text);
                Assert.Equal("7", view.Find("offset/MyIntegral/Label").GetComponent<UILabel>().text);
            }
        }

        // The team battle's tile asks to open the team battle (INIT_VIEW); a refusal for want of
        // attempts shows the server's tip and opens no team battle view.
        [Fact]
        public void TeamBattleRefusedForAttemptsOpensNoView()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                s.Reply(MsgDef.Command.TEAM_BATTLE, new teamBattle.TeamBattleRspMsg { rstType = teamBattle.TBResultType.NO_TIMES, tipMsg = "no attempts left" });
                Assert.True(UICamera.Click(FindIn(OpenExercise(s).transform, "PveItem_4").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.TEAM_BATTLE) == 1);
                s.Steps(10);

                Assert.Equal(teamBattle.TBRequestType.INIT_VIEW, Sent<teamBattle.TeamBattleReqMsg>(s, MsgDef.Command.TEAM_BATTLE).reqType);
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UI_TeamBattleMainView));
                Assert.True(UIManager.Instance.IsOnShowing(ViewID.MsgTips));
            }
        }

        // The unending war opened from its tile on the role's secret-realm data and chapter 1's
        // progress (maxStage: the furthest stage cleared, "" for none).
        private static Transform OpenUnendingWarChapter(GameSession s, string maxStage)
        {
            s.Reply(MsgDef.Command.UNENDING_WAR, new UnendingWar.UnendingWarResponse());
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.MagicSecretData, DataSyn.eSynOpType.SynOp_Update,
                "{\"userId\":\"r-player1\",\"historyScore\":1000,\"todayScore\":20,\"secretGold\":7" + maxStage + "}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.MagicSecretChapter, DataSyn.eSynOpType.SynOp_Update,
                "{\"id\":\"c1\",\"chapterId\":\"1\",\"userId\":\"r-player1\"}"));
            s.StepUntil(() => MagicFamDataHolder.Instance.getFirstData() != null && MagicFamChapterDataHolder.Instance.AdjustChapterOpen(1) != MagicFamState.Locked);
            Assert.True(UICamera.Click(FindIn(OpenExercise(s).transform, "PveItem_3").gameObject));
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIUnendingWar));
            return FindIn(UIManager.Instance.GetView(ViewID.UIUnendingWar).transform, "Part_FamItem_1");
        }

        // A chapter open to challenge shows its challenge button; the challenge loads the secret
        // realm's scene and opens the chapter's dungeon view there.
        [Fact]
        public void MagicFamilyChallengeOpensTheChaptersDungeonInItsScene()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                Transform chapter = OpenUnendingWarChapter(s, "");
                Assert.False(chapter.Find("Btn_Sweep").gameObject.activeSelf);

                Assert.True(UICamera.Click(chapter.Find("Btn_Dekaron").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_MagicFamDekaron));

                Assert.Equal("Mijing", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
                Assert.Equal(1, UnendingWarLogic.entryChpterId);
            }
        }

        // A chapter cleared to its last stage (stage 5 of 5: "105") is swept, not challenged: the
        // sweep asks for the chapter's sweep rewards and shows them.
        [Fact]
        public void MagicFamilyChapterClearedToItsLastStageIsSwept()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                s.Reply(MsgDef.Command.CS_MAGICSECRET_REQ, new magicSecret.MagicSecretRspMsg { rstType = magicSecret.msResultType.SUCCESS });
                Transform chapter = OpenUnendingWarChapter(s, ",\"maxStageID\":\"105_1\"");
                Assert.False(chapter.Find("Btn_Dekaron").gameObject.activeSelf);

                Assert.True(UICamera.Click(chapter.Find("Btn_Sweep").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_MagicSweepReward) && s.Count(MsgDef.Command.CS_MAGICSECRET_REQ) == 1);

                magicSecret.MagicSecretReqMsg req = Sent<magicSecret.MagicSecretReqMsg>(s, MsgDef.Command.CS_MAGICSECRET_REQ);
                Assert.Equal(magicSecret.msRequestType.GET_MS_SWEEP_REWARD, req.reqType);
                Assert.Equal("1", req.chapterId);
            }
        }

        // The main view's ranking button opens the ranking screen on the arena ranking (its tree
        // built from the ranking table) and asks the server for that ranking.
        [Fact]
        public void RankingOpensOnTheArenaRankingAndAsksForIt()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnRanking");
                s.StepUntil(() => UIRankingLogic.instance.IsShow && s.Count(MsgDef.Command.RANK_SERVICE_RESPONSE) > 0);

                Assert.Equal((int)eRankingType.AREN, Sent<RankService.MsgRankRequest>(s, MsgDef.Command.RANK_SERVICE_RESPONSE).rankType);
            }
        }

        // The career statue's building opens the homage: the homage target pushed at login (the
        // career's champion) and the state the server answers show the champion and the power the
        // homage gives (worshipReward table: 3~10).
        [Fact]
        public void WorshipShowsTheChampionAndTheHomageRewardAndTheChampionsDetails()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                WorshipService.WorshipResponse pushed = new WorshipService.WorshipResponse
                {
                    resultType = WorshipService.EWorshipResultType.RESULT_OK,
                    requestType = WorshipService.EWorshipRequestType.WorshipedList
                };
                pushed.byWorshippedList.Add(new WorshipService.WorshipInfo { userId = "c1", userName = "Champion", career = 1, level = 40 });
                s.Socket.Push(MsgDef.Command.GET_WORSHIP_COMMAND, pushed);
                s.StepUntil(() => UIWorshipDataMgr.instance.GetWorshipInfo() != null);
                s.Reply(MsgDef.Command.GET_WORSHIP_COMMAND, new WorshipService.WorshipResponse
                {
                    resultType = WorshipService.EWorshipResultType.RESULT_OK,
                    requestType = WorshipService.EWorshipRequestType.DoWorshipWithOutList,
                    canWorship = true
                });

                UIWorshipLogic.instance.Show(eCareerType.Warrior);
                Assert.Equal(WorshipService.EWorshipRequestType.ALL, Sent<WorshipService.WorshipRequest>(s, MsgDef.Command.GET_WORSHIP_COMMAND).requestType);
                Transform info = UIManager.Instance.GetView(ViewID.Worship).transform.Find("offset/MainInfo");
                s.StepUntil(() => info.Find("PlayerLevel/PlayerName").GetComponent<UILabel>().text == "Champion");

                Assert.Equal("40", info.Find("PlayerLevel").GetComponent<UILabel>().text);
                Assert.Equal("10", info.Find("Other/Reward/RewardValue").GetComponent<UILabel>().text);

                // The champion's details: the other role's information, asked by the champion's id.
                OtherRoleAttr.OtherRoleAttrResponse other = new OtherRoleAttr.OtherRoleAttrResponse();
                other.info = new OtherRoleAttr.OtherRoleAttr { userId = "c1", userName = "Champion", level = 40, fighting = 5000 };
                other.info.heroList.Add(new OtherRoleAttr.OtherHero { heroId = "1001_1", modeId = "1001", level = 40 });
                s.Reply(MsgDef.Command.Method_OtherRoleInfo, other);
                Assert.True(UICamera.Click(info.Find("RankingButton").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIOtherRoleInfo));

                Assert.Equal("c1", Sent<OtherRoleAttr.OtherRoleAttrRequest>(s, MsgDef.Command.Method_OtherRoleInfo).userId);
                Transform model = UIManager.Instance.GetView(ViewID.UIOtherRoleInfo).transform.Find("HeroModel");
                Assert.Equal("Champion", model.Find("nameTxt").GetComponent<UILabel>().text);
                Assert.Equal("5000", model.Find("BG/Zhanli/txt").GetComponent<UILabel>().text);
            }
        }

        // The homage's button at level 27 (the role upgrade table's row gives the stamina cap that the
        // reward is checked against) sends OPEN_STATUE; the server's reply (stamina 3~10, the stamina
        // synced first) shows the reward view naming stamina, special item 3.
        [Fact]
        public void WorshipAtLevel27SendsOpenStatueAndItsRewardViewNamesStamina()
        {
            using (GameSession s = InMainCityAsRole(27, 47))
            {
                WorshipResponse pushed = new WorshipResponse { resultType = EWorshipResultType.RESULT_OK, requestType = EWorshipRequestType.WorshipedList };
                pushed.byWorshippedList.Add(new WorshipInfo { userId = "c1", userName = "Champion", career = 1, level = 40 });
                s.Socket.Push(MsgDef.Command.GET_WORSHIP_COMMAND, pushed);
                s.StepUntil(() => UIWorshipDataMgr.instance.GetWorshipInfo() != null);
                s.Socket.SetReply(MsgDef.Command.GET_WORSHIP_COMMAND, r =>
                {
                    WorshipRequest req = ProtobufHelper.DeSerialize<WorshipRequest>(r.body.serialized_content);
                    if (req.requestType != EWorshipRequestType.OPEN_STATUE)
                        return new WorshipResponse { resultType = EWorshipResultType.RESULT_OK, requestType = EWorshipRequestType.DoWorshipWithOutList, canWorship = true };
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleGameData, DataSyn.eSynOpType.SynOp_Update,
                        "{\"userId\":\"r-player1\",\"power\":57}"));
                    return new WorshipResponse { resultType = EWorshipResultType.RESULT_OK, requestType = EWorshipRequestType.DoWorship, rewardList = "3~10" };
                });
                UIWorshipLogic.instance.Show(eCareerType.Warrior);
                UIWorshipView view = (UIWorshipView)UIManager.Instance.GetView(ViewID.Worship);
                s.StepUntil(() => view.isCanWorship);

                Assert.True(UICamera.Click(view.transform.Find("offset/MainInfo/Other/WorshipButton").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIRewardInfo));
                Assert.Equal(EWorshipRequestType.OPEN_STATUE, Sent<WorshipRequest>(s, MsgDef.Command.GET_WORSHIP_COMMAND).requestType);
                Transform reward = UIManager.Instance.GetView(ViewID.UIRewardInfo).transform;
                s.StepUntil(() => reward.GetComponentInChildren<PartRewardItem>() != null);
                Transform item = reward.GetComponentInChildren<PartRewardItem>().transform;
                Assert.Contains("Stamina", item.Find("Name").GetComponent<UILabel>().text);
                Assert.Equal("10", item.Find("Count").GetComponent<UILabel>().text);
            }
        }

        // Praise: a visitor of the homage list opens its role card, which asks for the
        // visitor's praise count (GET_PRAISE) and shows it; the like button praises the visitor
        // (PRAISE_SOMEONE) and the card counts one more; a second like the same day asks nothing.
        [Fact]
        public void PraiseOfAVisitorCountsOneMoreAndOnlyOnce()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                WorshipService.WorshipResponse visitors = new WorshipService.WorshipResponse
                {
                    resultType = WorshipService.EWorshipResultType.RESULT_OK,
                    requestType = WorshipService.EWorshipRequestType.WorshipsList,
                    worshipCareer = 1
                };
                visitors.worshipList.Add(new WorshipService.WorshipInfo { userId = "v1", userName = "Visitor", career = 1, level = 20 });
                s.Socket.Push(MsgDef.Command.GET_WORSHIP_COMMAND, visitors);
                WorshipService.WorshipResponse pushed = new WorshipService.WorshipResponse
                {
                    resultType = WorshipService.EWorshipResultType.RESULT_OK,
                    requestType = WorshipService.EWorshipRequestType.WorshipedList
                };
                pushed.byWorshippedList.Add(new WorshipService.WorshipInfo { userId = "c1", userName = "Champion", career = 1, level = 40 });
                s.Socket.Push(MsgDef.Command.GET_WORSHIP_COMMAND, pushed);
                s.StepUntil(() => UIWorshipDataMgr.instance.GetWorshipInfo() != null && UIWorshipDataMgr.instance.GetWroshipperdList(eCareerType.Warrior).Count == 1);
                s.Reply(MsgDef.Command.GET_WORSHIP_COMMAND, new WorshipService.WorshipResponse
                {
                    resultType = WorshipService.EWorshipResultType.RESULT_OK,
                    requestType = WorshipService.EWorshipRequestType.DoWorshipWithOutList,
                    canWorship = true
                });
                s.Socket.SetReply(MsgDef.Command.SYS_PRAISE, r =>
                {
                    PraiseService.PraiseCommonReqMsg req = ProtoBuf.Serializer.Deserialize<PraiseService.PraiseCommonReqMsg>(
                        new System.IO.MemoryStream(r.body.serialized_content));
                    PraiseService.PraiseCommonRspMsg rsp = new PraiseService.PraiseCommonRspMsg { isSuccess = true };
                    if (req.reqType == PraiseService.PraiseReqType.GET_PRAISE_TYPE)
                        rsp.getPraiseRspMsg = new PraiseService.GetPraiseRspMsg { praiseNum = 5 };
                    return rsp;
                });

                UIWorshipLogic.instance.Show(eCareerType.Warrior);
                Transform worship = UIManager.Instance.GetView(ViewID.Worship).transform;
                s.StepUntil(() => FindIn(worship, "nameLabel") != null);
                // The visitors' list opens under its button.
                Assert.True(UICamera.Click(worship.Find("offset/MainInfo/WorshipInfoButton").gameObject));
                Transform row = FindIn(worship, "nameLabel");
                Assert.True(UICamera.Click(row.gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIChatRoleInfo));
                Transform card = UIManager.Instance.GetView(ViewID.UIChatRoleInfo).transform;
                s.StepUntil(() => card.Find("offset/Likes/Num").GetComponent<UILabel>().text == "5");
                Assert.Equal("v1", Sent<PraiseService.PraiseCommonReqMsg>(s, MsgDef.Command.SYS_PRAISE).getPraiseReqMsg.userId);

                Assert.True(UICamera.Click(card.Find("offset/Likes").gameObject));
                s.StepUntil(() => card.Find("offset/Likes/Num").GetComponent<UILabel>().text == "6");
                PraiseService.PraiseCommonReqMsg praise = s.Request<PraiseService.PraiseCommonReqMsg>(MsgDef.Command.SYS_PRAISE);
                Assert.Equal(PraiseService.PraiseReqType.PRAISE_SOMEONE_TYPE, praise.reqType);
                Assert.Equal("v1", praise.praiseSomeoneReqMsg.userId);

                Assert.True(UICamera.Click(card.Find("offset/Likes").gameObject));
                s.Steps(10);
                Assert.Equal(2, s.Count(MsgDef.Command.SYS_PRAISE));
            }
        }

        // Entry checks of the exercise copies: a trial difficulty opens at its level's open level
        // (trial of stars: 1, 20, 40) and past the last difficulty nothing opens; the tower opens
        // at its function's minimum level; copy types without a check get none.
        [Fact]
        public void EntryChecksOpenATrialDifficultyAtItsLevelAndTheTowerAtItsFunctionLevel()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                IPVEEntryCheck trial = PVEEntryCheckFactory.GetInstance(CopyType.COPY_TYPE_TRIAL);
                Assert.True(trial.IsOpen(CopyType.COPY_TYPE_TRIAL, 1, 0));
                Assert.True(trial.IsOpen(CopyType.COPY_TYPE_TRIAL, 2, 0));
                Assert.False(trial.IsOpen(CopyType.COPY_TYPE_TRIAL, 3, 0));
                Assert.False(trial.IsOpen(CopyType.COPY_TYPE_TRIAL, 4, 0));

                Assert.True(PVEEntryCheckFactory.GetInstance(CopyType.COPY_TYPE_TOWER).IsOpen(CopyType.COPY_TYPE_TOWER, 1, 0));
                Assert.Null(PVEEntryCheckFactory.GetInstance(CopyType.COPY_TYPE_NORMAL));
            }
        }

        [Fact]
        public void RankingTreeGroupsSecondLevelRowsUnderTheirParent()
        {
            UTree tree = NewTree(RankingRows(), new List<UTreeData>());
            Assert.Equal(new[] { 1, 2 }, tree.getOneItemList().ConvertAll(x => x.treeData.id));
            Assert.Equal(new[] { 101, 201, 202 }, tree.getTwoItemList().ConvertAll(x => x.treeData.id));
            Assert.Equal(new[] { 1, 101, 2, 201, 202 }, tree.getAllItemList().ConvertAll(x => x.treeData.id));
            // Rows stand one under another: 64 for a first-level row, 58 for a second-level row.
            Assert.Equal(-(64f + 58f + 64f + 58f), tree.getAllItemList()[4].transform.localPosition.y);
        }

        [Fact]
        public void GotoTreeOpensTheParentSelectsTheRowAndReportsIt()
        {
            var clicks = new List<UTreeData>();
            List<UTreeData> rows = RankingRows();
            rows[2].expand = false;
            UTree tree = NewTree(rows, clicks);
            Assert.False(tree.getTwoItemList()[2].gameObject.activeSelf);

            tree.GotoTree(202);

            Assert.True(rows[2].expand);
            Assert.True(tree.getTwoItemList()[2].gameObject.activeSelf);
            Assert.True(rows[4].selected);
            Assert.False(rows[3].selected);
            Assert.Single(clicks);
            Assert.Equal(202, clicks[0].id);
        }

        [Fact]
        public void GotoTreeOfAnUnknownIdDoesNothing()
        {
            var clicks = new List<UTreeData>();
            UTree tree = NewTree(RankingRows(), clicks);
            tree.GotoTree(999);
            Assert.Empty(clicks);
        }

        // The homage screen's badge counts only the homages whose reward can still be taken.
        [Fact]
        public void WorshipCountTakesOnlyReceivableRewards()
        {
            var list = new List<WorshipInfo>
            {
                new WorshipInfo { canReceive = true },
                new WorshipInfo { canReceive = false },
                new WorshipInfo { canReceive = true },
            };
            Assert.Equal(2, UIWorshipUtils.GetWorshipperdCount(list));
            Assert.Equal(0, UIWorshipUtils.GetWorshipperdCount(new List<WorshipInfo>()));
        }

        // A personal ranking request names the stage it asks for on the wire.
        [Fact]
        public void PersonalRankRequestCarriesTheStageOnTheWire()
        {
            var msg = new CommonGetDataReqMsg { reqType = GCRequestType.GetScoreRank };
            msg.getRankPara = new ParaForGetRank { eventsType = 5 };

            CommonGetDataReqMsg back = msg.Serialize().DeSerialize<CommonGetDataReqMsg>();

            Assert.Equal(GCRequestType.GetScoreRank, back.reqType);
            Assert.Equal(5, back.getRankPara.eventsType);
        }

        // The battle tower sends a copy of the lineup, so later changes of the lineup leave the
        // request as it was; no lineup gives no copy.
        [Fact]
        public void LineupCopyIsIndependentOfItsSource()
        {
            var lineup = new List<string> { "a", "b" };
            List<string> copy = lineup.ShallowCopyCollection<string, List<string>>();
            lineup.Add("c");

            Assert.Equal(new[] { "a", "b" }, copy);
            Assert.Null(((IEnumerable<string>)null).ShallowCopyCollection<string, List<string>>());
        }
        // The endless war's ranking rewards: a rank takes the reward of the first band whose end
        // reaches it; a rank past the last band gets none.
        [Fact]
        public void RankRewardIsTheFirstBandReachingTheRank()
        {
            Assets.Script.NetMsg.NetMsg_Config.ServerConfigDic["magicScoreRank.csv"] =
                "key,Remarks,stageId,rankEnd,reward,emailId\r\n" +
                "1,,7,1,\"2~500,30001~2\",1\r\n" +
                "2,,7,10,2~200,1\r\n" +
                "3,,7,50,2~50,1\r\n";
            MagicScoreRankCfgHelper ranks = MagicScoreRankCfgHelper.instance;
            ranks.ReLoad();
            try
            {
                List<tagItemData> first = ranks.getCurrentReward(1);
                Assert.Equal(new[] { 2, 30001 }, first.ConvertAll(i => i.modelId));
                Assert.Equal(new[] { 500, 2 }, first.ConvertAll(i => i.count));
                Assert.Equal(200, ranks.getCurrentReward(2)[0].count);
                Assert.Equal(50, ranks.getCurrentReward(11)[0].count);
                Assert.Null(ranks.getCurrentReward(51));
                Assert.Equal(2, ranks.getTopTenInfos().Count);
            }
            finally
            {
                // The packaged table again for the tests after this one.
                Assets.Script.NetMsg.NetMsg_Config.ServerConfigDic.Remove("magicScoreRank.csv");
                ranks.ReLoad();
            }
        }
    }

    /// <summary>
    /// A boss fight: a copy wave whose stage row (battle/stage.csv) is a boss battle.
    /// </summary>
    [Collection("Game")]
    public class BossBattleGameTests
    {
        // Stage 1-2, the map's boss stage: its wave (10102_1, BossBattle 1) is the Wolf King, of the boss type. The heroes hide
        // while it enters; the battle view shows the boss's bar, not the round label; the bar falls with the boss's life as the
        // heroes hit it, and its death (StateDie marks the boss dead) ends the fight with a win.
        [Fact]
        public void StageOneTwosBossEntersUnderItsBarWhichFallsToItsDeathAndTheWin()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleGameData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"userId\":\"r-player1\",\"power\":30}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.TYPE_SYNDATA_COPY_LEVEL, DataSyn.eSynOpType.OP_RELOAD,
                    "{\"levelId\":10101,\"passStar\":3}"));
                s.StepUntil(() => NSGameData.GameData.MainRole.Power == 30 && CopyDataMgr.Instance.IsOpenLevel(10102));
                object settled = null;
                bool bossDead = false;
                System.Action stop = UIEventSystem.UIEventMgr.Register(battle.BattleEnums.eBattleStatus.Settle.ToString(), (type, status) =>
                {
                    settled = status;
                    bossDead = battle.BattleInfo.Instance.IsBossDead;
                });
                try
                {
                    // Attacks of 150: the boss's 600 life takes several blows, so its bar is seen between full and empty.
                    PveBattleGameTests.ChallengeStage(s, "{\"heroList\":[" + PveBattleGameTests.Hero("h1", 1101, 150, "100101_1", "100102_1") + ","
                        + PveBattleGameTests.Hero("h2", 1102, 150, "100201_1") + "]}", 1);
                    Assert.Equal(10102, battle.BattleInfo.Instance.CopyID);
                    Assert.True(battle.BattleInfo.Instance.IsBossMode);
                    battle.Character boss = null;
                    bool enteredUnseen = false, barFell = false;
                    s.StepUntil(() => (boss = battle.PlayerMgr.Instance.GetBoss()) != null);
                    Assert.Equal("200102", boss.TemplateId);
                    s.StepUntil(() =>
                    {
                        enteredUnseen |= boss.animatorControl.GetCurrentState() == battle.CharacterEvent.Enter
                            && battle.PlayerMgr.Instance.GetPlayerList().TrueForAll(p => p.IsHide);
                        return UIManager.Instance.IsOnShowing(ViewID.BattleNormalView);
                    });
                    Transform view = UIManager.Instance.GetView(ViewID.BattleNormalView).transform;
                    UISlider bar = view.Find("Boss_HP").GetComponent<UISlider>();
                    s.StepUntil(() => bar.gameObject.activeSelf);
                    Assert.False(view.Find("Round").gameObject.activeSelf);
                    s.StepUntil(() =>
                    {
                        float life = boss.fightForceControl.Data.HpPercent;
                        barFell |= !boss.IsDie() && life < 1f && System.Math.Abs(bar.value - life) < 1e-4;
                        return boss.IsDie() && settled != null;
                    }, 120);
                    Assert.True(enteredUnseen);
                    Assert.True(barFell);
                    Assert.Equal(0f, bar.value);
                }
                finally
                {
                    stop();
                }
                Assert.True(bossDead);
                Assert.Equal(battle.BattleEnums.eBattleStatus.Win, settled);
                BattleRun.Leave(s);
            }
        }
    }
}
