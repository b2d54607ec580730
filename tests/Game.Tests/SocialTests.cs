using System;
using Assets.Script.NetMsg;
using GameFramework;
using UnityEngine;
using groupproto;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Chat and guild rules: how much the chat input takes, and which guild posts hold the
    /// manager functions.
    /// </summary>
    public class SocialTests : IDisposable
    {
        // Each test starts on a scene of its own: what an earlier start left alive is destroyed first, and
        // what this test's start made is destroyed after it.
        public SocialTests()
        {
            DestroyAll();
        }

        public void Dispose()
        {
            DestroyAll();
        }

        static void DestroyAll()
        {
            // The framework's managers, also where a start before left them out of the scene's list.
            System.Collections.IDictionary managers = (System.Collections.IDictionary)typeof(AppFacade).GetField("m_Managers",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(AppFacade.Instance);
            foreach (Component manager in new System.Collections.ArrayList(managers.Values))
            {
                if (manager) UnityEngine.Object.DestroyImmediate(manager.transform.root.gameObject);
            }
            // Destroying runs OnDestroy handlers, which may make objects of their own: again until none is left.
            for (int round = 0; round < 5; round++)
            {
                GameObject[] all = UnityEngine.Object.FindObjectsOfType<GameObject>();
                if (all.Length == 0) break;
                foreach (GameObject go in all)
                {
                    if (go && go.transform.parent == null) UnityEngine.Object.DestroyImmediate(go);
                }
            }
            // The UI-thread pump stops with Main but keeps its mark of having started, so the next start
            // would not start it again.
            Game("MultiTasks.UIThreadEventMgr").GetField("cor", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            // The login server's address is taken from the version reply only while none is kept.
            LoginServerAddressInfo.GetInstance().Host = null;
        }

        [Fact]
        public void ChatInputTakesCharactersUntilTheTextWeighs130AndNeverFormatMarks()
        {
            // InputHandler is internal to the game: the chat screen hands its ValidateInput to
            // the input field, and so does this test.
            System.Type type = typeof(VipMgr).Assembly.GetType("InputHandler");
            var validate = (System.Func<string, int, char, char>)System.Delegate.CreateDelegate(
                typeof(System.Func<string, int, char, char>), type.GetProperty("Instance").GetValue(null), type.GetMethod("ValidateInput"));

            Assert.Equal('a', validate(new string('x', 130), 130, 'a'));
            Assert.Equal('\0', validate(new string('x', 131), 131, 'a'));
            // Characters above 127 weigh two: 65 of them fill the limit, 66 pass it.
            Assert.Equal('a', validate(new string('\u4e2d', 65), 65, 'a'));
            Assert.Equal('\0', validate(new string('\u4e2d', 66), 66, 'a'));
            // Format marks U+2000..U+200F are refused even in an empty input.
            Assert.Equal('\0', validate(string.Empty, 0, '\u200B'));
            Assert.Equal('\u2010', validate(string.Empty, 0, '\u2010'));
        }

        [Fact]
        public void OnlyThePostsListedInTheGuildTableHoldManagerFunctions()
        {
            NetMsg_Config.ServerConfigDic["GroupBaseConfigCfg.csv"] =
                "key,Remarks,cfgId,groupValidateTypeInfo,groupApplyLevelLimit,managerFunPost,groupEmailCoolingTime\r\n" +
                "1,,1,1_open;2_check,\"10,20,30\",\"1,2\",600\r\n";
            GroupBaseCfgHelper helper = GroupBaseCfgHelper.instance;
            helper.ReLoad();

            Assert.True(helper.HasManagerFunc(GroupPost.LEADER));
            Assert.True(helper.HasManagerFunc(GroupPost.ASSISTANT_LEADER));
            Assert.False(helper.HasManagerFunc(GroupPost.OFFICEHOLDER));
            // The apply-level choices wrap at both ends.
            Assert.Equal("10", helper.GetNextLevel("30", true));
            Assert.Equal("30", helper.GetNextLevel("10", false));
        }

        // Job 1, chat: a world message the server pushes is kept by the chat data; the main chat opened on
        // the world channel lists it as a row with its sender and text; the typed text sent with the send
        // button goes out as a world chat request, and the server's success clears the input.
        [Fact]
        public void ChatListsAPushedWorldMessageAndSendsTheTypedOne()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                ChatService.MsgChatResponse push = new ChatService.MsgChatResponse();
                push.chatType = ChatService.eChatType.World;
                push.chatResultType = ChatService.eChatResultType.Succeed;
                push.listMessage.Add(Message("r-2", "Other", "hello all"));
                s.Socket.Push(MsgDef.Command.ChatMessage, push);
                s.Steps(20);

                Game("MainChatLogic").GetMethod("ShowMainChatView").Invoke(null, new object[] { ChatService.eChatType.World });
                s.Steps(5);
                object view = UIManager.Instance.GetView(ViewID.UIChat);
                UITable world = Field<UITable>(view, "worldTable");
                // The message's row, then the row of its day.
                Assert.Equal(2, world.transform.childCount);
                Assert.Equal("Other", world.transform.GetChild(0).FindChild("PlayerName").GetComponent<UILabel>().text);
                Assert.Contains("hello all", world.transform.GetChild(0).FindChild("LblMessage").GetComponent<UILabel>().text);

                ChatService.MsgChatResponse sent = new ChatService.MsgChatResponse();
                sent.chatType = ChatService.eChatType.World;
                sent.chatResultType = ChatService.eChatResultType.Succeed;
                s.Reply(MsgDef.Command.ChatMessage, sent);
                Field<UIInput>(view, "input").value = "hi there";
                Assert.True(UICamera.Click(Field<UIButton>(view, "sendBtn").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.ChatMessage) == 1 && Field<UIInput>(view, "input").value == string.Empty);

                ChatService.MsgChatRequest request = s.Request<ChatService.MsgChatRequest>(MsgDef.Command.ChatMessage);
                Assert.Equal(ChatService.eChatType.World, request.ChatType);
                Assert.Equal("hi there", request.chatMessageData.message);
            }
        }

        // Job 2, friends: the friend screen opens with the open-list request; the server's page of all lists
        // fills the friend data and shows the screen on the friend tab, 12 friends over two pages.
        [Fact]
        public void FriendScreenOpensOnTheServersListsWithTwoPagesOfFriends()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                FriendService.FriendResponse page = new FriendService.FriendResponse();
                page.requestType = FriendService.EFriendRequestType.EFRT_NEW_PAGE;
                page.resultType = FriendService.EFriendResultType.EFRT_SUCEED;
                page.allList = new FriendService.AllList();
                for (int i = 0; i < 12; i++) page.allList.friendList.Add(Friend("f" + i, "Friend" + i));
                page.allList.requestList.Add(Friend("q1", "Asker"));
                s.Reply(MsgDef.Command.MSG_FRIEND_DATA, page);

                UIFriendLogic.Show();
                UIFriendView view = null;
                s.StepUntil(() => (view = UIManager.Instance.GetView(ViewID.Friend) as UIFriendView) != null && view.currentList != null);

                Assert.Equal(FriendService.EFriendRequestType.openList, s.Request<FriendService.FriendRequest>(MsgDef.Command.MSG_FRIEND_DATA).requestType);
                Assert.True(view.friendToggle.value);
                Assert.Equal(12, view.currentList.Count);
                Assert.True(view.pageGo.activeSelf);
                Assert.Equal(2, view.uiPage.maxPage);
                Assert.Equal("Asker", FriendDataMgr.instance.requestList[0].userName);
            }
        }

        // Job 3, mail: the mail screen asks for the list and opens on the reply, unread mail first; clicking
        // a row sends the read request, opens the letter and marks it read.
        [Fact]
        public void MailScreenListsUnreadMailFirstAndARowClickReadsTheLetter()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                EmailProtos.EmailResponse list = new EmailProtos.EmailResponse();
                list.resultType = EmailProtos.EmailResultType.SUCCESS;
                list.emailList.Add(Mail("m1", "Old news", true, 1700000000000L));
                list.emailList.Add(Mail("m2", "Gift", false, 1600000000000L));
                s.Reply(MsgDef.Command.EmailMessage, list);

                UIEmailLogic.instance.Show();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Email));

                Assert.Equal(EmailProtos.EmailRequestType.EREQ_QUERYLIST, s.Request<EmailProtos.EmailRequest>(MsgDef.Command.EmailMessage).requestType);
                Assert.Equal("Gift", EmailDataMgr.instance.emailList[0].title);
                UIEmailItem[] rows = UIManager.Instance.GetView(ViewID.Email).GetComponentsInChildren<UIEmailItem>();
                Assert.Equal(2, rows.Length);
                UIEmailItem gift = System.Array.Find(rows, r => r.transform.Find("Label").GetComponent<UILabel>().text == "Gift");
                Assert.True(gift.transform.Find("unread").gameObject.activeSelf);

                Assert.True(UICamera.Click(gift.gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.EmailMessage) == 2);
                EmailProtos.EmailRequest read = s.Request<EmailProtos.EmailRequest>(MsgDef.Command.EmailMessage);
                Assert.Equal(EmailProtos.EmailRequestType.EREQUST_READ_EMAIL, read.requestType);
                Assert.Equal("m2", read.emailId);
                Assert.True(UIManager.Instance.IsOnShowing(ViewID.EmailContent));
                Assert.True(EmailDataMgr.instance.emailList.TrueForAll(m => m.isChecked));
            }
        }

        // Job 4, guild: a role with no guild opens the guild entry on the creation screen, which asks for the
        // hot recommendations and lists them on the join tab; the guild the role has applied to shows its
        // join button disabled. (The join click is not followed: FRP.BaseView does not bind a screen's
        // reactive events on its first show.)
        [Fact]
        public void GuildEntryWithoutAGuildListsTheRecommendedGuildsAndMarksTheOneAppliedTo()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                // The role's guild data: no guild, one application already made (to g1).
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_PLAYER_SIMPLE_GROUP_INFO,
                    DataSyn.eSynOpType.SOT_UpdateSingle, "{\"groupId\":\"\",\"applyGroupIdList\":[\"g1\"]}"));
                s.StepUntil(() => UserGroupDataHolder.Instance.get() != null);
                groupproto.GroupPersonalCommonRspMsg recommended = new groupproto.GroupPersonalCommonRspMsg();
                recommended.isSuccess = true;
                recommended.groupRecommentRsp = new groupproto.GroupRecommentRspMsg();
                recommended.groupRecommentRsp.groupSimpleInfo.Add(Guild("g1", "Dragons", 3));
                recommended.groupRecommentRsp.groupSimpleInfo.Add(Guild("g2", "Wolves", 12));
                s.Reply(MsgDef.Command.GroupPersonalCmd, recommended);

                GroupMainLogic.ShowGuildEntry();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GuildCreation));

                groupproto.GroupPersonalCommonReqMsg asked = s.Request<groupproto.GroupPersonalCommonReqMsg>(MsgDef.Command.GroupPersonalCmd);
                Assert.Equal(groupproto.RequestType.GROUP_RECOMMEND_TYPE, asked.reqType);
                Assert.Equal(groupproto.GroupRecommentType.HOT, asked.groupRecommentReq.recommentType);
                GroupJoinGuildItem[] rows = UIManager.Instance.GetView(ViewID.GuildCreation).GetComponentsInChildren<GroupJoinGuildItem>();
                Assert.Equal(2, rows.Length);
                Assert.Equal("Wolves", rows[1].transform.Find("Label1").GetComponent<UILabel>().text);
                Assert.Equal("Applied", rows[0].transform.Find("JiaRu/Label").GetComponent<UILabel>().text);
                Assert.Equal("Join", rows[1].transform.Find("JiaRu/Label").GetComponent<UILabel>().text);
                // Members against the limit of the guild's level (level 2: 25).
                Assert.Equal("12/25", rows[1].transform.Find("Label3").GetComponent<UILabel>().text);
            }
        }

        // Job 5, guild copy: the guild's copy button asks the copy service for its information and opens the
        // copy's main (script) screen on the reply.
        [Fact]
        public void GuildCopyAsksForItsInformationAndOpensItsMainScreen()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                GroupCopyCmd.GroupCopyCmdRspMsg info = new GroupCopyCmd.GroupCopyCmdRspMsg();
                info.isSuccess = true;
                s.Reply(MsgDef.Command.GroupCopyCmd, info);

                GroupCopyMainLogic.ShowGroupCopyUI();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GroupCopyMainView));

                Assert.Equal(GroupCopyCmd.GroupCopyReqType.GET_INFO, s.Request<GroupCopyCmd.GroupCopyCmdReqMsg>(MsgDef.Command.GroupCopyCmd).reqType);
                Assert.IsType<LuaViewAdapter>(UIManager.Instance.GetView(ViewID.GroupCopyMainView));
            }
        }

        // Job 6, guild competition: the competition's main screen (the guild main view's fight button outside
        // the audition stage, the main city icon) asks for the main view data and opens on the server's success.
        [Fact]
        public void GuildCompetitionOpensTheMainScreenOnTheServersData()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                groupCompetition.CommonGetDataRspMsg main = new groupCompetition.CommonGetDataRspMsg();
                main.rstType = groupCompetition.GCResultType.SUCC;
                s.Reply(MsgDef.Command.GCOMPETITION_COMMON_GET_DATA_REQ, main);

                GCompMainLogic.Instance.ShowView();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GCompMain));

                Assert.Equal(groupCompetition.GCRequestType.ASK_GROUP_COMPETITION_MAIN_VIEW,
                    s.Request<groupCompetition.CommonGetDataReqMsg>(MsgDef.Command.GCOMPETITION_COMMON_GET_DATA_REQ).reqType);
            }
        }

        // Job 7, guild secret: a guild member's secret area entry asks the secret service to load and opens the
        // entry screen on its success.
        [Fact]
        public void GuildSecretEntryLoadsAndOpensForAGuildMember()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_PLAYER_SIMPLE_GROUP_INFO,
                    DataSyn.eSynOpType.SOT_UpdateSingle, "{\"groupId\":\"g1\",\"groupName\":\"Dragons\"}"));
                s.StepUntil(() => UserGroupDataHolder.Instance.hasGroup());
                groupSecret.GroupSecretCommonRspMsg load = new groupSecret.GroupSecretCommonRspMsg();
                load.isSuccess = true;
                s.Reply(MsgDef.Command.GROUP_SECRET, load);

                GroupSecretEntryLogic.Show();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_GroupSecretEntry));

                Assert.Equal(groupSecret.RequestType._load, s.Request<groupSecret.GroupSecretCommonReqMsg>(MsgDef.Command.GROUP_SECRET).reqType);
            }
        }

        static groupproto.GroupSimpleInfo Guild(string id, string name, int members)
        {
            groupproto.GroupSimpleInfo guild = new groupproto.GroupSimpleInfo();
            guild.groupId = id;
            guild.groupName = name;
            guild.groupLevel = "2";
            guild.groupMemberNum = members;
            guild.rankIndex = 1;
            return guild;
        }

        static EmailProtos.EmailInfo Mail(string id, string title, bool read, long sendTime)
        {
            EmailProtos.EmailInfo mail = new EmailProtos.EmailInfo();
            mail.emailId = id;
            mail.title = title;
            mail.sender = "System";
            mail.content = "text of " + title;
            mail.isChecked = read;
            mail.sendTime = sendTime;
            return mail;
        }

        static FriendService.FriendInfo Friend(string userId, string userName)
        {
            FriendService.FriendInfo friend = new FriendService.FriendInfo();
            friend.userId = userId;
            friend.userName = userName;
            friend.level = 20;
            return friend;
        }

        static ChatService.ChatMessageData Message(string userId, string userName, string text)
        {
            ChatService.ChatMessageData message = new ChatService.ChatMessageData();
            message.message = text;
            message.time = 1700000000000L;
            message.sendMessageUserInfo = new ChatService.MessageUserInfo();
            message.sendMessageUserInfo.userId = userId;
            message.sendMessageUserInfo.userName = userName;
            message.sendMessageUserInfo.level = 12;
            return message;
        }

        // The main city, and the main role's level as the server syncs it (the role's game data names the main
        // role; its base data carries the level that the functions' open levels are checked against).
        static GameSession InMainCityAtLevel(int level)
        {
            GameSession s = GameSession.InMainCity();
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleGameData, DataSyn.eSynOpType.SynOp_Update,
                "{\"userId\":\"r-player1\"}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                "{\"id\":\"r-player1\",\"level\":" + level + "}"));
            s.StepUntil(() => NSGameData.GameData.MainRole.Level == level);
            return s;
        }

        // The game's internal classes, and the fields its views keep, as the tests reach them.
        static System.Type Game(string name)
        {
            return typeof(VipMgr).Assembly.GetType(name, true);
        }

        static T Field<T>(object target, string name)
        {
            System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;
            System.Type type = target as System.Type ?? target.GetType();
            for (; type != null; type = type.BaseType)
            {
                System.Reflection.FieldInfo field = type.GetField(name, all);
                if (field != null) return (T)field.GetValue(target is System.Type ? null : target);
                System.Reflection.PropertyInfo property = type.GetProperty(name, all);
                if (property != null) return (T)property.GetValue(target is System.Type ? null : target);
            }
            throw new System.MissingMemberException(name);
        }
    }
}
