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
        private static void ArenaReplies(GameSession s, Func<ArenaService.MsgArenaRequest, ArenaService.MsgArenaResponse> other)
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
        private static Transform OpenArena(GameSession s)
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
        // opponent, the places won or lost, how long ago and the result.
        [Fact(Skip = "needs GameFramework/ViewManager.PrepareView to give the view its data (InitData) before a forced ResetView: UIArenaRecord.ResetView builds its rows from that data")]
        public void ArenaRecordsListTheServersRecordsNewestFirst()
        {
            using (GameSession s = GameSession.InMainCity("player1", "Hero1", 30))
            {
                ArenaReplies(s, req =>
                {
                    if (req.arenaType != ArenaService.eArenaType._ArenaBattleRecord) return null;
                    long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
                    ArenaService.MsgArenaResponse rsp = new ArenaService.MsgArenaResponse();
                    rsp.listRecord.Add(new ArenaService.ArenaRecord { recordId = 1, userId = "r-a", name = "Older", level = 20, placeUp = 3, win = 1, time = now - 3 * 86400000L });
                    rsp.listRecord.Add(new ArenaService.ArenaRecord { recordId = 2, userId = "r-b", name = "Newer", level = 25, placeUp = -4, win = 0, time = now - 2 * 3600000L - 60000 });
                    return rsp;
                });
                Assert.True(UICamera.Click(OpenArena(s).Find("btns/BtnRecord").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIArenaRecord));

                Assert.Equal(ArenaService.eArenaType._ArenaBattleRecord, s.Request<ArenaService.MsgArenaRequest>(MsgDef.Command.PVP_BATTLE_ARENA).arenaType);
                Transform grid = View(ViewID.UIArenaRecord).Find("offset/Scroll View/Grid");
                Assert.Equal(2, grid.childCount);
                Assert.Equal("Newer", Label(grid.GetChild(0), "PlayerName"));
                Assert.Equal("4", Label(grid.GetChild(0), "PlaceUp"));
                Assert.Equal("2h ago", Label(grid.GetChild(0), "Time"));
                Assert.Equal("ect_MiJing_Bai", grid.GetChild(0).Find("Result").GetComponent<UISprite>().spriteName);
                Assert.Equal("Older", Label(grid.GetChild(1), "PlayerName"));
                Assert.Equal("3d ago", Label(grid.GetChild(1), "Time"));
                Assert.Equal("ect_up", grid.GetChild(1).Find("IconUp").GetComponent<UISprite>().spriteName);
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
                    if (req.arenaType == ArenaService.eArenaType._ShowArenaHistoryReward) return History(3);
                    if (req.arenaType != ArenaService.eArenaType._ArenaGetHistoryReward) return null;
                    ArenaService.MsgArenaResponse rsp = History(2, 3);
                    rsp.gainRewardResult = ArenaService.eArenaResultType._ArenaSucc;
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

                ArenaService.MsgArenaRequest gain = s.Request<ArenaService.MsgArenaRequest>(MsgDef.Command.PVP_BATTLE_ARENA);
                Assert.Equal(ArenaService.eArenaType._ArenaGetHistoryReward, gain.arenaType);
                Assert.Equal(2, gain.historyRewardId);
                Assert.True(Stage(2).transform.Find("GainedSprite").gameObject.activeSelf);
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
                ArenaReplies(s, req => req.arenaType == ArenaService.eArenaType._ShowArenaHistoryReward ? History(3) : null);
                Transform left = OpenArena(s);
                Assert.True(UICamera.Click(left.Find("btns/Jianli").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.ArenaHistoryRankReward));
                int asked = s.Count(MsgDef.Command.PVP_BATTLE_ARENA);

                Assert.True(UICamera.Click(Stage(1).gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips));
                Assert.Equal("Place not reached yet", Label(View(ViewID.MsgTips), "LblContent"));
                Assert.True(UICamera.Click(Stage(3).gameObject));
                s.StepUntil(() => Label(View(ViewID.MsgTips), "LblContent") == "Already taken");
                s.Steps(5);
                Assert.Equal(asked, s.Count(MsgDef.Command.PVP_BATTLE_ARENA));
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
    }
}
