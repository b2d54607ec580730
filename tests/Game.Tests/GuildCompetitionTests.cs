using System;
using GameFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Guild competition (audition, teams and matching, guess) and guild secret (base, team, invite, enemy),
    /// each run from its open call against the server stand-in.
    /// </summary>
    [Collection("Game")]
    public class GuildCompetitionGameTests
    {
        // Competition audition: the audition screen asks for the audition ranking and lists the ranked guilds with their
        // fighting, and shows the own guild's rank and fighting.
        [Fact]
        public void AuditionListsTheRankedGuildsAndTheOwnGuildsRank()
        {
            using (GameSession s = InGuild(20))
            {
                groupCompetition.CommonGetDataRspMsg rank = new groupCompetition.CommonGetDataRspMsg();
                rank.rstType = groupCompetition.GCResultType.SUCCESS;
                rank.selectionData = new groupCompetition.SelectionRspData();
                rank.selectionData.rankings.Add(new groupCompetition.SelectionGroupData { name = "Wolves", fighting = 9000, upNum = 2, ranking = 1 });
                rank.selectionData.rankings.Add(new groupCompetition.SelectionGroupData { name = "Dragons", fighting = 7000, upNum = 0, ranking = 2 });
                rank.selectionData.ownGroupData = new groupCompetition.SelectionGroupData { name = "Dragons", fighting = 7000, ranking = 2 };
                s.Reply(MsgDef.Command.GROUPCOMPETITION_COMMON_GETDATA, rank);

                GCompAuditionLogic.Instance.ShowView();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GCompAudition));

                Assert.Equal(groupCompetition.GCRequestType.GetSelectionData,
                    s.Request<groupCompetition.CommonGetDataReqMsg>(MsgDef.Command.GROUPCOMPETITION_COMMON_GETDATA).reqType);
                Transform view = UIManager.Instance.GetView(ViewID.GCompAudition).transform;
                GCompAudutionItem[] rows = view.GetComponentsInChildren<GCompAudutionItem>();
                Assert.Equal(2, rows.Length);
                Assert.Equal("Wolves", rows[0].transform.Find("GroupName").GetComponent<UILabel>().text);
                Assert.Equal("9000", rows[0].transform.Find("Fighting").GetComponent<UILabel>().text);
                Assert.Equal("2", rows[1].transform.Find("RankLabel").GetComponent<UILabel>().text);
                Assert.Equal("2", view.Find("offset/RightPanel/GroupRank/Num").GetComponent<UILabel>().text);
                Assert.Equal("7000", view.Find("offset/RightPanel/GroupFight/Fighting").GetComponent<UILabel>().text);
            }
        }

        // Competition team: without a team the team screen first asks the server to create one with the role's formation;
        // the team synced back (the role leading two ready members) opens the screen with the leader's start button, and its
        // click starts the team's matching and opens the matching screen.
        [Fact]
        public void TeamIsCreatedAndItsLeaderStartsTheMatching()
        {
            using (GameSession s = InGuild(20))
            {
                string self = NSGameData.GameData.MainRole.UserId;
                s.Socket.SetReply(MsgDef.Command.eComand_TeamRequest, request =>
                {
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_COMPETITION_TEAM_BATTLE_INFO, DataSyn.eSynOpType.SOT_UpdateSingle,
                        "{\"id\":\"ID\",\"leaderId\":\"" + self + "\",\"members\":[" + Member(self, "Hero1", true, false) + ","
                        + Member("u2", "Ann", false, true) + "," + Member("u3", "Bob", false, true) + "]}"));
                    return new groupCompetition.CommonRsp { resultType = groupCompetition.GCResultType.SUCCESS };
                });
                s.Reply(MsgDef.Command.eComand_TeamChange, new groupCompetition.CommonRsp { resultType = groupCompetition.GCResultType.SUCCESS });

                GCompTeamCreationLogic.Instance.ShowView();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GCompCreateTeam));

                Assert.Equal(groupCompetition.GCRequestType.CreateTeam, s.Request<groupCompetition.TeamRequest>(MsgDef.Command.eComand_TeamRequest).reqType);
                Assert.True(GCompTeamCreationLogic.Instance.IsLeader());
                Transform view = UIManager.Instance.GetView(ViewID.GCompCreateTeam).transform;
                Assert.True(UICamera.Click(view.Find("offset/BtnBegin").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GCompGroupMatching));
                Assert.Equal(groupCompetition.GCRequestType.StartMatching, s.Request<groupCompetition.TeamStatusRequest>(MsgDef.Command.eComand_TeamChange).reqType);
                Assert.Equal(GCompMatchingType.TeamMatch, GCompMatchingMgr.Instance.MatchingType);
            }
        }

        // Competition guess: a bettable match synced with its two guilds opens the guess screen on the chosen guild with its odds;
        // choosing a stake shows what it may win, and the confirm button bets it on that guild of that match.
        [Fact]
        public void GuessBetsTheChosenStakeOnTheChosenGuildOfTheMatch()
        {
            using (GameSession s = InGuild(20))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"" + NSGameData.GameData.MainRole.UserId + "\",\"coin\":500}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_COMPETITION_GUESS_CAN_SELECT_ITEM_LIST, DataSyn.eSynOpType.SOT_AddList,
                    "{\"id\":\"m5\",\"matchId\":5,\"sessionId\":2,\"fightNum\":3,\"eventsType\":\"final\","
                    + "\"groupA\":{\"groupId\":\"g1\",\"groupName\":\"Dragons\",\"rate\":1.5,\"totalPlayer\":4},"
                    + "\"groupB\":{\"groupId\":\"g2\",\"groupName\":\"Wolves\",\"rate\":2.5,\"totalPlayer\":9}}"));
                s.StepUntil(() => NSGameData.GameData.MainRole.Coin == 500 && GCompCanGuessItemHoder.Instance.GetGurrentGuessByMatchId(5) != null);
                s.Reply(MsgDef.Command.GC_GUESS, new groupCompetition.RsqNewGuess { rstType = groupCompetition.GCResultType.SUCCESS });

                GCompGuessCreationLogic.Instance.ShowView(5, "g2");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GCompMatchGuessCreate));
                Transform view = UIManager.Instance.GetView(ViewID.GCompMatchGuessCreate).transform;
                Assert.Equal("Wolves", view.Find("offset/Message/GroupHead/Name").GetComponent<UILabel>().text);
                Assert.Equal("2.5", view.Find("offset/Message/Speed/Odds").GetComponent<UILabel>().text);

                view.Find("offset/bg_XiaLA/MenuMenu").GetComponent<UIPopupList>().value = "200";
                Assert.Equal("500", view.Find("offset/Message/MabeyGet/Num").GetComponent<UILabel>().text);
                Assert.True(UICamera.Click(view.Find("offset/Btndetermine").gameObject));
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.GCompMatchGuessCreate));

                groupCompetition.ReqNewGuess bet = s.Request<groupCompetition.ReqNewGuess>(MsgDef.Command.GC_GUESS);
                Assert.Equal(groupCompetition.GCRequestType.NewGuess, bet.reqType);
                Assert.Equal(5, bet.matchId);
                Assert.Equal("g2", bet.groupId);
                Assert.Equal(200, bet.coin);
            }
        }

        // Secret base: the synced key count shows on the secret entry screen against the table's recovery limit, and the guild
        // privilege's secret challenges (synced as the server does) open that many slots.
        [Fact]
        public void SecretEntryShowsTheSyncedKeysAgainstTheRecoveryLimit()
        {
            using (GameSession s = InGuild(20))
            {
                SyncGroupPrivilege(s, 2);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.GroupSecretBase, DataSyn.eSynOpType.INIT,
                    "{\"userId\":\"" + NSGameData.GameData.MainRole.UserId + "\",\"keyCount\":3}"));
                s.StepUntil(() => UserGroupSecretBaseKeys() == 3);
                s.Reply(MsgDef.Command.GROUP_SECRET_COMMON, new groupSecret.GroupSecretCommonRspMsg { isSuccess = true });

                GroupSecretEntryLogic.Show();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_GroupSecretEntry));
                s.Steps(2);

                Transform view = UIManager.Instance.GetView(ViewID.UI_GroupSecretEntry).transform;
                Assert.Equal("3/10", view.Find("offset/Base/icon_fire/Label").GetComponent<UILabel>().text);
                // The privilege's two challenges open two slots to search; the others wait for the privilege's vip level.
                Assert.Equal("Click to search", view.Find("offset/MainTable/Part_InvitationItems1/Scroll View/Tips").GetComponent<UILabel>().text);
                Assert.Equal("Opens at VIP 3", view.Find("offset/MainTable/Part_InvitationItems2/Scroll View/Tips").GetComponent<UILabel>().text);
            }
        }

        // Competition rewards: the main screen's reward button opens the reward screen on the personal score rewards, a row a rank
        // range of the score reward table (the top three by sprite, then 4 to 10) with its coins and guild coins; the win
        // streak and kill tabs give coins and guild coins too; its champion tab lists the champion guild's rewards, a row a post.
        [Fact]
        public void RewardsListTheScoreRanksAndTheChampionsPosts()
        {
            using (GameSession s = InGuild(20))
            {
                s.Reply(MsgDef.Command.GCOMPETITION_COMMON_GET_DATA_REQ, new groupCompetition.CommonGetDataRspMsg { rstType = groupCompetition.GCResultType.SUCCESS });
                GCompMainLogic.Instance.ShowView();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GCompMain));
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.GCompMain).transform.Find("offset/General/Bottem/BtnReward").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GCompReward));
                Transform view = UIManager.Instance.GetView(ViewID.GCompReward).transform;
                s.Steps(2);

                GCompRewardItem[] rows = view.GetComponentsInChildren<GCompRewardItem>();
                Assert.Equal(4, rows.Length);
                Assert.Equal("font_2nd", rows[1].transform.Find("RankSign").GetComponent<UISprite>().spriteName);
                Assert.Equal("10", rows[3].transform.Find("RankTable/RankLabel2").GetComponent<UILabel>().text);
                PartItemIcon[] first = rows[0].GetComponentsInChildren<PartItemIcon>();
                Assert.Equal(new[] { "Coin", "Guild coin" }, Array.ConvertAll(first, icon => icon.transform.Find("Name").GetComponent<UILabel>().text));
                Assert.Equal("300", first[1].transform.Find("Count").GetComponent<UILabel>().text);

                // The win streak and kill tabs: rank 1 gives 3000 coins (the coin's icon) and 200 guild coins.
                foreach (int tab in new[] { 1, 2 })
                {
                    Assert.True(UICamera.Click(view.Find("offset/LeftButtonList").GetChild(tab).gameObject));
                    first = view.GetComponentsInChildren<GCompRewardItem>()[0].GetComponentsInChildren<PartItemIcon>();
                    Assert.Equal(new[] { "Coin", "Guild coin" }, Array.ConvertAll(first, icon => icon.transform.Find("Name").GetComponent<UILabel>().text));
                    Assert.Equal("ect_gold.png", first[0].transform.Find("Icon").GetComponent<UITexture>().mainTexture.name);
                    Assert.Equal("200", first[1].transform.Find("Count").GetComponent<UILabel>().text);
                }

                Transform champion = view.Find("offset/LeftButtonList").GetChild(4);
                Assert.Equal("Reward champion", champion.Find("Label").GetComponent<UILabel>().text);
                Assert.True(UICamera.Click(champion.gameObject));
                rows = view.GetComponentsInChildren<GCompRewardItem>();
                Assert.Equal(4, rows.Length);
                Assert.Equal("Leader", rows[0].transform.Find("Desc").GetComponent<UILabel>().text);
            }
        }

        // Competition prepare area: in the team events of the guild's match (Dragons against Wolves), the competition's
        // enter button asks to enter the prepare area; the server's yes loads its scene, whose view shows the two guilds,
        // the role's name tag over its model and the team buttons (create team, random match), not the single fight's.
        // Its random match sets up the team on
        // the competition's copy (194001), whose fight asks for a match; the teams the server matches start the battle
        // (BATTLE_START), fought on the two armies to a win, whose end (BATTLE_END) shows the competition's result.
        [Fact]
        public void PrepareAreaOpensOnTheMatchAndItsRandomMatchFightsToTheResult()
        {
            battle.PlayerMgr.Instance.Reset();
            battle.BattleRoleControl.Instance.Clean();
            using (GameSession s = InGuild(20))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_COMPETITION_BASE_INFO, DataSyn.eSynOpType.UPDATE_SINGLE,
                    "{\"id\":\"b\",\"isStart\":true,\"currentStageType\":1,\"eventStatus\":2,\"endTime\":1800000000000}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_COMPETITION_MATCH_INFO, DataSyn.eSynOpType.UPDATE_SINGLE,
                    "{\"id\":\"m\",\"matchId\":5,\"matches\":[{\"matchId\":5,\"curStatus\":2,"
                    + "\"groupA\":{\"groupId\":\"g1\",\"groupName\":\"Dragons\"},\"groupB\":{\"groupId\":\"g2\",\"groupName\":\"Wolves\"}}]}"));
                // The role's fighting, which its team setup reads with the login sync's magic weapon.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleAttrData, DataSyn.eSynOpType.UpdateSingle,
                    "{\"heroId\":\"r-player1\",\"fighting\":1200}"));
                s.StepUntil(() => GCompMatchHolder.Instance.GetMyMatch() != null && NSGameData.GameData.GetAttrDatabyDataHolder("r-player1") != null
                    && NSGameData.GameData.MainRole.GetMagic().getExtendAttr(ItemBag.EItemAttributeType.Magic_Level) == "1");
                s.Reply(MsgDef.Command.GCOMPETITION_COMMON_GET_DATA_REQ, new groupCompetition.CommonGetDataRspMsg { rstType = groupCompetition.GCResultType.SUCCESS });
                // The prepare area's server lets the role in, the one player there.
                groupCompetition.CommonRspMsg enter = new groupCompetition.CommonRspMsg { rstType = groupCompetition.GCResultType.SUCCESS };
                enter.players.Add(new groupCompetition.PlayerBaseInfo { userId = NSGameData.GameData.MainRole.UserId, userName = "Hero1", level = "20", modelId = 1001, career = 1, sex = 1 });
                s.Reply(MsgDef.Command.BACK_TO_ROOT_COMMAND_GC_PREPARE, enter);
                GCompMainLogic.Instance.ShowView();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GCompMain));

                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.GCompMain).transform.Find("offset/General/BtnToPreScene").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GCompPrepareView));
                Assert.Equal("PrepareGroup", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
                Transform view = UIManager.Instance.GetView(ViewID.GCompPrepareView).transform;
                Assert.Equal("Wolves", view.Find("offset/Message/Enemy/Name").GetComponent<UILabel>().text);
                Assert.StartsWith("Lv.20 Hero1", view.GetComponentInChildren<GroupPrepareModelItem>().transform.Find("Top/Name").GetComponent<UILabel>().text);
                Assert.True(view.Find("offset/BtnCreateTeam").gameObject.activeSelf && view.Find("offset/BtnRandom").gameObject.activeSelf);
                Assert.False(view.Find("offset/BtnFight").gameObject.activeSelf);

                string self = NSGameData.GameData.MainRole.UserId;
                // The random match puts the role in a team of its own, which the server syncs before its yes.
                s.Socket.SetReply(MsgDef.Command.GC_TEAM, r =>
                {
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_COMPETITION_TEAM_BATTLE_INFO, DataSyn.eSynOpType.SOT_UpdateSingle,
                        "{\"id\":\"ID\",\"leaderId\":\"" + self + "\",\"members\":[" + Member(self, "Hero1", true, true) + "]}"));
                    return new groupCompetition.CommonRsp { resultType = groupCompetition.GCResultType.SUCCESS };
                });
                // The battle's armies: ours the stronger; the enemy's, as the copy's scene type (4) plays the server's armies,
                // the monster of its id (the wolf, 200101).
                s.Socket.SetReply(MsgDef.Command.GROUP_COMPETITION_BATTLE, r =>
                {
                    groupCompetition.GCBattleCommonRspMsg rsp = new groupCompetition.GCBattleCommonRspMsg { isSuccess = true };
                    rsp.battleStartRsp = new groupCompetition.GCBattleStartRspMsg { matchGroupInfo = new groupCompetition.GCMatchGroupInfo(),
                        mineArmyInfo = ArenaBattleGameTests.Army("r-player1", 1101, 1000, "100101_1"), enemyArmyInfo = ArenaBattleGameTests.Army("200101", 1102, 50) };
                    return rsp;
                });
                Assert.True(UICamera.Click(view.Find("offset/BtnRandom").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.EmbattleView));
                Assert.True(UICamera.Click(ModesTests.FindIn(UIManager.Instance.GetView(ViewID.EmbattleView).transform, "FuncKey").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GCompGroupMatching));
                Assert.Equal(groupCompetition.GCRequestType.StartRandomMatching, s.Request<groupCompetition.TeamRequest>(MsgDef.Command.GC_TEAM).reqType);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GCOMP_MATCH_BATTLE_DATA, DataSyn.eSynOpType.UPDATE_SINGLE,
                    "{\"myTeam\":{\"leaderId\":\"" + self + "\",\"members\":[" + Member(self, "Hero1", true, true) + "]},"
                    + "\"enemyTeam\":{\"leaderId\":\"e1\",\"members\":[" + Member("e1", "Eve", true, true) + "]}}"));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GCompBattleResult) && s.Requests<groupCompetition.GCBattleCommonReqMsg>(MsgDef.Command.GROUP_COMPETITION_BATTLE)
                    .Exists(q => q.reqType == groupCompetition.GCBattleReqType.BATTLE_END), 60);

                Assert.Equal(194001, battle.BattleInfo.Instance.CopyID);
                Assert.Equal(groupCompetition.GCBattleResult.WIN, s.Requests<groupCompetition.GCBattleCommonReqMsg>(MsgDef.Command.GROUP_COMPETITION_BATTLE)
                    .Find(q => q.reqType == groupCompetition.GCBattleReqType.BATTLE_END).battleEndReq.result);
            }
        }

        // Competition prepare area: two guild mates are there with the role; one says something in the guild channel and a
        // bubble shows over its model; it leaves (the area's sync removes it, its model is destroyed) while the bubble shows,
        // and the bubble is hidden at once, so the other's words take it up again.
        [Fact]
        public void PrepareAreaHidesTheBubbleOfAMateWhoLeavesAndReusesIt()
        {
            using (GameSession s = InGuild(20))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_COMPETITION_BASE_INFO, DataSyn.eSynOpType.UPDATE_SINGLE,
                    "{\"id\":\"b\",\"isStart\":true,\"currentStageType\":1,\"eventStatus\":2,\"endTime\":1800000000000}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_COMPETITION_MATCH_INFO, DataSyn.eSynOpType.UPDATE_SINGLE,
                    "{\"id\":\"m\",\"matchId\":5,\"matches\":[{\"matchId\":5,\"curStatus\":2,"
                    + "\"groupA\":{\"groupId\":\"g1\",\"groupName\":\"Dragons\"},\"groupB\":{\"groupId\":\"g2\",\"groupName\":\"Wolves\"}}]}"));
                s.StepUntil(() => GCompMatchHolder.Instance.GetMyMatch() != null);
                s.Reply(MsgDef.Command.GCOMPETITION_COMMON_GET_DATA_REQ, new groupCompetition.CommonGetDataRspMsg { rstType = groupCompetition.GCResultType.SUCCESS });
                groupCompetition.CommonRspMsg enter = new groupCompetition.CommonRspMsg { rstType = groupCompetition.GCResultType.SUCCESS };
                enter.players.Add(new groupCompetition.PlayerBaseInfo { userId = NSGameData.GameData.MainRole.UserId, userName = "Hero1", level = "20", modelId = 1001, career = 1, sex = 1 });
                foreach (string mate in new[] { "u-mei", "u-lin" })
                    enter.players.Add(new groupCompetition.PlayerBaseInfo { userId = mate, userName = mate, level = "20", modelId = 1101, career = 1, sex = 1,
                        fashionUsage = new FashionService.FashionUsed(), magic = new groupCompetition.PlayerMagicInfo { modelId = 602001 } });
                s.Reply(MsgDef.Command.BACK_TO_ROOT_COMMAND_GC_PREPARE, enter);
                GCompMainLogic.Instance.ShowView();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GCompMain));
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.GCompMain).transform.Find("offset/General/BtnToPreScene").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GCompPrepareView));
                SceneGroupPrepare scene = GameObject.Find("SceneCtrl").GetComponent<SceneGroupPrepare>();
                Assert.Equal(3, scene.dicModels.Count);
                GameObject meiModel = scene.dicModels["u-mei"];

                s.Socket.Push(MsgDef.Command.ChatMessage, GameSession.Chat(ChatService.eChatType.Faction, "u-mei", "u-mei", "ready when you are"));
                s.StepUntil(() => UnityEngine.Object.FindObjectOfType<GroupPreparePopSayItem>() != null);
                GroupPreparePopSayItem bubble = UnityEngine.Object.FindObjectOfType<GroupPreparePopSayItem>();
                Assert.Equal("u-mei", bubble.IDFocus);

                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_COMPETITION_PREPARE_HALL_VISIT_RES, DataSyn.eSynOpType.SOT_UpdateSingle,
                    "{\"id\":\"p\",\"removeMembers\":[\"u-mei\"]}"));
                s.StepUntil(() => meiModel == null);
                s.Steps(2);
                Assert.False(bubble.gameObject.activeSelf);

                s.Socket.Push(MsgDef.Command.ChatMessage, GameSession.Chat(ChatService.eChatType.Faction, "u-lin", "u-lin", "me too"));
                s.StepUntil(() => bubble.gameObject.activeSelf);
                Assert.Equal("u-lin", bubble.IDFocus);
            }
        }

        // The guild privileges, as the server pushes them.
        internal static void SyncGroupPrivilege(GameSession s, int challenges)
        {
            Privilege.AllPrivilege all = new Privilege.AllPrivilege { group = new Privilege.PrivilegeProperty() };
            all.group.kv.Add(new Privilege.PrivilegeValue { name = "mysteryChallengeCount", value = challenges.ToString(), chargeType = "vip3" });
            s.Socket.Push(MsgDef.Command.SYS_PRIVILEGE, all);
            s.StepUntil(() => Privilege.PrivilegeDataMgr.groupData.Sample() != null);
        }

        static int UserGroupSecretBaseKeys()
        {
            object holder = Game("UserGroupSecretBaseDataHolder").GetProperty("Instance").GetValue(null);
            object data = holder.GetType().GetMethod("getUserGroupSecretBaseData").Invoke(holder, null);
            return (int)data.GetType().GetProperty("KeyCount").GetValue(data);
        }

        static string Member(string userId, string name, bool leader, bool ready)
        {
            return "{\"userId\":\"" + userId + "\",\"isLeader\":" + (leader ? "true" : "false") + ",\"isReady\":" + (ready ? "true" : "false")
                + ",\"armyInfo\":{\"playerName\":\"" + name + "\",\"teamFighting\":1000,\"player\":{\"id\":\"" + userId + "\",\"modeId\":1001,\"level\":20,\"starLevel\":1,\"qualityId\":\"1_1\"},"
                + "\"armyMagic\":{\"id\":\"m-" + userId + "\",\"modelId\":602001,\"level\":1}}}";
        }

        static System.Type Game(string name)
        {
            return typeof(VipMgr).Assembly.GetType(name, true);
        }

        // The main city on a role of the level, in the guild g1 "Dragons".
        static GameSession InGuild(int level)
        {
            GameSession s = GameSession.InMainCity(level: level);
            s.StepUntil(() => NSGameData.GameData.MainRole.Level == level);
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_PLAYER_SIMPLE_GROUP_INFO,
                DataSyn.eSynOpType.SOT_UpdateSingle, "{\"groupId\":\"g1\",\"groupName\":\"Dragons\"}"));
            s.StepUntil(() => UserGroupDataHolder.Instance.hasGroup());
            return s;
        }
    }
}
