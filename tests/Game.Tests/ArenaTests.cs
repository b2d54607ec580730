using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The arena, the peak arena, the world boss and the team battle, opened from the main city as a
    /// player opens them, against the server stand-in.
    /// </summary>
    [Collection("Game")]
    public class ArenaGameTests
    {
        private static T Body<T>(request.Request r) where T : class
        {
            return ProtoBuf.Serializer.Deserialize<T>(new System.IO.MemoryStream(r.body.serialized_content ?? new byte[0]));
        }

        // The requests of the command that match, of those the stand-in has read.
        private static List<T> Matching<T>(GameSession s, MsgDef.Command command, Predicate<T> match) where T : class
        {
            return s.Requests<T>(command).FindAll(match);
        }

        // The last request of the command that matches (the game also asks on its own clock, so
        // the last request of a command may be a later refresh), once one is read (a reply can be
        // handled before the stand-in's record of its request is kept).
        private static T SentOf<T>(GameSession s, MsgDef.Command command, Predicate<T> match) where T : class
        {
            s.StepUntil(() => Matching(s, command, match).Count > 0);
            List<T> found = Matching(s, command, match);
            return found[found.Count - 1];
        }

        private static Transform FindIn(Transform t, string name)
        {
            if (t.name == name) return t;
            for (int i = 0; i < t.childCount; i++)
            {
                Transform found = FindIn(t.GetChild(i), name);
                if (found != null) return found;
            }
            return null;
        }

        private static Transform View(ViewID id)
        {
            return UIManager.Instance.GetView(id).transform;
        }

        private static string Label(Transform t, string path)
        {
            return t.Find(path).GetComponent<UILabel>().text;
        }

        // The arena server: each request answered by its type (the arena's entry gives place 12,
        // best place 5, 3 challenges left).
        internal static void ArenaReplies(GameSession s, Func<ArenaService.MsgArenaRequest, ArenaService.MsgArenaResponse> other)
        {
            s.Socket.SetReply(MsgDef.Command.PVP_BATTLE_ARENA, r =>
            {
                ArenaService.MsgArenaRequest req = Body<ArenaService.MsgArenaRequest>(r);
                ArenaService.MsgArenaResponse rsp = other(req);
                if (rsp == null)
                {
                    rsp = new ArenaService.MsgArenaResponse { arenaType = req.arenaType };
                    rsp.arenaData = new ArenaService.ArenaData { userId = "r-player1", place = 12, maxPlace = 5, remainCount = 3 };
                }
                return rsp;
            });
        }

        // The main view's arena button, the versus entry's arena slot: the arena's main view.
        internal static Transform OpenArena(GameSession s)
        {
            AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnArena");
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIPVPEntry));
            Assert.True(UICamera.Click(View(ViewID.UIPVPEntry).Find("Zuo").gameObject));
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.CareerArena));
            return FindIn(View(ViewID.CareerArena), "BtnLeft");
        }

        private static ArenaService.MsgArenaResponse History(params int[] gained)
        {
            ArenaService.MsgArenaResponse rsp = new ArenaService.MsgArenaResponse();
            rsp.arenaData = new ArenaService.ArenaData { userId = "r-player1", place = 12, maxPlace = 5, remainCount = 3 };
            rsp.historyReward = new ArenaService.ArenaHistoryResponse();
            for (int id = 1; id <= 3; id++)
                rsp.historyReward.rewardView.Add(new ArenaService.ArenaHisRewardView { rewardId = id, gainReward = Array.IndexOf(gained, id) >= 0 });
            rsp.historyReward.rewardSum.Add(new ArenaService.ArenaHistoryRewardSum { itemId = 801001, num = 10 });
            return rsp;
        }

        // The rank reward view's stage (arenaRank table: stage 1 for place 1, stage 2 for places
        // 2~10, stage 3 for places 11~50).
        private static ArenaRankRewardItem Stage(int stageId)
        {
            foreach (ArenaRankRewardItem item in View(ViewID.ArenaHistoryRankReward).GetComponentsInChildren<ArenaRankRewardItem>(true))
                if (item.StageId == stageId) return item;
            return null;
        }

        // The records button asks for the arena's records and lists them newest first: the
        // opponent, the places won or lost, how long ago (a record 30 days old too) and the result,
        // and the mark of the suit an opponent wears (fashion icon table).
        [Fact]
        public void ArenaRecordsListTheServersRecordsNewestFirst()
        {
            using (GameSession s = GameSession.InMainCity("player1", "Hero1", 30))
            {
                ArenaReplies(s, req =>
                {
                    if (req.arenaType != ArenaService.eArenaType.ARENA_RECORD) return null;
                    long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
                    ArenaService.MsgArenaResponse rsp = new ArenaService.MsgArenaResponse();
                    rsp.listRecord.Add(new ArenaService.ArenaRecord { recordId = 3, userId = "r-c", name = "Oldest", level = 20, placeUp = 1, win = 1, time = now - 30 * 86400000L });
                    rsp.listRecord.Add(new ArenaService.ArenaRecord { recordId = 1, userId = "r-a", name = "Older", level = 20, placeUp = 3, win = 1, time = now - 3 * 86400000L });
                    rsp.listRecord.Add(new ArenaService.ArenaRecord { recordId = 2, userId = "r-b", name = "Newer", level = 25, placeUp = -4, win = 0, time = now - 2 * 3600000L - 60000,
                        sex = 1, fashionUsed = new FashionService.FashionUsed { SuitId = 102 } });
                    return rsp;
                });
                Assert.True(UICamera.Click(OpenArena(s).Find("btns/BtnRecord").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIArenaRecord));

                Assert.NotNull(SentOf<ArenaService.MsgArenaRequest>(s, MsgDef.Command.PVP_BATTLE_ARENA, r => r.arenaType == ArenaService.eArenaType.ARENA_RECORD));
                Transform grid = View(ViewID.UIArenaRecord).Find("offset/Scroll View/Grid");
                Assert.Equal(3, grid.childCount);
                Assert.Equal("Newer", Label(grid.GetChild(0), "PlayerName"));
                Assert.Equal("4", Label(grid.GetChild(0), "PlaceUp"));
                Assert.Equal("2h ago", Label(grid.GetChild(0), "Time"));
                Assert.Equal("ect_MiJing_Bai", grid.GetChild(0).Find("Result").GetComponent<UISprite>().spriteName);
                Assert.Equal("fashion_mark_102", grid.GetChild(0).Find("extra/fashion/sign").GetComponent<UISprite>().spriteName);
                Assert.Equal("Older", Label(grid.GetChild(1), "PlayerName"));
                Assert.Equal("3d ago", Label(grid.GetChild(1), "Time"));
                Assert.Equal("ect_up", grid.GetChild(1).Find("IconUp").GetComponent<UISprite>().spriteName);
                Assert.Equal("4w ago", Label(grid.GetChild(2), "Time"));
            }
        }

        // The best place button shows the rank rewards by stage for the best place (5); a stage
        // it reaches is taken from the server, which marks it taken, and the reward shows.
        [Fact]
        public void ArenaTakesTheRankRewardOfAStageTheBestPlaceReaches()
        {
            using (GameSession s = GameSession.InMainCity("player1", "Hero1", 30))
            {
                ArenaReplies(s, req =>
                {
                    if (req.arenaType == ArenaService.eArenaType.HIS_RANK_REWARD_VIEW) return History(3);
                    if (req.arenaType != ArenaService.eArenaType.HIS_RANK_GET_REWARD) return null;
                    ArenaService.MsgArenaResponse rsp = History(2, 3);
                    rsp.gainRewardResult = ArenaService.eArenaResultType.ARENA_SUCCESS;
                    return rsp;
                });
                Assert.True(UICamera.Click(OpenArena(s).Find("btns/Jianli").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.ArenaHistoryRankReward));
                Assert.Equal("5", Label(View(ViewID.ArenaHistoryRankReward), "offset/BG/RankInfo/Rank"));
                Assert.Equal("10", Label(Stage(2).transform, "Sprite/Label"));
                Assert.True(Stage(2).transform.Find("fx_liu").gameObject.activeSelf);
                Assert.False(Stage(1).transform.Find("fx_liu").gameObject.activeSelf);
                Assert.True(Stage(3).Gained);

                Assert.True(UICamera.Click(Stage(2).gameObject));
                s.StepUntil(() => Stage(2).Gained && UIManager.Instance.IsOnShowing(ViewID.UIRewardInfo));

                Assert.Equal(2, SentOf<ArenaService.MsgArenaRequest>(s, MsgDef.Command.PVP_BATTLE_ARENA,
                    r => r.arenaType == ArenaService.eArenaType.HIS_RANK_GET_REWARD).historyRewardId);
                Assert.True(Stage(2).transform.Find("GainedSprite").gameObject.activeSelf);
            }
        }

        // The score button shows the server's score (120) against the score table's tiers (50, 100, 200): the first
        // taken, the second to take, the third not reached, and the rule with the arena's points a win and a loss
        // give; the second's button asks the server for its reward.
        [Fact]
        public void ArenaScoreViewListsItsTiers()
        {
            using (GameSession s = GameSession.InMainCity("player1", "Hero1", 30))
            {
                ArenaReplies(s, req => null);
                ArenaService.MsgArenaResponse score = new ArenaService.MsgArenaResponse { currentScore = 120 };
                score.getCount.Add(1);
                s.Reply(MsgDef.Command.REQ_ARENA, score);
                Assert.True(UICamera.Click(OpenArena(s).Find("btns/JiFen").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.ArenaScoreView));

                Transform view = View(ViewID.ArenaScoreView);
                Transform grid = view.Find("offset/Scroll View/Grid");
                Assert.Equal("120", Label(view, "offset/Jifen/Jifen"));
                Assert.Equal("Win: +10 points. Loss: +5 points.", Label(view, "offset/LabelRule"));
                Assert.Equal(new[] { "50", "100", "200" }, Array.ConvertAll(new[] { "1", "2", "3" }, k => Label(grid.Find(k), "Number/Label")));
                Assert.True(grid.Find("1/Yiwancheng").gameObject.activeSelf);
                Assert.True(grid.Find("3/Shanweidaoda").gameObject.activeSelf);
                Assert.True(UICamera.Click(grid.Find("2/BtnReward").gameObject));
                Assert.Equal(2, SentOf<ArenaService.MsgArenaRequest>(s, MsgDef.Command.REQ_ARENA, r => r.arenaType == ArenaService.eArenaType.GET_REWARD).rewardId);
            }
        }

        // Rank rewards by rank: a stage the best place does not reach, or one already taken, only
        // says so and asks the server nothing; the rules show the prizes of the current place's
        // band (arenaPrize: places 11~50) and the arena's rules, not the peak arena's.
        [Fact]
        public void ArenaRankRewardsFollowThePlace()
        {
            using (GameSession s = GameSession.InMainCity("player1", "Hero1", 30))
            {
                ArenaReplies(s, req => req.arenaType == ArenaService.eArenaType.HIS_RANK_REWARD_VIEW ? History(3) : null);
                Transform left = OpenArena(s);
                Assert.True(UICamera.Click(left.Find("btns/Jianli").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.ArenaHistoryRankReward));

                Assert.True(UICamera.Click(Stage(1).gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips));
                Assert.Equal("Place not reached yet", Label(View(ViewID.MsgTips), "LblContent"));
                Assert.True(UICamera.Click(Stage(3).gameObject));
                s.StepUntil(() => Label(View(ViewID.MsgTips), "LblContent") == "Already taken");
                s.Steps(5);
                Assert.Empty(Matching<ArenaService.MsgArenaRequest>(s, MsgDef.Command.PVP_BATTLE_ARENA, r => r.arenaType == ArenaService.eArenaType.HIS_RANK_GET_REWARD));
                UIManager.Instance.CloseView(ViewID.ArenaHistoryRankReward);

                Assert.True(UICamera.Click(left.Find("btns/BtnRule").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIArenaRules));
                Transform rules = View(ViewID.UIArenaRules);
                Transform prizes = rules.Find("offset/Grid/Prize");
                Assert.Equal(2, prizes.childCount);
                Assert.Equal("10", Label(prizes.GetChild(0), "Num"));
                Assert.Equal("1", Label(prizes.GetChild(1), "Num"));
                Assert.Equal("5", Label(rules, "offset/Grid/History/historyPlace"));
                string text = Label(rules, "offset/Scroll View/Rule");
                Assert.Contains("Beat a higher place to take it.\n", text);
                Assert.Contains("Rewards are mailed by place every day.\n", text);
                Assert.DoesNotContain("Peak", text);
            }
        }

        // The role as the game server syncs it: its gold and, if asked, its career (the peak arena
        // asks for a career).
        private static GameSession InMainCityWithGold(int gold, bool career = true)
        {
            GameSession s = GameSession.InMainCity("player1", "Hero1", 30);
            if (career)
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"careerType\":1,\"level\":30}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                "{\"coin\":100,\"gold\":" + gold + "}"));
            s.StepUntil(() => NSGameData.GameData.MainRole.Level == 30 && NSGameData.GameData.MainRole.Gold == gold);
            return s;
        }

        // The peak arena server, by request type; the main view: 5 daily attempts, all used unless
        // the test says, a challenge for 20 gold, a cooldown of cd seconds whose reset costs 30.
        private static void PeakReplies(GameSession s, int used, int cd, Func<PeakArenaService.MsgArenaRequest, PeakArenaService.MsgArenaResponse> other)
        {
            s.Socket.SetReply(MsgDef.Command.PeakArena, r =>
            {
                PeakArenaService.MsgArenaRequest req = Body<PeakArenaService.MsgArenaRequest>(r);
                PeakArenaService.MsgArenaResponse rsp = other(req) ?? new PeakArenaService.MsgArenaResponse();
                rsp.arenaType = req.arenaType;
                rsp.arenaResultType = PeakArenaService.eArenaResultType.ARENA_SUCCESS;
                if (req.arenaType == PeakArenaService.eArenaType.GET_DATA)
                {
                    rsp.maxChallengeCount = 5;
                    rsp.buyCount = 0;
                    rsp.challengeCount = used;
                    rsp.currentBuyCost = 20;
                    rsp.cdTime = cd;
                    rsp.resetCost = 30;
                }
                return rsp;
            });
        }

        // The role's VIP privileges as the server pushes them: it may buy two peak arena attempts
        // a day and reset the cooldown.
        private static Transform OpenPeakArena(GameSession s)
        {
            Privilege.PrivilegeProperty peak = new Privilege.PrivilegeProperty();
            peak.kv.Add(new Privilege.PrivilegeValue { name = "BuyArenaCount", value = "2" });
            peak.kv.Add(new Privilege.PrivilegeValue { name = "ResetArenaCountDown", value = "1" });
            s.Socket.Push(MsgDef.Command.SYS_PRIVILEGE, new Privilege.AllPrivilege { peakArena = peak });
            AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnArena");
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIPVPEntry));
            Assert.True(UICamera.Click(View(ViewID.UIPVPEntry).Find("ZhongJian").gameObject));
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIPeakArena));
            return View(ViewID.UIPeakArena);
        }

        private static UIMsgBox MsgBox(GameSession s)
        {
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
            return (UIMsgBox)UIManager.Instance.GetView(ViewID.UIMsgBox);
        }

        private static PeakArenaService.MsgArenaRequest PeakSent(GameSession s, PeakArenaService.eArenaType type)
        {
            return SentOf<PeakArenaService.MsgArenaRequest>(s, MsgDef.Command.PeakArena, r => r.arenaType == type);
        }

        private static WorldBoss.CommonReqMsg BossSent(GameSession s, WorldBoss.RequestType type)
        {
            return SentOf<WorldBoss.CommonReqMsg>(s, MsgDef.Command.WORLD_BOSS, r => r.reqType == type);
        }

        // The peak arena's battlefield lists the server's fight records newest first; its score
        // rewards show the role's score against the table's tiers, and a tier reached and not yet
        // taken is taken from the server.
        [Fact]
        public void PeakArenaShowsTheBattlefieldAndTakesAScoreReward()
        {
            using (GameSession s = InMainCityWithGold(100))
            {
                PeakReplies(s, 0, 0, req =>
                {
                    PeakArenaService.MsgArenaResponse rsp = new PeakArenaService.MsgArenaResponse();
                    long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
                    if (req.arenaType == PeakArenaService.eArenaType.GET_RECORD)
                    {
                        rsp.listRecord.Add(new PeakArenaService.ArenaRecord { recordId = 1, userId = "r-a", name = "Older", level = 20, placeUp = 2, win = true, headImage = "h1", time = now - 7200000L });
                        rsp.listRecord.Add(new PeakArenaService.ArenaRecord { recordId = 2, userId = "r-b", name = "Newer", level = 25, placeUp = -1, win = false, headImage = "h1", time = now - 600000L });
                    }
                    else if (req.arenaType == PeakArenaService.eArenaType.GET_SCORE_REWARD_VIEW)
                    {
                        rsp.currentScore = 350;
                        rsp.alreadyGetRewardId.Add(1);
                    }
                    else if (req.arenaType == PeakArenaService.eArenaType.GET_SCORE_REWARD)
                        rsp.alreadyGetRewardId.AddRange(new uint[] { 1, 2 });
                    return rsp;
                });
                Transform view = OpenPeakArena(s);

                Assert.True(UICamera.Click(view.Find("offset/Top/BtnRecord").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.PeakArenaBattlefield));
                Transform records = View(ViewID.PeakArenaBattlefield).Find("offset/Scroll View/Grid");
                Assert.NotNull(PeakSent(s, PeakArenaService.eArenaType.GET_RECORD));
                Assert.Equal("Newer", Label(records.Find("PART_Record_0"), "PlayerName"));
                Assert.Equal("ect_MiJing_Bai", records.Find("PART_Record_0/Result").GetComponent<UISprite>().spriteName);
                Assert.Equal("ect_down", records.Find("PART_Record_0/IconUp").GetComponent<UISprite>().spriteName);
                Assert.Equal("Older", Label(records.Find("PART_Record_1"), "PlayerName"));
                Assert.Equal("2", Label(records.Find("PART_Record_1"), "PlaceUp"));
                UIManager.Instance.CloseView(ViewID.PeakArenaBattlefield);

                Assert.True(UICamera.Click(view.Find("offset/Top/JiFen").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.PeakArenaScoreReward));
                Transform rewards = View(ViewID.PeakArenaScoreReward);
                Transform grid = rewards.Find("offset/Scroll View/Grid");
                Assert.Equal("350", Label(rewards, "offset/Jifen/Jifen"));
                Assert.True(grid.Find("Item_0/Yiwancheng").gameObject.activeSelf);
                Assert.True(grid.Find("Item_2/Shanweidaoda").gameObject.activeSelf);
                Transform second = grid.Find("Item_1");
                Assert.Equal("300", Label(second, "Number/Label"));
                Assert.True(second.Find("BtnReward").gameObject.activeSelf);

                Assert.True(UICamera.Click(second.Find("BtnReward").gameObject));
                s.StepUntil(() => second.Find("Yiwancheng").gameObject.activeSelf);
                Assert.Equal(2u, PeakSent(s, PeakArenaService.eArenaType.GET_SCORE_REWARD).scoreRewardId);
                Assert.False(second.Find("BtnReward").gameObject.activeSelf);
            }
        }

        // With every attempt used the peak arena's button buys one more for the server's price,
        // once the player agrees; the attempts then count the bought one.
        [Fact]
        public void PeakArenaBuysAnAttemptWhenAllAreUsed()
        {
            using (GameSession s = InMainCityWithGold(100))
            {
                PeakReplies(s, 5, 0, req => req.arenaType != PeakArenaService.eArenaType.BUY_CHALLENGE_COUNT ? null
                    : new PeakArenaService.MsgArenaResponse { buyCount = 1, currentBuyCost = 40 });
                Transform view = OpenPeakArena(s);
                Assert.EndsWith("0/5", Label(view, "offset/Left/TodayTime"));
                Assert.Equal("20", Label(view, "offset/Left/Speed/number"));

                Assert.True(UICamera.Click(FindIn(view, "Btn_Buy").gameObject));
                UIMsgBox box = MsgBox(s);
                Assert.Equal("Buy a challenge for 20 gold?", Label(box.transform, "offset/content"));
                Assert.True(UICamera.Click(box.transform.Find("offset/RightButton").gameObject));
                s.StepUntil(() => Label(view, "offset/Left/TodayTime").EndsWith("1/6"));

                Assert.NotNull(PeakSent(s, PeakArenaService.eArenaType.BUY_CHALLENGE_COUNT));
                Assert.NotNull(FindIn(view, "Btn_Dekaron"));
            }
        }

        // The choice of enemies shows the server's three enemies, a slot each; a click on the third asks for that enemy
        // (ENEMY_INFO) and its info view shows the server's answer: name, place, guild, wins, power and a slot for each team.
        [Fact]
        public void PeakArenaEnemyClickedShowsItsInfo()
        {
            using (GameSession s = InMainCityWithGold(100))
            {
                PeakReplies(s, 0, 0, req =>
                {
                    PeakArenaService.MsgArenaResponse rsp = new PeakArenaService.MsgArenaResponse();
                    if (req.arenaType == PeakArenaService.eArenaType.CHANGE_ENEMY)
                    {
                        rsp.listInfo.Add(new PeakArenaService.ArenaInfo { userId = "enemy3", name = "Ann", place = 1, level = 30 });
                        rsp.listInfo.Add(new PeakArenaService.ArenaInfo { userId = "enemy2", name = "Bob", place = 3, level = 25 });
                        rsp.listInfo.Add(new PeakArenaService.ArenaInfo { userId = "enemy1", name = "Rival", place = 2, level = 28 });
                    }
                    else if (req.arenaType == PeakArenaService.eArenaType.ENEMY_INFO)
                    {
                        rsp.arenaData = new PeakArenaService.ArenaData { userId = "enemy1", name = "Rival", place = 2, groupName = "Wolves", winCount = 7, fighting = 4200 };
                        for (int i = 1; i <= 2; i++)
                            rsp.arenaData.teams.Add(new PeakArenaService.TeamInfo { teamId = i, player = new PeakArenaService.HeroData { heroId = "h" + i, templeteId = "1001_1", level = 28, qualityId = "1_1" } });
                    }
                    return rsp;
                });
                Assert.True(UICamera.Click(FindIn(OpenPeakArena(s), "Btn_Dekaron").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIPeakArenaEnemys));

                Transform choice = View(ViewID.UIPeakArenaEnemys).Find("offset/group");
                Assert.Equal(new[] { "Ann", "Bob", "Rival" }, Array.ConvertAll(new[] { 0, 1, 2 }, i => Label(choice.GetChild(i), "EnemyName")));
                Assert.True(UICamera.Click(choice.Find("Item2/bg").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIPeakArenaEnemyInfo));
                Transform info = View(ViewID.UIPeakArenaEnemyInfo).Find("offset");
                Assert.Equal("enemy1", PeakSent(s, PeakArenaService.eArenaType.ENEMY_INFO).userId);
                Assert.Equal("Rival", Label(info, "Enemy/nameLabel"));
                Assert.Equal("2", Label(info, "Enemy/RankLabel"));
                Assert.Equal("Wolves", Label(info, "Enemy/GuildLabel"));
                Assert.Equal("7", Label(info, "Enemy/VictoryTimes"));
                Assert.Equal("4200", Label(info, "Power/Label"));
                Transform teams = info.Find("Group");
                Assert.True(teams.GetChild(0).gameObject.activeSelf && teams.GetChild(1).gameObject.activeSelf);
                Assert.False(teams.GetChild(2).gameObject.activeSelf);
            }
        }

        // The button's cost and refusals: without the gold a bought attempt costs, the game offers
        // a top-up and asks nothing; while a cooldown runs (attempts left) the button resets it
        // for the reset cost once agreed.
        [Fact]
        public void PeakArenaAttemptsAndCooldownCostGold()
        {
            using (GameSession s = InMainCityWithGold(10))
            {
                PeakReplies(s, 5, 0, req => null);
                Transform view = OpenPeakArena(s);
                Assert.True(UICamera.Click(FindIn(view, "Btn_Buy").gameObject));
                Assert.Equal("Not enough gold. Top up?", Label(MsgBox(s).transform, "offset/content"));
                s.Steps(5);
                Assert.Empty(Matching<PeakArenaService.MsgArenaRequest>(s, MsgDef.Command.PeakArena, r => r.arenaType == PeakArenaService.eArenaType.BUY_CHALLENGE_COUNT));
            }
            using (GameSession s = InMainCityWithGold(100))
            {
                // Both attempts the privilege allows are bought: no third.
                PeakReplies(s, 7, 0, req => req.arenaType == PeakArenaService.eArenaType.GET_DATA
                    ? new PeakArenaService.MsgArenaResponse() : null);
                s.Socket.SetReply(MsgDef.Command.PeakArena, r =>
                {
                    PeakArenaService.MsgArenaRequest req = Body<PeakArenaService.MsgArenaRequest>(r);
                    return new PeakArenaService.MsgArenaResponse { arenaType = req.arenaType, arenaResultType = PeakArenaService.eArenaResultType.ARENA_SUCCESS,
                        maxChallengeCount = 5, buyCount = 2, challengeCount = 7, currentBuyCost = 20 };
                });
                Transform view = OpenPeakArena(s);
                Assert.True(UICamera.Click(FindIn(view, "Btn_Buy").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips));
                Assert.Equal("No more attempts to buy today", Label(View(ViewID.MsgTips), "LblContent"));
                s.Steps(5);
                Assert.Empty(Matching<PeakArenaService.MsgArenaRequest>(s, MsgDef.Command.PeakArena, r => r.arenaType == PeakArenaService.eArenaType.BUY_CHALLENGE_COUNT));
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
            }
            using (GameSession s = InMainCityWithGold(100))
            {
                PeakReplies(s, 2, 600, req => req.arenaType != PeakArenaService.eArenaType.CLEAR_TIME ? null
                    : new PeakArenaService.MsgArenaResponse { cdTime = 0 });
                Transform view = OpenPeakArena(s);
                Assert.Equal("30", Label(view, "offset/Left/Speed/number"));

                Assert.True(UICamera.Click(FindIn(view, "Btn_Reset").gameObject));
                UIMsgBox box = MsgBox(s);
                Assert.Equal("Reset the cooldown for 30 gold?", Label(box.transform, "offset/content"));
                Assert.True(UICamera.Click(box.transform.Find("offset/RightButton").gameObject));
                Assert.NotNull(PeakSent(s, PeakArenaService.eArenaType.CLEAR_TIME));
                s.StepUntil(() => FindIn(view, "Btn_Dekaron") != null);
            }
        }

        // The world boss synced in its fight: the main view's button asks to enter it and shows
        // the boss's life and the fight button; its rules and its rewards by damage rank open
        // from it (no place of the role's yet: no reward of its own shows).
        [Fact]
        public void WorldBossShowsTheBossInItsFightWithItsRulesAndRankRewards()
        {
            using (GameSession s = GameSession.InMainCity("player1", "Hero1", 30))
            {
                s.Reply(MsgDef.Command.WORLD_BOSS, new WorldBoss.CommonRspMsg { isSuccess = true });
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.WorldBossData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"wb1\",\"wbcfgId\":\"1\",\"monsterCfgId\":\"200101\",\"curLife\":250000,\"maxLife\":500000,\"state\":2}"));
                s.StepUntil(() => WBDataHolder.Instance.Get() != null && WBDataHolder.Instance.Get().State == WBState.FightStart);

                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnWorldBoss");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.WB_MainView));
                Assert.NotNull(BossSent(s, WorldBoss.RequestType.Enter));
                Transform view = View(ViewID.WB_MainView);
                Assert.Equal("25万/50万", Label(view, "offset/BossInfo/Rate"));
                Assert.Equal(0.5f, view.Find("offset/BossInfo/Progress").GetComponent<UISlider>().value);
                Assert.True(view.Find("offset/Fight").gameObject.activeSelf);
                Assert.False(view.Find("offset/LastFight").gameObject.activeSelf);

                Assert.True(UICamera.Click(view.Find("offset/Rule").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.WB_RuleView));
                Assert.StartsWith("Hit the boss while it lives", Label(View(ViewID.WB_RuleView), "offset/Scroll View/Label"));
                UIManager.Instance.CloseView(ViewID.WB_RuleView);

                Assert.True(UICamera.Click(view.Find("offset/RewardIntro").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.WB_RewardRuleView));
                Assert.False(FindIn(View(ViewID.WB_RewardRuleView), "CurrentRank").gameObject.activeSelf);
            }
        }

        // The world boss in its fight (boss version 3) and the role's own boss data, synced; the
        // main view's button opens the world boss.
        private static Transform OpenWorldBoss(GameSession s, string user)
        {
            s.Reply(MsgDef.Command.WORLD_BOSS, new WorldBoss.CommonRspMsg { isSuccess = true });
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.WorldBossData, DataSyn.eSynOpType.SynOp_Update,
                "{\"id\":\"wb1\",\"wbcfgId\":\"1\",\"monsterCfgId\":\"200101\",\"curLife\":250000,\"maxLife\":500000,\"state\":2,\"version\":3}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.WorldBossUserData, DataSyn.eSynOpType.SynOp_Update, user));
            s.StepUntil(() => WBDataHolder.Instance.Get() != null && WBDataHolder.Instance.Get().State == WBState.FightStart
                && WBUserDataHolder.Instance.Get() != null);
            AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnWorldBoss");
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.WB_MainView));
            return View(ViewID.WB_MainView);
        }

        // The fight button: the boss's saloon lets the role in and the ready zone's scene loads
        // with its ready view.
        private static Transform EnterReadyZone(GameSession s, Transform main)
        {
            s.Reply(MsgDef.Command.SALOON_SERVICE, new saloonService.CommonRspMsg { success = true });
            Assert.True(UICamera.Click(main.Find("offset/Fight").gameObject));
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.WB_BattleView));
            Assert.Equal(saloonService.RequestType.Enter, s.Request<saloonService.CommonReqMsg>(MsgDef.Command.SALOON_SERVICE).reqType);
            Assert.Equal("WorldBoss", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            return View(ViewID.WB_BattleView);
        }

        // In the ready zone the inspire shows the role's buff and inspires left (one of five
        // bought, +10%); the gold inspire asks the server for the gold buff (WBBuyBuffCfg row 2);
        // the boss, clicked in its fight, opens the embattle, whose battle button begins the fight.
        [Fact]
        public void WorldBossReadyZoneInspiresAndTheBossOpensTheEmbattle()
        {
            using (GameSession s = InMainCityWithGold(100, false))
            {
                // The role's own attributes, which its lineup shows beside the magic weapon of the login sync.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleAttrData, DataSyn.eSynOpType.UpdateSingle, "{\"heroId\":\"r-player1\",\"fighting\":1200}"));
                s.StepUntil(() => NSGameData.GameData.GetAttrDatabyDataHolder("r-player1") != null && NSGameData.GameData.MainRole.GetMagic() != null);
                Transform ready = EnterReadyZone(s, OpenWorldBoss(s, "{\"userId\":\"r-player1\",\"bossVersion\":3,\"buffCfgIdList\":[\"1\"]}"));

                Assert.True(UICamera.Click(ready.Find("offset/Inspire").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.WB_InspireView));
                Transform inspire = View(ViewID.WB_InspireView);
                Assert.Equal("Inspires 4/5", Label(inspire, "offset/InspireLabel"));
                Assert.Equal("Damage +10%", Label(inspire, "offset/BuffLabel").Replace(" ", ""). Replace("+", " +"));

                Assert.True(UICamera.Click(inspire.Find("offset/Gold/Buy").gameObject));
                Assert.Equal("2", BossSent(s, WorldBoss.RequestType.BuyBuff).buyBuffParam.cfgId);
                UIManager.Instance.CloseView(ViewID.WB_InspireView);

                UIEventListener boss = GameObject.Find("Boss").GetComponentsInChildren<UIEventListener>(true)[0];
                Assert.True(UICamera.Click(boss.gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.EmbattleView));

                // The lineup's battle button asks the server to begin the boss fight.
                Assert.True(UICamera.Click(FindIn(View(ViewID.EmbattleView), "FuncKey").gameObject));
                Assert.NotNull(BossSent(s, WorldBoss.RequestType.FightBegin));
            }
        }

        // A role still waiting to revive (its fight cooldown ends in a minute) gets the revive
        // view in the ready zone; reviving costs the cooldown price of its next buy (10;20;40:
        // one bought, so 20) and, agreed, asks the server and closes the revive view.
        [Fact]
        public void WorldBossRevivesForTheNextCooldownPrice()
        {
            using (GameSession s = InMainCityWithGold(100, false))
            {
                long cd = TimeUtil.GetServerTime() + 60000;
                Transform main = OpenWorldBoss(s, "{\"userId\":\"r-player1\",\"bossVersion\":3,\"cdBuyCount\":1,\"fightCdTime\":" + cd + "}");
                EnterReadyZone(s, main);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.WB_ReAliveView));
                Transform revive = View(ViewID.WB_ReAliveView);
                Assert.InRange(int.Parse(Label(revive, "Time")), 55, 60);
                Assert.False(WBReAliveLogic.Instance.IsAlive());

                Assert.True(UICamera.Click(revive.Find("BtnReAlive").gameObject));
                UIMsgBox box = MsgBox(s);
                Assert.Equal("Revive for 20 gold? (bought 1)", Label(box.transform, "offset/content"));
                Assert.True(UICamera.Click(box.transform.Find("offset/RightButton").gameObject));
                s.StepUntil(() => WBReAliveLogic.Instance.IsAlive());

                Assert.NotNull(BossSent(s, WorldBoss.RequestType.BuyCD));
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.WB_ReAliveView));
            }
        }

        // The main view's exercise button opens the exercise entry (it asks for the activities at
        // most once in 3 s of the game's clock, counted from its last ask), whose team battle tile
        // asks to open the team battle.
        private static Transform OpenTeamBattle(GameSession s)
        {
            s.Reply(MsgDef.Command.SYS_PVE, new PveService.PveServiceResponse());
            float lastSend = (float)typeof(PVEEntryLogic).GetField("lastSend",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            s.StepUntil(() => Time.time - lastSend >= 3f);
            AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnExercise");
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIPVEEntry) && s.Count(MsgDef.Command.SYS_PVE) == 1);
            s.Steps(5);
            Assert.True(UICamera.Click(FindIn(View(ViewID.UIPVEEntry), "PveItem_4").gameObject));
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_TeamBattleMainView));
            return View(ViewID.UI_TeamBattleMainView);
        }

        // The team battle on the role's synced team data (difficulty 1 against the Ogre King,
        // model 3001): its boss asks for the teams to join and lists them; a team's join button
        // asks to join that team; the create button opens the team's creation, whose create
        // button asks to create a team at that difficulty.
        [Fact]
        public void TeamBattleListsTeamsToJoinAndCreatesATeam()
        {
            using (GameSession s = GameSession.InMainCity("player1", "Hero1", 30))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.USER_TEAM_BATTLE_DATA, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"enimyMap\":{\"1\":\"3001\"},\"score\":12}"));
                s.StepUntil(() => UserTeamBattleDataHolder.Instance.get() != null && UserTeamBattleDataHolder.Instance.get().EnimyMap.Count == 1);
                s.Socket.SetReply(MsgDef.Command.TEAM_BATTLE, r =>
                {
                    teamBattle.TeamBattleReqMsg req = Body<teamBattle.TeamBattleReqMsg>(r);
                    teamBattle.TeamBattleRspMsg rsp = new teamBattle.TeamBattleRspMsg { rstType = teamBattle.TBResultType.SUCCESS };
                    if (req.reqType == teamBattle.TBRequestType.RequestTeamList)
                        rsp.canJoinTeams.Add(new teamBattle.TeamItem { teamID = "t9", hardID = "1" });
                    return rsp;
                });
                Transform main = OpenTeamBattle(s);
                Transform boss = FindIn(main, "Part_OragnizeTeamItem_0");
                Assert.Equal("[FFBB00]Ogre King", Label(boss, "Details"));
                Assert.Equal("12", Label(main, "offset/Bottem/TotalPoints/num"));

                Assert.True(UICamera.Click(boss.Find("Icon").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_TeamBattleJoinView));
                Assert.Equal("1", SentOf<teamBattle.TeamBattleReqMsg>(s, MsgDef.Command.TEAM_BATTLE, q => q.reqType == teamBattle.TBRequestType.RequestTeamList).hardID);
                Transform team = FindIn(View(ViewID.UI_TeamBattleJoinView), "Part_JoinTeamItem_0");
                Assert.Equal("Ogre King", Label(team, "TargetName"));

                Assert.True(UICamera.Click(team.Find("BtnJoin").gameObject));
                teamBattle.TeamBattleReqMsg join = SentOf<teamBattle.TeamBattleReqMsg>(s, MsgDef.Command.TEAM_BATTLE, q => q.reqType == teamBattle.TBRequestType.SingleTeamEntry);
                Assert.Equal("t9", join.teamID);
                Assert.Equal("1", join.hardID);

                Assert.True(UICamera.Click(View(ViewID.UI_TeamBattleJoinView).Find("offset/BtnCreateTeam").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_TeamBattleCreateView));
                Assert.True(UICamera.Click(View(ViewID.UI_TeamBattleCreateView).Find("offset/BtnCreate").gameObject));
                Assert.Equal("1", SentOf<teamBattle.TeamBattleReqMsg>(s, MsgDef.Command.TEAM_BATTLE, q => q.reqType == teamBattle.TBRequestType.CREATE_TEAM).hardID);
            }
        }

        // A team battle invitation that another player sent 5 s ago in the team channel (a team of
        // difficulty 1, where the role has challenges left) comes up in the main city as a prompt
        // naming the inviter and the boss.
        [Fact]
        public void TeamBattleInvitationSentSecondsAgoShowsItsPrompt()
        {
            using (GameSession s = GameSession.InMainCity("player1", "Hero1", 30))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.USER_TEAM_BATTLE_DATA, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"enimyMap\":{\"1\":\"3001\"},\"finishedHardMap\":{\"1\":{\"hardID\":\"1\",\"finishTimes\":0,\"buyTimes\":0}}}"));
                s.StepUntil(() => UserTeamBattleDataHolder.Instance.GetLeftChallengeTime("1") == 3);
                ChatService.ChatMessageData invite = new ChatService.ChatMessageData { message = "", time = TimeUtil.GetServerTime() - 5000 };
                invite.sendMessageUserInfo = new ChatService.MessageUserInfo { userId = "r-x" };
                invite.attachItem.Add(new ChatService.ChatAttachItem { type = 7, id = "1_r-x", extraInfo = "Wei Lan_Ogre King_2" });
                ChatService.MsgChatResponse team = new ChatService.MsgChatResponse { chatType = ChatService.eChatType.Team, chatResultType = ChatService.eChatResultType.SUCCESS };
                team.listMessage.Add(invite);
                s.Socket.Push(MsgDef.Command.ChatMessage, team);

                UIMsgBox box = MsgBox(s);
                Assert.Equal("Wei Lan invites you to fight Ogre King. Join?", Label(box.transform, "offset/content"));
            }
        }

        // The join view's fast join for all targets (its target list's first row): once the server
        // has put the role in a team (synced), the team view opens on that team's difficulty and
        // boss.
        [Fact]
        public void TeamBattleFastJoinOfAllTargetsOpensTheTeamsBoss()
        {
            using (GameSession s = GameSession.InMainCity("player1", "Hero1", 30))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.USER_TEAM_BATTLE_DATA, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"enimyMap\":{\"1\":\"3001\"},\"score\":12}"));
                s.StepUntil(() => UserTeamBattleDataHolder.Instance.get() != null && UserTeamBattleDataHolder.Instance.get().EnimyMap.Count == 1);
                s.Socket.SetReply(MsgDef.Command.TEAM_BATTLE, new teamBattle.TeamBattleRspMsg { rstType = teamBattle.TBResultType.SUCCESS });
                Assert.True(UICamera.Click(FindIn(OpenTeamBattle(s), "Part_OragnizeTeamItem_0").Find("Icon").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_TeamBattleJoinView));

                Transform join = View(ViewID.UI_TeamBattleJoinView);
                Assert.True(UICamera.Click(join.Find("offset/Target/BtnSelect").gameObject));
                Assert.True(UICamera.Click(join.Find("offset/Target/selectList/Scroll View/Grid/target_0").gameObject));
                s.StepUntil(() => Label(join, "offset/Target/TargetName") == "All targets");

                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.TB_TEAM_ITEM, DataSyn.eSynOpType.SynOp_Update,
                    "{\"teamID\":\"t9\",\"hardID\":\"1\",\"leaderID\":\"r-player1\",\"teamMembers\":[{\"userID\":\"r-player1\"," +
                    "\"userStaticTeam\":{\"playerName\":\"Hero1\",\"player\":{\"id\":\"h1\",\"modeId\":1,\"level\":30,\"starLevel\":2}}}]}"));
                s.StepUntil(() => TBTeamItemHolder.Instance.get() != null);
                Assert.True(UICamera.Click(join.Find("offset/BtnFastJoin").gameObject));
                Assert.True(string.IsNullOrEmpty(SentOf<teamBattle.TeamBattleReqMsg>(s, MsgDef.Command.TEAM_BATTLE, q => q.reqType == teamBattle.TBRequestType.FastEntry).hardID));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_TeamBattleTeamView));
                Assert.Equal("Ogre King", Label(View(ViewID.UI_TeamBattleTeamView), "offset/Tagret/TagretName"));
            }
        }

        // A random boss found by the role (synced) shows on the random boss view; its crusade
        // button shows the boss's rewards, and the crusade tab asks the server for the fight's
        // reports by the boss's id and lists them, the role's own report last.
        [Fact]
        public void RandomBossCrusadeListsTheFightsReportsOthersFirst()
        {
            using (GameSession s = GameSession.InMainCity("player1", "Hero1", 30))
            {
                s.Socket.SetReply(MsgDef.Command.RANDOM_BOSS_SERVER_PUSH_REQ, r =>
                {
                    RandomBoss.RandomMsgRequest req = Body<RandomBoss.RandomMsgRequest>(r);
                    RandomBoss.RandomBossMsgResponse rsp = new RandomBoss.RandomBossMsgResponse { isSuccess = true };
                    if (req.msgType == RandomBoss.MsgType.CROSS_VIEW_MSG_TYPE)
                    {
                        rsp.battleInfo.Add("{\"roleID\":\"r-player1\",\"damage\":100,\"finalHit\":false,\"battleTime\":1,\"playerName\":\"Hero1\"}");
                        rsp.battleInfo.Add("{\"roleID\":\"r-x\",\"damage\":400,\"finalHit\":true,\"battleTime\":2,\"playerName\":\"Killer\"}");
                    }
                    return rsp;
                });
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RandomBoss, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"b1\",\"ownerID\":\"r-player1\",\"leftHp\":500,\"bossTemplateId\":\"1\",\"ownerName\":\"Hero1\"}"));
                s.StepUntil(() => RandomBossDataHolder.Instance.GetIconShowState());
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnRandomBoss");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.RBMainView));

                Transform boss = FindIn(View(ViewID.RBMainView), "Part_MoShenTaoFa_0");
                Assert.Equal("Crusades: 0/3", Label(boss, "crusadeTimes"));
                Assert.True(UICamera.Click(boss.Find("Button1").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.RBCrusadeView));
                Transform crusade = View(ViewID.RBCrusadeView);
                Assert.True(crusade.Find("offset/ScrollView_jiangli").gameObject.activeSelf);

                Assert.True(UICamera.Click(crusade.Find("offset/AnNiu/Suipian").gameObject));
                Assert.Equal("b1", SentOf<RandomBoss.RandomMsgRequest>(s, MsgDef.Command.RANDOM_BOSS_SERVER_PUSH_REQ, q => q.msgType == RandomBoss.MsgType.CROSS_VIEW_MSG_TYPE).bossID);
                Transform reports = crusade.Find("offset/ScrollView_dongtai/Grid");
                s.StepUntil(() => reports.Find("Part_TaoFaxiangqing_1") != null && crusade.Find("offset/ScrollView_dongtai").gameObject.activeSelf);
                Assert.Equal("Killer dealt the final blow", Label(reports.Find("Part_TaoFaxiangqing_0"), "Name"));
                Assert.Equal("Hero1 fought the boss", Label(reports.Find("Part_TaoFaxiangqing_1"), "Name"));
                Assert.EndsWith("400 damage to " + battle.MonsterCfgMgr.Instance.GetById("200101").name, Label(reports.Find("Part_TaoFaxiangqing_0"), "Harm"));
            }
        }

        // The role's own random boss recommends it to the role's friends: its invite button asks
        // for the friends and lists them, all ticked, strongest first; a friend unticked is left
        // out of the invite the send button asks for.
        [Fact]
        public void RandomBossInvitesTheTickedFriends()
        {
            using (GameSession s = GameSession.InMainCity("player1", "Hero1", 30))
            {
                s.Reply(MsgDef.Command.RANDOM_BOSS_SERVER_PUSH_REQ, new RandomBoss.RandomBossMsgResponse { isSuccess = true });
                FriendService.FriendResponse friends = new FriendService.FriendResponse();
                friends.list.Add(new FriendService.FriendInfo { userId = "f2", userName = "Weaker", level = 20 });
                friends.list.Add(new FriendService.FriendInfo { userId = "f1", userName = "Stronger", level = 35 });
                s.Reply(MsgDef.Command.FRIEND_MAIN, friends);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RandomBoss, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"b1\",\"ownerID\":\"r-player1\",\"leftHp\":500,\"bossTemplateId\":\"1\",\"ownerName\":\"Hero1\"}"));
                s.StepUntil(() => RandomBossDataHolder.Instance.GetIconShowState());
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnRandomBoss");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.RBMainView));

                Assert.True(UICamera.Click(FindIn(View(ViewID.RBMainView), "Part_MoShenTaoFa_0").Find("Button2").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.RBRecommendView));
                Transform rows = View(ViewID.RBRecommendView).Find("offset/Scroll View/Grid");
                Assert.Equal("To: Stronger", Label(rows.Find("Part_YaoQingZhuZhan_0"), "Left/head/Name"));
                Assert.True(rows.Find("Part_YaoQingZhuZhan_1/Right/Sprite").gameObject.activeSelf);

                Assert.True(UICamera.Click(rows.Find("Part_YaoQingZhuZhan_1/Right").gameObject));
                s.StepUntil(() => !rows.Find("Part_YaoQingZhuZhan_1/Right/Sprite").gameObject.activeSelf);
                Assert.True(UICamera.Click(View(ViewID.RBRecommendView).Find("offset/Sent").gameObject));
                RandomBoss.RandomMsgRequest invite = SentOf<RandomBoss.RandomMsgRequest>(s, MsgDef.Command.RANDOM_BOSS_SERVER_PUSH_REQ, q => q.msgType == RandomBoss.MsgType.INVITE_BATTLE_MSG_TYPE);
                Assert.Equal("b1", invite.bossID);
                Assert.Equal(new[] { "f1" }, invite.friends.friendID.ToArray());
                Assert.Equal(1, invite.friends.type);
            }
        }
    
        // The unending war (as its exercise tile opens it, on the role's synced secret-realm
        // data): its integral ranking button asks for the ranking and lists the rows the server
        // sends in their order, with the player's own rank.
        [Fact]
        public void MagicFamilyIntegralRankingListsTheRanksAndTheOwnRank()
        {
            using (GameSession s = GameSession.InMainCity("player1", "Hero1", 30))
            {
                s.Reply(MsgDef.Command.UNENDING_WAR, new UnendingWar.UnendingWarResponse());
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.MagicSecretData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"userId\":\"r-player1\",\"historyScore\":1000,\"todayScore\":20,\"secretGold\":7}"));
                s.StepUntil(() => MagicFamDataHolder.Instance.getFirstData() != null);
                magicSecret.MagicSecretRspMsg rank = new magicSecret.MagicSecretRspMsg { rstType = magicSecret.msResultType.SUCCESS, selfRank = 2 };
                rank.msRankData.Add(new magicSecret.MSScoreRankItem { userId = "r-other", userName = "Other", totalScore = 300, job = 2 });
                rank.msRankData.Add(new magicSecret.MSScoreRankItem { userId = "r-player1", userName = "Hero1", totalScore = 100, job = 1 });
                s.Reply(MsgDef.Command.CS_MAGICSECRET_REQ, rank);

                NetMsg_UnendingWar.getInfoRequest();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIUnendingWar));
                Assert.True(UICamera.Click(View(ViewID.UIUnendingWar).Find("offset/Btn_IntegralRank").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_MagicRank));

                Assert.Equal(magicSecret.msRequestType.GET_MS_RANK, SentOf<magicSecret.MagicSecretReqMsg>(s, MsgDef.Command.CS_MAGICSECRET_REQ, q => q.reqType == magicSecret.msRequestType.GET_MS_RANK).reqType);
                Transform table = View(ViewID.UI_MagicRank).Find("offset/Scroll View/Table");
                Assert.Equal("Other", Label(table, "Part_RankItems_0/name"));
                Assert.Equal("300", Label(table, "Part_RankItems_0/MyIntegral"));
                Assert.Equal("2", Label(table, "Part_RankItems_1/Label"));
                Assert.EndsWith("2", Label(View(ViewID.UI_MagicRank), "offset/MyRank"));
            }
        }
        // The team of the role (its team and the team's lineup synced): the boss it fights opens the
        // team view on the synced lineup, the role's own slot first with its name and level and the
        // captain's mark; an empty slot's invite asks the server for the friends to invite and
        // opens the invite view.
        [Fact]
        public void TeamBattleTeamViewShowsTheSyncedLineupAndInvitesFriends()
        {
            using (GameSession s = GameSession.InMainCity("player1", "Hero1", 30))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.USER_TEAM_BATTLE_DATA, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"enimyMap\":{\"1\":\"3001\"},\"teamID\":\"t9\",\"score\":12}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.TB_TEAM_ITEM, DataSyn.eSynOpType.SynOp_Update,
                    "{\"teamID\":\"t9\",\"hardID\":\"1\",\"leaderID\":\"r-player1\",\"teamMembers\":[{\"userID\":\"r-player1\"," +
                    "\"userStaticTeam\":{\"playerName\":\"Hero1\",\"player\":{\"id\":\"h1\",\"modeId\":1,\"level\":30,\"starLevel\":2}}}]}"));
                s.StepUntil(() => UserTeamBattleDataHolder.Instance.get() != null && UserTeamBattleDataHolder.Instance.get().TeamID == "t9"
                    && TBTeamItemHolder.Instance.get() != null);
                s.Reply(MsgDef.Command.TEAM_BATTLE, new teamBattle.TeamBattleRspMsg { rstType = teamBattle.TBResultType.SUCCESS });
                Transform boss = FindIn(OpenTeamBattle(s), "Part_OragnizeTeamItem_0");
                Assert.True(UICamera.Click(boss.Find("Icon").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_TeamBattleTeamView));

                Transform team = View(ViewID.UI_TeamBattleTeamView).Find("offset/Table");
                Assert.Equal("Hero1", Label(team, "Item0/PlayerInfo/Name"));
                Assert.True(team.Find("Item0/Captain").gameObject.activeSelf);
                Assert.True(team.Find("Item1/Invitation").gameObject.activeSelf);

                Assert.True(UICamera.Click(team.Find("Item1/Invitation").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_TeamBattleInviteFirendView));
                Assert.Equal(FriendService.EFriendRequestType.LIST, s.Request<FriendService.FriendRequest>(MsgDef.Command.FRIEND_LOGIC).requestType);
            }
        }
}
}
