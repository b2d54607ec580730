/*
 * Drives the battle tower, random boss and team battle screens through a running game session,
 * using the buttons a player would press. InMainCityAsRole and OpenExercise bring the role into
 * the city and onto the exercise entry. BattleTower installs a scripted server for the BattleTower
 * command: it answers each request from a dictionary of bodies keyed by request type and records
 * every request it decodes. OpenBattleTower then adds the main view's body to that same
 * dictionary, so BattleTower has to run before it. Each test clicks, steps the session until a
 * view shows, and then checks labels and the decoded request bodies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The battle tower's screens off its main view (lucky key, sweep, friend rank, strategy list),
    /// the random boss fight's end and the team battle's exchange, each through the game's buttons.
    /// </summary>
    [Collection("Game")]
    public class ModesLastTests
    {
        /// <summary>
        /// Pushes a RoleGameData sync carrying the power and a RoleBaseData sync carrying the
        /// level, both for r-player1 with careerType 1. It returns the session once MainRole
        /// reports both values. The caller owns the session and disposes it, which is why every
        /// test opens it in a using block. For example, InMainCityAsRole(30, 30) returns only after
        /// MainRole.Level and MainRole.Power both read 30.
        /// </summary>
        internal static GameSession InMainCityAsRole(int level, int power)
        {
            GameSession s = GameSession.InMainCity();
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleGameData, DataSyn.eSynOpType.SynOp_Update,
                "{\"userId\":\"r-player1\",\"power\":" + power + "}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.SynOp_Update,
                "{\"id\":\"r-player1\",\"careerType\":1,\"level\":" + level + "}"));
            // The wait checks both values, so both pushed syncs have been applied before the
            // caller clicks anything.
            s.StepUntil(() => NSGameData.GameData.MainRole.Level == level && NSGameData.GameData.MainRole.Power == power);
            return s;
        }

        /// <summary>
        /// Opens the exercise entry the way its button would and returns the entry view. The view
        /// holds one PVE activity of copyTpe 2 with 3 remaining times, answered to the entry's
        /// SYS_PVE request.
        /// </summary>
        private static GameFramework.View OpenExercise(GameSession s)
        {
            PveService.PveServiceResponse pve = new PveService.PveServiceResponse();
            pve.pveActivityList.Add(new PveService.PveActivity { copyTpe = 2, remainTimes = 3 });
            s.Reply(MsgDef.Command.SYS_PVE, pve);
            // lastSend is a private static of PVEEntryLogic, so it is read through reflection and
            // not through a public member.
            System.Reflection.FieldInfo lastSendField = typeof(PVEEntryLogic).GetField("lastSend",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            float lastSend = (float)lastSendField.GetValue(null);
            // Steps until at least 3 seconds have passed since the recorded lastSend. For example,
            // a lastSend of 1.2 keeps stepping until Time.time reaches 4.2.
            s.StepUntil(() => Time.time - lastSend >= 3f);
            // Sends the main view command that the exercise button sends, without needing the
            // button itself.
            AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnExercise");
            // The count check requires exactly one SYS_PVE request so far in this session. The
            // five extra steps that follow give the entry view frames to fill its items before it
            // is returned.
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIPVEEntry) && s.Count(MsgDef.Command.SYS_PVE) == 1);
            s.Steps(5);
            return UIManager.Instance.GetView(ViewID.UIPVEEntry);
        }

        // The battle tower's server answers each request in one envelope: the request's type and
        // its typed reply as the body (bodies by request type; the main view's by default); the
        // request types in refused are answered as refused (RSP_FAIL), their body still sent.
        internal static List<BattleTowerServer.BattleTowerCommonReqMsg> BattleTower(GameSession s,
            Dictionary<BattleTowerServer.ERequestType, ProtoBuf.IExtensible> bodies,
            ICollection<BattleTowerServer.ERequestType> refused = null)
        {
            // The reply callback adds to this list and the test reads it through Body and Sent.
            // Each access to it here takes a lock on the list itself.
            List<BattleTowerServer.BattleTowerCommonReqMsg> sent = new List<BattleTowerServer.BattleTowerCommonReqMsg>();
            s.Socket.SetReply(MsgDef.Command.BattleTower, r =>
            {
                // Each BattleTower request is decoded from the serialized content of the message
                // body into the common request envelope before it is recorded.
                BattleTowerServer.BattleTowerCommonReqMsg req = ProtoBuf.Serializer.Deserialize<BattleTowerServer.BattleTowerCommonReqMsg>(
                    new System.IO.MemoryStream(r.body.serialized_content));
                lock (sent) sent.Add(req);
                // A reply starts as RSP_SUCESS and echoes the request's type. A type listed in
                // refused turns it into RSP_FAIL, and the body is still attached when one exists.
                BattleTowerServer.BattleTowerCommonRspMsg rsp = new BattleTowerServer.BattleTowerCommonRspMsg { reqType = req.reqType, rspState = BattleTowerServer.EResponseState.RSP_SUCESS };
                if (refused != null && refused.Contains(req.reqType))
                    rsp.rspState = BattleTowerServer.EResponseState.RSP_FAIL;
                ProtoBuf.IExtensible body;
                // The dictionary is read at the moment each request arrives, so bodies added after
                // this reply is installed are still served. A request type with no entry gets a
                // reply with no rspBody.
                if (bodies.TryGetValue(req.reqType, out body))
                    rsp.rspBody = ProtobufHelperExt.Serialize(body);
                return rsp;
            });
            // The returned list is live: it keeps filling as the game sends BattleTower requests.
            return sent;
        }

        /// <summary>
        /// Puts main under OPEN_MAIN_VIEW in the dictionary that BattleTower already serves, so the
        /// tower's main view opens with it. It then opens the exercise entry, clicks its PveItem_2
        /// entry and waits for BattleTowerMainView. Three more steps let the view apply the reply
        /// before its transform is returned.
        /// </summary>
        internal static Transform OpenBattleTower(GameSession s, BattleTowerServer.OpenMainViewRspMsg main,
            Dictionary<BattleTowerServer.ERequestType, ProtoBuf.IExtensible> bodies)
        {
            bodies[BattleTowerServer.ERequestType.OPEN_MAIN_VIEW] = main;
            Assert.True(UICamera.Click(ModesTests.FindIn(OpenExercise(s).transform, "PveItem_2").gameObject));
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.BattleTowerMainView));
            s.Steps(3);
            return UIManager.Instance.GetView(ViewID.BattleTowerMainView).transform;
        }

        /// <summary>
        /// Decodes the reqBody of the most recent recorded request of the given type as T. Last
        /// throws if no request of that type was sent, which fails the test at the point where a
        /// request was expected.
        /// </summary>
        internal static T Body<T>(List<BattleTowerServer.BattleTowerCommonReqMsg> sent, BattleTowerServer.ERequestType type)
        {
            BattleTowerServer.BattleTowerCommonReqMsg req;
            lock (sent) req = sent.Last(q => q.reqType == type);
            return ProtoBuf.Serializer.Deserialize<T>(new System.IO.MemoryStream(req.reqBody));
        }

        /// <summary>
        /// Reports whether any request of the given type has been recorded.
        /// </summary>
        internal static bool Sent(List<BattleTowerServer.BattleTowerCommonReqMsg> sent, BattleTowerServer.ERequestType type)
        {
            lock (sent) return sent.Any(q => q.reqType == type);
        }

        // The chest asks for the keys held; the silver chest's box uses all its keys up to the
        // server's limit a use (3 of 5), and the keys' rewards show in the reward view.
        [Fact]
        public void BattleTowerChestUsesTheLuckyKeysUpToTheLimitAndShowsTheRewards()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                // The reward of the key use is a single entry of type 1 with count 300, shown in
                // the reward view after the chest opens.
                BattleTowerServer.UseLuckyKeyRspMsg used = new BattleTowerServer.UseLuckyKeyRspMsg();
                used.rewardInfoMsg.Add(new BattleTowerServer.RewardInfoMsg { type = 1, count = 300 });
                var bodies = new Dictionary<BattleTowerServer.ERequestType, ProtoBuf.IExtensible>
                {
                    { BattleTowerServer.ERequestType.OPEN_TRY_LUCK_VIEW, new BattleTowerServer.OpenTryLuckViewRspMsg { silverKeyNum = 5 } },
                    { BattleTowerServer.ERequestType.USE_LUCKY_KEY, used },
                };
                var sent = BattleTower(s, bodies);
                // UseKeyCount 3 in the main view's reply is the server's limit on keys per use,
                // against the 5 silver keys the chest view receives.
                Transform main = OpenBattleTower(s, new BattleTowerServer.OpenMainViewRspMsg { highestFloor = 5, UseKeyCount = 3 }, bodies);

                Assert.True(UICamera.Click(main.Find("BaoXiang").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.BattleTowerChestView));
                // The first child of the chest view's Tabel is the silver chest. Its label shows
                // the silverKeyNum of 5 from the OPEN_TRY_LUCK_VIEW reply.
                Transform chest = ModesTests.FindIn(UIManager.Instance.GetView(ViewID.BattleTowerChestView).transform, "Tabel").GetChild(0);
                Assert.Equal("5", chest.Find("Label").GetComponent<UILabel>().text);

                Assert.True(UICamera.Click(chest.Find("BaoXiang").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIRewardInfo));

                // Reads back the USE_LUCKY_KEY request that the chest's box click sent.
                BattleTowerServer.UseLuckyKeyReqMsg req = Body<BattleTowerServer.UseLuckyKeyReqMsg>(sent, BattleTowerServer.ERequestType.USE_LUCKY_KEY);
                Assert.Equal(BattleTowerServer.EKeyType.KEY_SILVER, req.keyType);
                // Holding 5 keys against a limit of 3 a use, the request asks for 3, and the label
                // then shows the 2 keys left (5 − 3).
                Assert.Equal(3, req.useNum);
                Assert.Equal("2", chest.Find("Label").GetComponent<UILabel>().text);
            }
        }
            // The sweep button starts the sweep at the floor after the one swept (floor 1 of the best 1);
        // the floor's countdown shows on the main view and, when it runs out, the sweep's end is
        // asked for and its rewards show.
        [Fact]
        public void BattleTowerSweepCountsItsFloorDownThenEndsAndShowsTheRewards()
        {
            // The sweep reply asks for 10 seconds of sweeping, and the sweep end reply carries one
            // reward of type 1 with count 50.
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                BattleTowerServer.SweepEndRspMsg end = new BattleTowerServer.SweepEndRspMsg();
                end.rewardInfoMsg.Add(new BattleTowerServer.RewardInfoMsg { type = 1, count = 50 });
                var bodies = new Dictionary<BattleTowerServer.ERequestType, ProtoBuf.IExtensible>
                {
                    { BattleTowerServer.ERequestType.SWEEP_START, new BattleTowerServer.SweepStartRspMsg { totalNeedSeconds = 10 } },
                    { BattleTowerServer.ERequestType.SWEEP_END, end },
                };
                var sent = BattleTower(s, bodies);
                // The best floor is 1 with one reset left, so the sweep button starts on floor 1.
                Transform main = OpenBattleTower(s, new BattleTowerServer.OpenMainViewRspMsg { highestFloor = 1, leftResetTimes = 1 }, bodies);

                Assert.True(UICamera.Click(main.Find("JinRu/BackBtn").gameObject));
                // The countdown label's text begins with the floor being swept. The steps wait
                // until the sweep start has been answered and the label has been drawn.
                s.StepUntil(() => main.Find("ShengYuShiJian/TiShi").GetComponent<UILabel>().text.StartsWith("Sweeping floor 1: "));
                Assert.Equal(1, Body<BattleTowerServer.SweepStartReqMsg>(sent, BattleTowerServer.ERequestType.SWEEP_START).floor);
                // Right after the start, the sweep's end must not have been asked for yet. It is
                // only sent once the countdown runs out.
                Assert.False(Sent(sent, BattleTowerServer.ERequestType.SWEEP_END));

                // The reward view appears only after the countdown ends and the SWEEP_END reply
                // arrives. The assertion that follows confirms the end request was really sent.
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIRewardInfo), 30, true, false);
                Assert.True(Sent(sent, BattleTowerServer.ERequestType.SWEEP_END));
            }
        }

        // The friend button asks for the first page of the friends' ranking; the friend view lists
        // each friend with the best floor reached and counts them.
        [Fact]
        public void BattleTowerFriendRankListsTheFriendsOfTheFirstPage()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                // The ranking reply is page 1 of 2 friends: Ann at floor 9, and the role itself at
                // floor 5 marked isMyself.
                BattleTowerServer.GetFriendBattleTowerRankInfoRspMsg rank = new BattleTowerServer.GetFriendBattleTowerRankInfoRspMsg { pageIndex = 1, friendSize = 2 };
                rank.rankingRoleInfoMsg.Add(new BattleTowerServer.RankingRoleInfoMsg { rankIndex = 1, name = "Ann", highestFloor = 9 });
                rank.rankingRoleInfoMsg.Add(new BattleTowerServer.RankingRoleInfoMsg { rankIndex = 2, name = "Hero1", highestFloor = 5, isMyself = true });
                var bodies = new Dictionary<BattleTowerServer.ERequestType, ProtoBuf.IExtensible>
                {
                    { BattleTowerServer.ERequestType.GET_FRIEND_RANK_LIST, rank },
                };
                var sent = BattleTower(s, bodies);
                Transform main = OpenBattleTower(s, new BattleTowerServer.OpenMainViewRspMsg { highestFloor = 5 }, bodies);

                Assert.True(UICamera.Click(main.Find("ZuoBian_1/BackBtn1").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.BattleTowerFriendView));
                s.Steps(2);

                // The friend button asked for the ranking's first page.
                Assert.Equal(1, Body<BattleTowerServer.GetFriendBattleTowerRankInfoReqMsg>(sent, BattleTowerServer.ERequestType.GET_FRIEND_RANK_LIST).pageIndex);
                Transform view = UIManager.Instance.GetView(ViewID.BattleTowerFriendView).transform;
                // Label1 shows the friendSize of 2, and the table holds one row for each of the
                // two friends.
                Assert.Equal("2", view.Find("Label1").GetComponent<UILabel>().text);
                Transform rows = view.Find("ScrollView/Tabel");
                Assert.Equal(2, rows.childCount);
                Transform first = rows.GetChild(0);
                Assert.Equal("Ann", first.Find("Label").GetComponent<UILabel>().text);
                Assert.Equal("Floor 9", first.Find("Label2").GetComponent<UILabel>().text);
                // The ZiJi marker is hidden on Ann's row and shown on the row flagged isMyself.
                Assert.False(first.Find("ZiJi").gameObject.activeSelf);
                Assert.True(rows.GetChild(1).Find("ZiJi").gameObject.activeSelf);
            }
        }
            // The challenge button asks for the challenge's floors (group 1: floors 1 to 3) and opens
        // them; their strategy button asks for the strategies of the group's first floor and the
        // strategy view lists the players who passed it.
        [Fact]
        public void BattleTowerStrategyListsThePlayersWhoPassedTheGroupsFirstFloor()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                BattleTowerServer.GetStrategyListRspMsg strategies = new BattleTowerServer.GetStrategyListRspMsg();
                strategies.rankingRoleInfoMsg.Add(new BattleTowerServer.RankingRoleInfoMsg { name = "Ann", highestFloor = 12 });
                var bodies = new Dictionary<BattleTowerServer.ERequestType, ProtoBuf.IExtensible>
                {
                    { BattleTowerServer.ERequestType.OPEN_CHALLENGE_VIEW, new BattleTowerServer.OpenChallengeViewRspMsg { groupId = 1, copyId = 1 } },
                    { BattleTowerServer.ERequestType.GET_STRATEGY_LIST, strategies },
                };
                var sent = BattleTower(s, bodies);
                Transform main = OpenBattleTower(s, new BattleTowerServer.OpenMainViewRspMsg { highestFloor = 5, leftResetTimes = 1 }, bodies);

                // JinRu/BackBtn1 is the challenge button. The sweep test presses JinRu/BackBtn.
                Assert.True(UICamera.Click(main.Find("JinRu/BackBtn1").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.BattleTowerMainIntoView));
                Transform into = UIManager.Instance.GetView(ViewID.BattleTowerMainIntoView).transform;
                Assert.Equal("Floors 1 to 3", into.Find("ShouCi/Label").GetComponent<UILabel>().text);

                Assert.True(UICamera.Click(into.Find("ZuoBian_2/GongLue").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.BattleTowerStrategyView));
                s.Steps(2);

                // The strategy button asks for the strategies of floor 1, the group's first floor.
                Assert.Equal(1, Body<BattleTowerServer.GetStrategyListReqMsg>(sent, BattleTowerServer.ERequestType.GET_STRATEGY_LIST).floor);
                Transform rows = UIManager.Instance.GetView(ViewID.BattleTowerStrategyView).transform.Find("ScrollView/Tabel");
                // Single requires exactly one active row, which matches the one strategy entry in
                // the reply.
                Transform first = rows.Cast<Transform>().Single(t => t.gameObject.activeSelf);
                Assert.Equal("Ann", first.Find("Label").GetComponent<UILabel>().text);
                // Ann's highestFloor of 12 is shown as the range "Passed floors 10 to 12".
                Assert.Equal("Passed floors 10 to 12", first.Find("Label3").GetComponent<UILabel>().text);
            }
        }

        // The chest view's tip button opens the chests' description: a row for each chest of the
        // chest table, its icon, its name as a chest and what opens it.
        [Fact]
        public void BattleTowerChestTipDescribesEachChest()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                // With an empty dictionary every BattleTower request is answered as a success with
                // no body, until OpenBattleTower adds the main view's body.
                var bodies = new Dictionary<BattleTowerServer.ERequestType, ProtoBuf.IExtensible>();
                BattleTower(s, bodies);
                Transform main = OpenBattleTower(s, new BattleTowerServer.OpenMainViewRspMsg { highestFloor = 5 }, bodies);
                Assert.True(UICamera.Click(main.Find("BaoXiang").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.BattleTowerChestView));

                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.BattleTowerChestView).transform.Find("TipBtn").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.BattleTowerChestDescView));
                // Only one row of the description container is active, and the test expects it to
                // be the silver chest with the box2 sprite.
                Transform row = UIManager.Instance.GetView(ViewID.BattleTowerChestDescView).transform.Find("Container")
                    .Cast<Transform>().Single(t => t.gameObject.activeSelf);
                Assert.Equal("box2", row.Find("BaoXiang").GetComponent<UISprite>().spriteName);
                Assert.Equal("Silver chest", row.Find("Label").GetComponent<UILabel>().text);
                Assert.Equal("Opened by silver keys", row.Find("LabelDesc").GetComponent<UILabel>().text);
            }
        }

        // The main view's rule button opens the tower's rules.
        [Fact]
        public void BattleTowerRuleButtonShowsTheRules()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                var bodies = new Dictionary<BattleTowerServer.ERequestType, ProtoBuf.IExtensible>();
                BattleTower(s, bodies);
                Transform main = OpenBattleTower(s, new BattleTowerServer.OpenMainViewRspMsg { highestFloor = 5 }, bodies);

                // ZuoBian_1/BackBtn3 is the rule button. BackBtn1 under the same parent opens the
                // friend ranking.
                Assert.True(UICamera.Click(main.Find("ZuoBian_1/BackBtn3").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.BattleTowerTipView));
                Assert.Equal("Climb the tower floor by floor",
                    UIManager.Instance.GetView(ViewID.BattleTowerTipView).transform.Find("offset/ScrollView/showLabel").GetComponent<UILabel>().text);
            }
        }

        // The server refuses the floor's start: no floor fight was started, so a floor's end asked
        // for after it is not sent.
        [Fact]
        public void BattleTowerRefusedStartSendsNoFloorEnd()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                var bodies = new Dictionary<BattleTowerServer.ERequestType, ProtoBuf.IExtensible>
                {
                    { BattleTowerServer.ERequestType.CHALLENGE_START, new BattleTowerServer.ChallengeStartRspMsg { copyId = 70101 } },
                };
                // CHALLENGE_START is listed as refused, so the client receives RSP_FAIL even
                // though the reply still carries a ChallengeStartRspMsg with copyId 70101.
                var sent = BattleTower(s, bodies, new[] { BattleTowerServer.ERequestType.CHALLENGE_START });
                bool started = false, refused = false;
                // Calls the client's start request directly for floor 1, without opening the
                // tower. The success callback sets started and the failure callback sets refused.
                BattleTowerDataMgr.NetMsg_BattleTower.ChallengeStart(1, 70101, () => started = true, (t, code, msg) => refused = true);
                s.StepUntil(() => refused);

                // Asks for a won floor end after the refused start. The ten steps that follow give
                // the request time to go out if it were going to.
                BattleTowerDataMgr.NetMsg_BattleTower.ChallengeEnd(new List<BattleTowerServer.RankingHeroInfoMsg>(), true, 1, null, null);
                s.Steps(10);
                // The start's success callback never ran, and no CHALLENGE_END was recorded.
                Assert.False(started);
                Assert.False(Sent(sent, BattleTowerServer.ERequestType.CHALLENGE_END));
            }
        }

        // The server refuses a won floor's end: the best floor reached stays the server's (5).
        [Fact]
        public void BattleTowerRefusedFloorEndKeepsTheBestFloor()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                var bodies = new Dictionary<BattleTowerServer.ERequestType, ProtoBuf.IExtensible>
                {
                    { BattleTowerServer.ERequestType.CHALLENGE_END, new BattleTowerServer.ChallengeEndRspMsg() },
                };
                // This time only CHALLENGE_END is refused, so the start of floor 6 succeeds with
                // an empty body.
                BattleTower(s, bodies, new[] { BattleTowerServer.ERequestType.CHALLENGE_END });
                OpenBattleTower(s, new BattleTowerServer.OpenMainViewRspMsg { highestFloor = 5 }, bodies);
                bool started = false, refused = false;
                BattleTowerDataMgr.NetMsg_BattleTower.ChallengeStart(6, null, () => started = true, null);
                s.StepUntil(() => started);

                // Reports floor 6 as won. The refusal reaches the failure callback and sets
                // refused.
                BattleTowerDataMgr.NetMsg_BattleTower.ChallengeEnd(new List<BattleTowerServer.RankingHeroInfoMsg>(), true, 6, null, (t, code, msg) => refused = true);
                s.StepUntil(() => refused);
                // The stored main view reply keeps the server's best floor of 5 and not the
                // refused floor 6.
                Assert.Equal(5, BattleTowerDataMgr.Instance.battleTowerData._ServerData._OpenMainViewRspMsg.highestFloor);
            }
        }
            /// <summary>
            /// Builds one hero's JSON with the given id and modeId. The hero is at level 10 and
            /// star 1, with fixed attack and defence values, no skills and a zero position offset.
            /// </summary>
            private static string ArmyHero(string id, int modeId)
        {
            return "{\"roleBaseInfo\":{\"id\":\"" + id + "\",\"modeId\":" + modeId + ",\"careerType\":1,\"level\":10,\"starLevel\":1,\"qualityId\":\"1_1\"},"
                + "\"attrData\":{\"life\":1000,\"energy\":1000,\"attackSpeed\":1000,\"attackEnergy\":50,\"struckEnergy\":20,\"physiqueAttack\":300,\"spiritAttack\":300,\"physiqueDef\":20,\"spiritDef\":20},"
                + "\"skillList\":[],\"positionOffset\":{\"x\":0,\"y\":0,\"z\":0}}";
        }

        // The random boss view's fight button asks for the boss's embattle and enters the boss's
        // battle (the boss of monster 200101: level 190101, its wave 190101_1); its end sends the boss's hurt left to the
        // server (ENDBATTLE) and the fight's end view shows the reward the server gives.
        [Fact]
        public void RandomBossFightEndSendsTheBossesHurtAndShowsTheReward()
        {
            // Clears battle players and roles left by earlier tests, so the later wait for a
            // non-empty player list only passes once this boss battle has created its players.
            battle.PlayerMgr.Instance.Reset();
            battle.BattleRoleControl.Instance.Clean();
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                // Every random boss request gets a success that echoes its msgType. Only ENDBATTLE
                // also carries a reward of item 1 with count 80.
                s.Socket.SetReply(MsgDef.Command.RANDOM_BOSS_SERVER_PUSH_REQ, r =>
                {
                    RandomBoss.RandomMsgRequest req = ProtoBuf.Serializer.Deserialize<RandomBoss.RandomMsgRequest>(new System.IO.MemoryStream(r.body.serialized_content));
                    RandomBoss.RandomBossMsgResponse rsp = new RandomBoss.RandomBossMsgResponse { isSuccess = true, msgType = req.msgType };
                    if (req.msgType == RandomBoss.MsgType.ENDBATTLE_MSG_TYPE)
                    {
                        rsp.reward = new RandomBoss.BattleRewardInfo();
                        rsp.reward.items.Add(new RandomBoss.ItemInfo { itemID = 1, count = 80 });
                    }
                    return rsp;
                });
                // The battle server's answer holds the role's army: one hero, h1 with modeId 1101.
                BattleServer.BattleServerResponse army = new BattleServer.BattleServerResponse { resultType = BattleServer.EBattleServerResultType.Success };
                army.myArmyInfo.Add("{\"heroList\":[" + ArmyHero("h1", 1101) + "]}");
                s.Reply(MsgDef.Command.BATTLE_SVR_REQ, army);
                // The sync gives the role its own boss b2: template 200101 with 500 hp left.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RandomBoss, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"b2\",\"ownerID\":\"r-player1\",\"leftHp\":500,\"bossTemplateId\":\"200101\",\"ownerName\":\"Hero1\"}"));
                // The pushed battle count of 0 out of 5 is what RBModuleFindBossData reports as a
                // TotalCount of 5 in the wait below.
                s.Socket.Push(MsgDef.Command.RANDOM_BOSS_SERVER_PUSH_REQ, new RandomBoss.RandomBossPushMsg { msgType = RandomBoss.MsgType.PUSH_BATTLE_COUNT_MSG_TYPE,
                    battleCount = new RandomBoss.RandomBossSynBattleCount { curCount = 0, maxCount = 5 } });
                s.StepUntil(() => RandomBossDataHolder.Instance.GetIconShowState() && RBModuleFindBossData.Instance().TotalCount == 5);
                // Sends the main view command that the random boss button sends.
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnRandomBoss");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.RBMainView));
                s.Steps(2);

                Transform boss = ModesTests.FindIn(UIManager.Instance.GetView(ViewID.RBMainView).transform, "Part_MoShenTaoFa_0");
                Assert.True(UICamera.Click(boss.Find("ChuZhan").gameObject));
                // The battle is entered once the active scene is named after the boss's monster,
                // 200101, and it has players.
                s.StepUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "200101" && battle.PlayerMgr.Instance.GetPlayerList().Count > 0);
                s.StepUntil(() => Time.time > 1f);
                // Raising ImmedSettle with Win settles the fight at once as won, with no damage
                // dealt.
                UIEventSystem.UIEventMgr.Raise(battle.BattleEnums.eBattleStatus.ImmedSettle.ToString(), battle.BattleEnums.eBattleStatus.Win);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.RBFightEndView));

                // Each random boss request the game sent, decoded in order. Single asserts that
                // exactly one embattle and exactly one end were sent.
                List<RandomBoss.RandomMsgRequest> sent = s.Requests<RandomBoss.RandomMsgRequest>(MsgDef.Command.RANDOM_BOSS_SERVER_PUSH_REQ);
                Assert.Equal("b2", sent.Single(q => q.msgType == RandomBoss.MsgType.EMBATTLE_MSG_TYPE).bossID);
                RandomBoss.RandomMsgRequest end = sent.Single(q => q.msgType == RandomBoss.MsgType.ENDBATTLE_MSG_TYPE);
                Assert.Equal("b2", end.bossID);
                Transform win = UIManager.Instance.GetView(ViewID.RBFightEndView).transform.Find("Win");
                // Settled at once, the boss (monster 200101 of the level's wave) is untouched: its whole life is left.
                long life = battle.MonsterCfgMgr.Instance.GetById("200101").life;
                // The end reports the boss's full configured life as its hp. For a life of 5000,
                // curHp is 5000 and the Harm label reads "5000/5000".
                Assert.Equal(life, end.curHp);
                Assert.Equal(life + "/" + life, win.Find("Harm/Harm").GetComponent<UILabel>().text);
                // The reward row is shown for the one item of the ENDBATTLE reply.
                Assert.True(win.Find("ScrollView/ItemList/Part_RewardItem_0").gameObject.activeSelf);
            }
        }
            // The team battle's exchange button opens the store on the role's synced score (12); its
        // row of the exp pill (2 a exchange for 5 points) opens the exchange of that row, whose
        // add and buy ask the server to buy the row twice; the reply shows the 4 pills gained.
        [Fact]
        public void TeamBattleExchangeBuysTheRowsGoodsForItsPointsAndShowsThem()
        {
            using (GameSession s = InMainCityAsRole(30, 30))
            {
                // The team battle sync gives the role a score of 12, which the exchange store
                // shows as its points.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.USER_TEAM_BATTLE_DATA, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"enimyMap\":{\"1\":\"3001\"},\"score\":12}"));
                s.StepUntil(() => UserTeamBattleDataHolder.Instance.get() != null && UserTeamBattleDataHolder.Instance.get().Score == 12);
                // Every TEAM_BATTLE request gets a plain success reply, including the buy request
                // made later.
                s.Reply(MsgDef.Command.TEAM_BATTLE, new teamBattle.TeamBattleRspMsg { rstType = teamBattle.TBResultType.SUCCESS });
                Assert.True(UICamera.Click(ModesTests.FindIn(OpenExercise(s).transform, "PveItem_4").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_TeamBattleMainView));

                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UI_TeamBattleMainView).transform.Find("offset/Bottem/BtnExchange").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_TeamBattleExchangeView));
                Transform store = UIManager.Instance.GetView(ViewID.UI_TeamBattleExchangeView).transform.Find("offset");
                Assert.Equal("12", store.Find("MyGold/num").GetComponent<UILabel>().text);
                Transform row = store.Find("Scroll View/Grid/Part_TeamFragmentItems_0");
                // The first row costs 5 points an exchange.
                Assert.Equal("5", row.Find("num").GetComponent<UILabel>().text);

                Assert.True(UICamera.Click(row.gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_TeamBattleExchangeItemView));
                Transform exchange = UIManager.Instance.GetView(ViewID.UI_TeamBattleExchangeItemView).transform.Find("offset");
                // BtnAdd raises the count from 1 to 2 before buying. At 5 points each, that spends
                // 10 of the 12 points and yields 4 pills at 2 a exchange.
                Assert.True(UICamera.Click(exchange.Find("ChangeNum/BtnAdd").gameObject));
                Assert.True(UICamera.Click(exchange.Find("BtnBuy").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIRewardInfo));

                // Single asserts that exactly one buy request was sent, for row "1" with count 2.
                // After the reply, the exchange item view has closed and the reward view shows.
                teamBattle.TeamBattleReqMsg buy = s.Requests<teamBattle.TeamBattleReqMsg>(MsgDef.Command.TEAM_BATTLE).Single(q => q.reqType == teamBattle.TBRequestType.TeamReqBuyGoods);
                Assert.Equal("1", buy.rewardID);
                Assert.Equal(2, buy.count);
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UI_TeamBattleExchangeItemView));
            }
        }
    }
}
