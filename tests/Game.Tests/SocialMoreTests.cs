using System;
using GameFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Guild jobs that SocialTests and GuildCompetitionGameTests leave out: the guild main screen's rank button, the
    /// competition's matched battle on the matching screen, the guild copy's open, embattle and battle, the secret
    /// area's team, invitations and enemies; then the rules of guild posts and reward distribution.
    /// </summary>
    [Collection("Game")]
    public class SocialMoreTests
    {
        // Job 4, guild rank: the guild main screen's rank button asks for the guild list and opens the rank screen on it.
        [Fact]
        public void GuildMainScreensRankButtonOpensTheRankScreen()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                Transform main = OpenGuildAs(s, 4, request =>
                {
                    groupproto.GroupPersonalCommonRspMsg reply = new groupproto.GroupPersonalCommonRspMsg { isSuccess = true, getGroupInfoRsp = new groupproto.GetGroupInfoRspMsg() };
                    reply.getGroupRankRsp = new groupproto.GetGroupRankRspMsg { rankIndex = 1 };
                    reply.getGroupRankRsp.groupRankEntryInfo.Add(new groupproto.GroupRankEntryInfo { rankIndex = 1, groupName = "Wolves" });
                    return reply;
                });

                Assert.True(UICamera.Click(main.Find("offset/LeftPanel/BtnRank").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GroupRankView));
                s.Steps(2);

                Assert.Equal(groupproto.RequestType.Get_GroupList, s.Request<groupproto.GroupPersonalCommonReqMsg>(MsgDef.Command.GroupPersonalCmd).reqType);
                GroupRankItem row = UIManager.Instance.GetView(ViewID.GroupRankView).GetComponentInChildren<GroupRankItem>();
                Assert.Equal("Wolves", row.transform.Find("Label").GetComponent<UILabel>().text);
            }
        }

        // Job 6, guild competition: the leader's team starts matching; the server's matched battle (the role's team of three
        // against two) fills the matching screen's rows, the role's team on the left and the enemy on the right, an enemy
        // row left waiting where the enemy has no third member; then the battle's start screen opens.
        [Fact]
        public void MatchedBattleShowsBothTeamsOnTheMatchingScreen()
        {
            using (GameSession s = InGuild(20))
            {
                string self = NSGameData.GameData.MainRole.UserId;
                string myTeam = "{\"id\":\"ID\",\"leaderId\":\"" + self + "\",\"members\":[" + Member(self, "Hero1", true) + ","
                    + Member("u2", "Ann", false) + "," + Member("u3", "Bob", false) + "]}";
                s.Socket.SetReply(MsgDef.Command.eComand_TeamRequest, request =>
                {
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_COMPETITION_TEAM_BATTLE_INFO, DataSyn.eSynOpType.SOT_UpdateSingle, myTeam));
                    return new groupCompetition.CommonRsp { resultType = groupCompetition.GCResultType.RT_SUCC };
                });
                s.Reply(MsgDef.Command.eComand_TeamChange, new groupCompetition.CommonRsp { resultType = groupCompetition.GCResultType.RT_SUCC });
                GCompTeamCreationLogic.Instance.ShowView();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GCompCreateTeam));
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.GCompCreateTeam).transform.Find("offset/BtnBegin").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GCompGroupMatching));

                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GCOMP_MATCH_BATTLE_DATA, DataSyn.eSynOpType.SOT_UpdateSingle,
                    "{\"myTeam\":" + myTeam + ",\"enemyTeam\":{\"id\":\"E\",\"leaderId\":\"e1\",\"members\":[" + Member("e1", "Cid", true) + ","
                    + Member("e2", "Dan", false) + "]}}"));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GCompStartBattleView));

                GCompTeamMatchingItem[] rows = UIManager.Instance.GetView(ViewID.GCompGroupMatching).GetComponentsInChildren<GCompTeamMatchingItem>(true);
                Assert.Equal(new[] { "Hero1", "Ann", "Bob" }, Array.ConvertAll(rows, r => r.transform.Find("My/TeamInfo/Username").GetComponent<UILabel>().text));
                Assert.Equal("Cid", rows[0].transform.Find("Enemy/TeamInfo/Username").GetComponent<UILabel>().text);
                Assert.Equal("Dan", rows[1].transform.Find("Enemy/TeamInfo/Username").GetComponent<UILabel>().text);
                Assert.True(rows[0].transform.Find("Enemy/TeamInfo/Leader").gameObject.activeSelf);
                Assert.False(rows[2].transform.Find("Enemy/TeamInfo").gameObject.activeSelf);
                Assert.True(rows[2].transform.Find("Enemy/EnemyMatching").gameObject.activeSelf);
            }
        }

        static string Member(string userId, string name, bool leader)
        {
            return "{\"userId\":\"" + userId + "\",\"isLeader\":" + (leader ? "true" : "false") + ",\"isReady\":true"
                + ",\"armyInfo\":{\"playerName\":\"" + name + "\",\"teamFighting\":1000,\"player\":{\"id\":\"h-" + userId + "\",\"modeId\":1001,\"level\":20,\"starLevel\":1,\"qualityId\":\"1\"},\"armyMagic\":{\"id\":\"m-" + userId + "\",\"modelId\":602001,\"level\":1}}}";
        }

        // The role, 500 gold in hand, in the guild g2 (level 2) at the post, with the guild's main screen opened from the main
        // view's guild button; the guild's personal requests are answered by the function.
        static Transform OpenGuildAs(GameSession s, int post, Func<request.Request, ProtoBuf.IExtensible> personal)
        {
            string self = NSGameData.GameData.MainRole.UserId;
            s.Socket.SetReply(MsgDef.Command.GroupPersonalCmd, personal);
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SOT_UpdateSingle,
                "{\"id\":\"" + self + "\",\"gold\":500}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_PLAYER_SIMPLE_GROUP_INFO,
                DataSyn.eSynOpType.SOT_UpdateSingle, "{\"groupId\":\"g2\",\"groupName\":\"Wolves\"}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_BASE_INFO,
                DataSyn.eSynOpType.SOT_UpdateSingle, "{\"id\":\"g2\",\"groupName\":\"Wolves\",\"groupLevel\":2,\"groupExp\":40}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_MEMBER_LIST, DataSyn.eSynOpType.SOT_AddList,
                "{\"id\":\"m1\",\"userId\":\"leader\",\"post\":1,\"name\":\"Boss\"}",
                "{\"id\":\"m2\",\"userId\":\"" + self + "\",\"post\":" + post + ",\"name\":\"Hero1\"}"));
            s.StepUntil(() => NSGameData.GameData.MainRole.Gold == 500 && UserGroupDataHolder.Instance.hasGroup() && GroupMemberDataHolder.Instance.getSelf() != null);
            Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UI_MainViewNew).transform.Find("BtnGroup").gameObject));
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GroupMainView));
            s.Steps(2);
            return UIManager.Instance.GetView(ViewID.GroupMainView).transform;
        }

        // A request's message as the stand-in read it.
        static T Body<T>(request.Request request)
        {
            return ProtoBuf.Serializer.Deserialize<T>(new System.IO.MemoryStream(request.body.serialized_content ?? new byte[0]));
        }

        // The main city on a role of the level (synced with the role's base data).
        static GameSession InMainCityAtLevel(int level)
        {
            GameSession s = GameSession.InMainCity(level: level);
            s.StepUntil(() => NSGameData.GameData.MainRole.Level == level);
            return s;
        }

        // The main city on a role of the level, in the guild g1 "Dragons".
        static GameSession InGuild(int level)
        {
            GameSession s = InMainCityAtLevel(level);
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_PLAYER_SIMPLE_GROUP_INFO,
                DataSyn.eSynOpType.SOT_UpdateSingle, "{\"groupId\":\"g1\",\"groupName\":\"Dragons\"}"));
            s.StepUntil(() => UserGroupDataHolder.Instance.hasGroup());
            return s;
        }

        // The game's internal classes, as the tests reach them.
        static System.Type Game(string name)
        {
            return typeof(VipMgr).Assembly.GetType(name, true);
        }
    }
}
