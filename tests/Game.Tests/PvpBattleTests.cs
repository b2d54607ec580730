using System.Linq;
using battle;
using GameFramework;
using PeakArena;
using PeakArenaService;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The peak arena's and the team battle's fights in the running game: the challenge, the armies of the
    /// battle server's reply, the fight in the mode's battle view, and the mode's end request and result view.
    /// </summary>
    [Collection("Game")]
    public class PvpBattleTests
    {
        // The peak arena as the server stand-in answers it: the role's own three teams on the main view, the
        // enemy's three teams (each the same army) on the challenge and the enemy's info.
        static void PeakArena(GameSession s, string enemyArmy)
        {
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleAttrData, DataSyn.eSynOpType.UpdateSingle, "{\"heroId\":\"r-player1\",\"fighting\":1200}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.MagicData, DataSyn.eSynOpType.E_SYN_UPDATE,
                "{\"id\":\"m-player1\",\"modelId\":602001,\"allExtendAttr\":{\"27\":\"1\"}}"));
            s.StepUntil(() => NSGameData.GameData.GetAttrDatabyDataHolder("r-player1") != null && NSGameData.GameData.MainRole.GetMagic() != null);
            s.Socket.SetReply(MsgDef.Command.PeakArena, req =>
            {
                MsgArenaResponse r = new MsgArenaResponse { arenaResultType = eArenaResultType.SUCCESS };
                MsgArenaRequest q = ProtoBuf.Serializer.Deserialize<MsgArenaRequest>(new System.IO.MemoryStream(req.body.serialized_content ?? new byte[0]));
                r.arenaData = new ArenaData { userId = q.arenaType == eArenaType.PEAK_ARENA_MAINVIEW ? "r-player1" : "enemy1", name = "Rival" };
                for (int i = 0; i < 3; i++)
                    r.arenaData.teams.Add(new TeamInfo { teamId = i + 1, armyInfo = enemyArmy });
                return r;
            });
        }

        // The battle server's armies for each round of the series, by the round's position key ("0", "1", ...; the last for any later).
        static void Rounds(GameSession s, params string[][] armies)
        {
            s.Socket.SetReply(MsgDef.Command.BATTLE_SVR_REQ, req =>
            {
                BattleServer.BattleServerRequest q = ProtoBuf.Serializer.Deserialize<BattleServer.BattleServerRequest>(new System.IO.MemoryStream(req.body.serialized_content ?? new byte[0]));
                string[] round = armies[System.Math.Min(int.Parse(q.paraForCopy.posTypeKey), armies.Length - 1)];
                BattleServer.BattleServerResponse r = new BattleServer.BattleServerResponse { resultType = BattleServer.EBattleServerResultType.RESULT_SUCC };
                r.myArmyInfo.Add(round[0]);
                r.enemyArmyInfo.Add(round[1]);
                return r;
            });
        }

        // Runs one round of the series to its settling (of the status expected) and the peak result view it opens.
        static void FightRound(GameSession s, BattleEnums.eBattleStatus expected)
        {
            object settled = null;
            System.Action stop = UIEventSystem.UIEventMgr.Register(BattleEnums.eBattleStatus.Settle.ToString(), (type, status) => settled = status);
            try
            {
                s.StepUntil(() => PlayerMgr.Instance.GetPlayerList().Count > 0 && PlayerMgr.Instance.GetMonsterList().Count > 0);
                Assert.Equal(eBattleMode.PVP, BattleInfo.Instance.battleMode);
                s.StepUntil(() => settled != null, 120, true, false);
                Assert.Equal(expected, settled);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(expected == BattleEnums.eBattleStatus.Win ? ViewID.PeakResult_Win : ViewID.PeakResult_Lose));
            }
            finally
            {
                stop();
            }
        }

        static string Label(ViewID view, string path)
        {
            return UIManager.Instance.GetView(view).transform.Find(path).GetComponent<UILabel>().text;
        }

        // Job 1, peak arena: the challenge of an enemy (CHALLENGE gives the enemy's three teams), the fight start
        // (FIGHT_START, then the peak copy 190003 of level type 22 from the battle server with the enemy's id and
        // round key "0") fights the reply's two armies in PVP mode in the peak arena's battle view. The first win opens the peak win view with the series still open; its next button asks to
        // continue (ARENA_CONTINUE_CHALLENGE) and fights round 2 (key "1"). The second win decides the best of
        // three: COMPLETE_FIGHT goes out with the enemy, the win and both sides' hurt, and the win view shows the
        // final button.
        [Fact]
        public void PeakArenaChallengeFightsTwoRoundsAndSendsTheFinishOfTheSeries()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                string ours = ArenaBattleGameTests.Army("r-player1", 1101, 1000, "100101", "100102");
                string theirs = ArenaBattleGameTests.Army("enemy1", 1102, 800, "100201");
                PeakArena(s, theirs);
                Rounds(s, new[] { ours, theirs }, new[] { ours, theirs });

                PeakArenaDataMgr.NetMsg_PeakArena.SendMsgGetPeakArenaData();
                PeakArenaDataMgr.NetMsg_PeakArena.ReqChallenge("enemy1", null);
                s.StepUntil(() => PeakArenaDataMgr.Data.GetEnemy != null && PeakArenaDataMgr.Data.TeamCount == 3);
                PeakArenaDataMgr.PeakArenaLogic.ReqArenaFightStart(null);
                FightRound(s, BattleEnums.eBattleStatus.Win);
                BattleServer.BattleServerPara first = s.Request<BattleServer.BattleServerRequest>(MsgDef.Command.BATTLE_SVR_REQ).paraForCopy;
                Assert.Equal(190003, first.copyId);
                Assert.Equal("enemy1", first.enemyUserId);
                Assert.Equal("0", first.posTypeKey);
                Assert.False(PeakArenaDataMgr.Data.IsFinal);
                Assert.DoesNotContain(s.Requests<MsgArenaRequest>(MsgDef.Command.PeakArena), q => q.arenaType == eArenaType.COMPLETE_FIGHT);

                GameObject next = UIManager.Instance.GetView(ViewID.PeakResult_Win).transform.Find("offset/WinInfo/ToIndex").gameObject;
                s.StepUntil(() => next.activeInHierarchy);
                Assert.Equal("Next Round", Label(ViewID.PeakResult_Win, "offset/WinInfo/ToIndex/Label"));
                Assert.True(UICamera.Click(next));
                s.StepUntil(() => s.Request<BattleServer.BattleServerRequest>(MsgDef.Command.BATTLE_SVR_REQ).paraForCopy.posTypeKey == "1");
                Assert.Equal(eArenaType.ARENA_CONTINUE_CHALLENGE, s.Requests<MsgArenaRequest>(MsgDef.Command.PeakArena).Last(q => q.arenaType != eArenaType.COMPLETE_FIGHT).arenaType);
                FightRound(s, BattleEnums.eBattleStatus.Win);

                MsgArenaRequest finish = s.Request<MsgArenaRequest>(MsgDef.Command.PeakArena);
                Assert.Equal(eArenaType.COMPLETE_FIGHT, finish.arenaType);
                Assert.Equal("enemy1", finish.userId);
                Assert.True(finish.win);
                // Both sides' hurt of the two rounds fought, by team (the third, unfought, is left out).
                Assert.Equal(new uint[] { 1, 2 }, finish.hurtRecord.Select(h => h.teamId).ToArray());
                Assert.All(finish.hurtRecord, h => Assert.True(h.myHurtValue.Single(v => v.heroId == "r-player1").value > 0));
                Assert.All(finish.hurtRecord, h => Assert.Equal("enemy1", h.enemyHurtValue.Single().heroId));
                Assert.Equal("Back", Label(ViewID.PeakResult_Win, "offset/WinInfo/ToIndex/Label"));
                Assert.Equal(new[] { true, true }, PeakArenaDataMgr.Data.GetResult.ToArray());
                Assert.True(PeakArenaDataMgr.Data.IsFinal);
                BattleRun.Leave(s);
            }
        }

        // The best of three as the peak arena counts its rounds: two wins end it won, two losses end it lost
        // (without a third round), a win each leaves it open, and three rounds without two wins end it lost.
        [Fact]
        public void PeakArenaSeriesIsDecidedByTwoWinsOrTwoLosses()
        {
            System.Func<bool[], BattleState> state = results =>
            {
                PeakArenaDataMgr.PeakArenaData data = new PeakArenaDataMgr.PeakArenaData();
                data.resultList.AddRange(results);
                return data.getBattleState();
            };

            Assert.Equal(BattleState.WIN, state(new[] { true, true }));
            Assert.Equal(BattleState.WIN, state(new[] { false, true, true }));
            Assert.Equal(BattleState.LOSE, state(new[] { false, false }));
            Assert.Equal(BattleState.LOSE, state(new[] { true, false, false }));
            Assert.Equal(BattleState.UNKNOW, state(new[] { true, false }));
            Assert.Equal(BattleState.UNKNOW, state(new bool[0]));
        }
    }
}
