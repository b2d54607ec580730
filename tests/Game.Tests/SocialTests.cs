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
    [Collection("Game")]
    public class SocialTests
    {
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
                "key,Remarks,cfgId,groupValidateTypeInfo,groupApplyLevelLimit,managerFunPost,groupEmailCoolingTime,createGroupPrice\r\n" +
                "1,,1,1_open;2_check,\"10,20,30\",\"1,2\",600,2_200\r\n";
            GroupBaseCfgHelper helper = GroupBaseCfgHelper.instance;
            try
            {
                helper.ReLoad();

                Assert.True(helper.HasManagerFunc(GroupPost.LEADER));
                Assert.True(helper.HasManagerFunc(GroupPost.ASSISTANT_LEADER));
                Assert.False(helper.HasManagerFunc(GroupPost.OFFICEHOLDER));
                // The apply-level choices wrap at both ends.
                Assert.Equal("10", helper.GetNextLevel("30", true));
                Assert.Equal("30", helper.GetNextLevel("10", false));
            }
            finally
            {
                // The shipped table again for the tests after this one (the server's table is kept for the process).
                NetMsg_Config.ServerConfigDic.Remove("GroupBaseConfigCfg.csv");
                helper.ReLoad();
            }
        }

        // Chat: a world message the server pushes is kept by the chat data; the main chat opened on
        // the world channel lists it as a row with its sender and text; the typed text sent with the send
        // button goes out as a world chat request, and the server's success clears the input.
        [Fact]
        public void ChatListsAPushedWorldMessageAndSendsTheTypedOne()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                ChatService.MsgChatResponse push = new ChatService.MsgChatResponse();
                push.chatType = ChatService.eChatType.World;
                push.chatResultType = ChatService.eChatResultType.SUCCESS;
                push.listMessage.Add(Message("r-2", "Other", "hello all"));
                s.Socket.Push(MsgDef.Command.ChatMessage, push);
                object chat = Field<object>(Game("ChatData"), "Instance");
                System.Reflection.MethodInfo list = chat.GetType().GetMethod("GetChatList");
                s.StepUntil(() => list.Invoke(chat, new object[] { ChatService.eChatType.World }) is System.Collections.ICollection got && got.Count > 0);

                Game("MainChatLogic").GetMethod("ShowMainChatView").Invoke(null, new object[] { ChatService.eChatType.World });
                s.Steps(5);
                object view = UIManager.Instance.GetView(ViewID.UIChat);
                UITable world = Field<UITable>(view, "worldTable");
                // The message's row (beside it the row of its day, when that is shown).
                Transform row = null;
                foreach (Transform child in world.transform)
                {
                    if (child.FindChild("PlayerName").GetComponent<UILabel>().text == "Other") row = child;
                }
                Assert.NotNull(row);
                Assert.Contains("hello all", row.FindChild("LblMessage").GetComponent<UILabel>().text);

                ChatService.MsgChatResponse sent = new ChatService.MsgChatResponse();
                sent.chatType = ChatService.eChatType.World;
                sent.chatResultType = ChatService.eChatResultType.SUCCESS;
                s.Reply(MsgDef.Command.ChatMessage, sent);
                Field<UIInput>(view, "input").value = "hi there";
                Assert.True(UICamera.Click(Field<UIButton>(view, "sendBtn").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.ChatMessage) == 1 && Field<UIInput>(view, "input").value == string.Empty);

                ChatService.MsgChatRequest request = s.Request<ChatService.MsgChatRequest>(MsgDef.Command.ChatMessage);
                Assert.Equal(ChatService.eChatType.World, request.ChatType);
                Assert.Equal("hi there", request.chatMessageData.message);
            }
        }

        // Chat: the big chat's emoji button opens the emoji panel, a cell an emoji of the emoji table; a click on one puts
        // its code in the input, and the sent world message carries it as an emoji attachment in its place.
        [Fact]
        public void AnEmojiPickedInChatIsSentInItsPlace()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                Game("MainChatLogic").GetMethod("ShowMainChatView").Invoke(null, new object[] { ChatService.eChatType.World });
                s.Steps(5);
                object view = UIManager.Instance.GetView(ViewID.UIChat);
                Assert.True(UICamera.Click(((View)view).transform.Find("offset/Bottom/BtnEmo").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_Chat_EmoOrItem));
                Transform panel = UIManager.Instance.GetView(ViewID.UI_Chat_EmoOrItem).transform;
                s.Steps(2);
                Assert.True(UICamera.Click(panel.Find("offset/Content/ButtonList/BtnExpression").gameObject));
                Component[] cells = panel.Find("offset/Content/Expression/ScrollExpression").GetComponentsInChildren(Game("PartEmoItem"));
                Assert.Equal(4, cells.Length);
                Assert.True(UICamera.Click(cells[1].gameObject));
                Assert.Equal("[laugh]", Field<UIInput>(view, "input").value);

                s.Reply(MsgDef.Command.ChatMessage, new ChatService.MsgChatResponse { chatType = ChatService.eChatType.World, chatResultType = ChatService.eChatResultType.SUCCESS });
                Field<UIInput>(view, "input").value += " hi";
                Assert.True(UICamera.Click(Field<UIButton>(view, "sendBtn").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.ChatMessage) == 1);
                ChatService.ChatMessageData sent = s.Request<ChatService.MsgChatRequest>(MsgDef.Command.ChatMessage).chatMessageData;
                Assert.Equal("# hi", sent.message);
                Assert.Equal("2", sent.attachItem[0].id);
                Assert.Equal((int)ChatService.eAttachItemType.Emo, sent.attachItem[0].type);
            }
        }

        // Friends: the main view's friend button opens the friend screen with the open-list request; the server's page of all lists
        // fills the friend data and shows the screen on the friend tab, 12 friends over two pages.
        [Fact]
        public void FriendScreenOpensOnTheServersListsWithTwoPagesOfFriends()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                FriendService.FriendResponse page = new FriendService.FriendResponse();
                page.requestType = FriendService.EFriendRequestType.ALL_LIST;
                page.resultType = FriendService.EFriendResultType.SUCCESS;
                page.allList = new FriendService.AllList();
                for (int i = 0; i < 12; i++) page.allList.friendList.Add(Friend("f" + i, "Friend" + i));
                page.allList.requestList.Add(Friend("q1", "Asker"));
                s.Reply(MsgDef.Command.MSG_FRIEND_DATA, page);

                ClickMainView("BtnFriend");
                UIFriendView view = null;
                s.StepUntil(() => (view = UIManager.Instance.GetView(ViewID.Friend) as UIFriendView) != null && view.currentList != null);

                Assert.Equal(FriendService.EFriendRequestType.ALL_LIST, s.Request<FriendService.FriendRequest>(MsgDef.Command.MSG_FRIEND_DATA).requestType);
                Assert.True(view.friendToggle.value);
                Assert.Equal(12, view.currentList.Count);
                Assert.True(view.pageGo.activeSelf);
                Assert.Equal(2, view.uiPage.maxPage);
                Assert.Equal("Asker", FriendDataMgr.instance.requestList[0].userName);
            }
        }

        // Friends: a friend's row opens the player's card; its report button needs the login privilege that allows
        // reports, which the server has not granted, and the login privilege table's tip says what opens it; no report is asked.
        [Fact]
        public void ReportFromAFriendsCardWithoutItsPrivilegeShowsTheLoginPrivilegeTablesTip()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                FriendService.FriendResponse page = new FriendService.FriendResponse();
                page.requestType = FriendService.EFriendRequestType.ALL_LIST;
                page.resultType = FriendService.EFriendResultType.SUCCESS;
                page.allList = new FriendService.AllList();
                page.allList.friendList.Add(Friend("u-ann", "Ann"));
                s.Reply(MsgDef.Command.MSG_FRIEND_DATA, page);
                ClickMainView("BtnFriend");
                UIFriendView view = null;
                s.StepUntil(() => (view = UIManager.Instance.GetView(ViewID.Friend) as UIFriendView) != null && view.currentList != null);
                UIFriendItem ann = null;
                s.StepUntil(() => (ann = System.Array.Find(view.GetComponentsInChildren<UIFriendItem>(),
                    r => r.transform.Find("head/playerInfo/playerName").GetComponent<UILabel>().text == "Ann")) != null);

                Assert.True(UICamera.Click(ann.gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIChatRoleInfo));
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UIChatRoleInfo).transform.Find("offset/BtnReport").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips));
                Assert.Equal("Raise your VIP level to report players", UIManager.Instance.GetView(ViewID.MsgTips).transform.Find("LblContent").GetComponent<UILabel>().text);
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
            }
        }

        // Friends: on the friend screen's recommend tab a name typed and searched goes to the server as a friend search, the
        // players found list as rows with their add button, and a row's add button asks the server to add that player.
        [Fact]
        public void FriendSearchedByNameIsAskedToBeAFriend()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                s.Socket.SetReply(MsgDef.Command.MSG_FRIEND_DATA, request =>
                {
                    FriendService.FriendRequest asked = Body<FriendService.FriendRequest>(request);
                    FriendService.FriendResponse reply = new FriendService.FriendResponse();
                    reply.requestType = asked.requestType;
                    reply.resultType = FriendService.EFriendResultType.SUCCESS;
                    reply.allList = new FriendService.AllList();
                    if (asked.requestType == FriendService.EFriendRequestType.SEARCH_FRIEND && asked.searchKey == "Ann")
                    {
                        reply.list.Add(Friend("u-ann", "Ann"));
                        reply.isSearchValue = true;
                    }
                    return reply;
                });

                ClickMainView("BtnFriend");
                UIFriendView view = null;
                s.StepUntil(() => (view = UIManager.Instance.GetView(ViewID.Friend) as UIFriendView) != null && view.currentList != null);
                s.Steps(2);
                Assert.True(UICamera.Click(view.recommendToggle.gameObject));
                s.StepUntil(() => view.transform.Find("operationArea/recommend").gameObject.activeInHierarchy);
                view.transform.Find("operationArea/recommend/Input").GetComponent<UIInput>().value = "Ann";
                Assert.True(UICamera.Click(view.transform.Find("operationArea/recommend/searchButton").gameObject));
                UIFriendItem found = null;
                s.StepUntil(() => (found = System.Array.Find(view.GetComponentsInChildren<UIFriendItem>(),
                    r => r.transform.Find("head/playerInfo/playerName").GetComponent<UILabel>().text == "Ann")) != null);
                FriendService.FriendRequest search = s.Request<FriendService.FriendRequest>(MsgDef.Command.MSG_FRIEND_DATA);
                Assert.Equal(FriendService.EFriendRequestType.SEARCH_FRIEND, search.requestType);
                Assert.Equal("Ann", search.searchKey);

                Assert.True(UICamera.Click(found.transform.Find("search/addFriendButton").gameObject));
                s.StepUntil(() => s.Request<FriendService.FriendRequest>(MsgDef.Command.MSG_FRIEND_DATA).requestType == FriendService.EFriendRequestType.REQUEST_ADD_FRIEND);
                Assert.Equal("u-ann", s.Request<FriendService.FriendRequest>(MsgDef.Command.MSG_FRIEND_DATA).otherUserId);
            }
        }

        // Friends: the month card's gift to friends asks the friend service for the friend list and the charge service for
        // the friends' card boosts, then lists each friend to give the card to.
        [Fact]
        public void MonthCardGiftListsTheFriendsToGiveItTo()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                FriendService.FriendResponse friends = new FriendService.FriendResponse();
                friends.requestType = FriendService.EFriendRequestType.FRIEND_LIST;
                friends.resultType = FriendService.EFriendResultType.SUCCESS;
                friends.list.Add(Friend("u-ann", "Ann"));
                friends.list.Add(Friend("u-bob", "Bob"));
                s.Reply(MsgDef.Command.MSG_FRIEND_DATA, friends);
                s.Reply(MsgDef.Command.WEB_CHARGE_SERVICE, new chargeProto.ChargeServiceCommonRspMsg { isSuccess = true });

                SendCardFriendLogic.Show(new ActivityTimeCardTypeItem());
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_GiveMonthCard));

                Assert.Equal(FriendService.EFriendRequestType.FRIEND_LIST, s.Request<FriendService.FriendRequest>(MsgDef.Command.MSG_FRIEND_DATA).requestType);
                Assert.Equal(chargeProto.RequestType.GetFriendMonthCardInfo, s.Request<chargeProto.ChargeServiceCommonReqMsg>(MsgDef.Command.WEB_CHARGE_SERVICE).reqType);
                SendCardFriendPartItem[] rows = UIManager.Instance.GetView(ViewID.UI_GiveMonthCard).GetComponentsInChildren<SendCardFriendPartItem>();
                Assert.Equal(new[] { "To: Ann", "To: Bob" }, System.Array.ConvertAll(rows, r => r.transform.Find("Head/Name").GetComponent<UILabel>().text));
                Assert.Equal("Lv.20", rows[0].transform.Find("Head/Level").GetComponent<UILabel>().text);
            }
        }

        // Mail: the main view's mail button asks for the list and opens the mail screen on the reply, unread mail first; clicking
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

                ClickMainView("BtnEmail");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Email));

                Assert.Equal(EmailProtos.EmailRequestType.Email_List, s.Request<EmailProtos.EmailRequest>(MsgDef.Command.EmailMessage).requestType);
                Assert.Equal("Gift", EmailDataMgr.instance.emailList[0].title);
                UIEmailItem[] rows = UIManager.Instance.GetView(ViewID.Email).GetComponentsInChildren<UIEmailItem>();
                Assert.Equal(2, rows.Length);
                UIEmailItem gift = System.Array.Find(rows, r => r.transform.Find("Label").GetComponent<UILabel>().text == "Gift");
                Assert.True(gift.transform.Find("unread").gameObject.activeSelf);

                Assert.True(UICamera.Click(gift.gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.EmailMessage) == 2);
                EmailProtos.EmailRequest read = s.Request<EmailProtos.EmailRequest>(MsgDef.Command.EmailMessage);
                Assert.Equal(EmailProtos.EmailRequestType.Email_Check, read.requestType);
                Assert.Equal("m2", read.emailId);
                Assert.True(UIManager.Instance.IsOnShowing(ViewID.EmailContent));
                Assert.True(EmailDataMgr.instance.emailList.TrueForAll(m => m.isChecked));
            }
        }

        // Mail: a letter with an attachment (250 gold, 1200 coins, two soul stones 704001) opens with its title, the attachment
        // (the item's slot with its count) and the take button; the take button asks the
        // server for that letter's attachment. The server syncs the mail list with the letter taken (the mail push), then answers: the
        // reward shows and the letter is kept as taken.
        [Fact]
        public void MailWithAnAttachmentShowsItAndTheTakeButtonAsksForIt()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                EmailProtos.EmailResponse list = new EmailProtos.EmailResponse();
                list.resultType = EmailProtos.EmailResultType.SUCCESS;
                EmailProtos.EmailInfo gift = Mail("m3", "Gift", false, 1700000000000L);
                gift.emailAttachment = "2~250,1~1200,704001~2";
                list.emailList.Add(gift);
                s.Reply(MsgDef.Command.EmailMessage, list);

                ClickMainView("BtnEmail");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Email));
                UIEmailItem row = UIManager.Instance.GetView(ViewID.Email).GetComponentInChildren<UIEmailItem>();
                Assert.True(UICamera.Click(row.gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.EmailContent));
                Transform letter = UIManager.Instance.GetView(ViewID.EmailContent).transform;
                Assert.True(letter.Find("offset/Scroll View/Table/attachment").gameObject.activeSelf);
                Assert.Equal("Take", letter.Find("offset/ReceiveButton/Label").GetComponent<UILabel>().text);
                Assert.Equal("Gift", letter.Find("offset/Scroll View/Table/titleLabel").GetComponent<UILabel>().text);
                Assert.Equal("X250", letter.Find("offset/Scroll View/Table/attachment/accessorys/accessory").GetChild(0).Find("icon/Label").GetComponent<UILabel>().text);
                Assert.Equal("2", letter.Find("offset/Scroll View/Table/attachment/items/itemGrid").GetChild(0).Find("Count").GetComponent<UILabel>().text);

                s.Socket.SetReply(MsgDef.Command.EmailMessage, req =>
                {
                    EmailProtos.EmailResponse synced = new EmailProtos.EmailResponse();
                    synced.resultType = EmailProtos.EmailResultType.SUCCESS;
                    synced.requestType = EmailProtos.EmailRequestType.Email_List;
                    EmailProtos.EmailInfo taken = Mail("m3", "Gift", true, 1700000000000L);
                    taken.emailAttachment = "2~250,1~1200,704001~2";
                    taken.isReceive = true;
                    synced.emailList.Add(taken);
                    s.Socket.Push(MsgDef.Command.EmailMessage, synced);
                    return new EmailProtos.EmailResponse { resultType = EmailProtos.EmailResultType.SUCCESS, requestType = EmailProtos.EmailRequestType.Email_GetAttachment };
                });
                Assert.True(UICamera.Click(letter.Find("offset/ReceiveButton").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.EmailMessage) == 3 && UIManager.Instance.IsOnShowing(ViewID.UIRewardInfo));
                EmailProtos.EmailRequest take = s.Request<EmailProtos.EmailRequest>(MsgDef.Command.EmailMessage);
                Assert.Equal(EmailProtos.EmailRequestType.Email_GetAttachment, take.requestType);
                Assert.Equal("m3", take.emailId);
                Assert.True(Assert.Single(EmailDataMgr.instance.emailList).isReceive);
            }
        }

        // Guild: the main view's guild button, for a role with no guild, opens the creation screen, which asks for the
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
                s.StepUntil(() => UserGroupDataHolder.Instance.get() != null && !UserGroupDataHolder.Instance.hasGroup());
                groupproto.GroupPersonalCommonRspMsg recommended = new groupproto.GroupPersonalCommonRspMsg();
                recommended.isSuccess = true;
                recommended.groupRecommentRsp = new groupproto.GroupRecommentRspMsg();
                recommended.groupRecommentRsp.groupSimpleInfo.Add(Guild("g1", "Dragons", 3));
                recommended.groupRecommentRsp.groupSimpleInfo.Add(Guild("g2", "Wolves", 12));
                s.Reply(MsgDef.Command.GroupPersonalCmd, recommended);

                ClickMainView("BtnGroup");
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

        // Guild: a role with no guild opens the creation screen, types a name on the create tab and clicks create: the creation
        // request carries the name and the default icon; the server makes the guild (its data synced) and the guild's main screen
        // opens on its information: name, level, members against the level's limit, and the role's post, a leader's (manage, no leave).
        [Fact]
        public void GuildCreatedOnTheCreateTabOpensItsMainScreenAsItsLeader()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_PLAYER_SIMPLE_GROUP_INFO,
                    DataSyn.eSynOpType.SOT_UpdateSingle, "{\"groupId\":\"\"}"));
                s.StepUntil(() => UserGroupDataHolder.Instance.get() != null && !UserGroupDataHolder.Instance.hasGroup());
                groupproto.GroupPersonalCommonRspMsg info = new groupproto.GroupPersonalCommonRspMsg();
                info.isSuccess = true;
                info.groupRecommentRsp = new groupproto.GroupRecommentRspMsg();
                info.getGroupInfoRsp = new groupproto.GetGroupInfoRspMsg();
                info.getGroupInfoRsp.rankIndex = 7;
                s.Reply(MsgDef.Command.GroupPersonalCmd, info);
                string self = NSGameData.GameData.MainRole.UserId;
                // Creation costs 200 gold (the guild table's price); the role holds 500.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SOT_UpdateSingle,
                    "{\"id\":\"" + self + "\",\"gold\":500}"));
                s.StepUntil(() => NSGameData.GameData.MainRole.Gold == 500);
                s.Socket.SetReply(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_BASE_MGR, request =>
                {
                    // The server syncs the new guild before it answers.
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_PLAYER_SIMPLE_GROUP_INFO,
                        DataSyn.eSynOpType.SOT_UpdateSingle, "{\"groupId\":\"g9\",\"groupName\":\"Ravens\"}"));
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_BASE_INFO,
                        DataSyn.eSynOpType.SOT_UpdateSingle, "{\"id\":\"g9\",\"groupName\":\"Ravens\",\"groupLevel\":1,\"groupExp\":40,\"iconId\":\"1\"}"));
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_MEMBER_LIST,
                        DataSyn.eSynOpType.SOT_AddList, "{\"id\":\"m1\",\"userId\":\"" + self + "\",\"post\":1,\"name\":\"Hero1\",\"level\":20}"));
                    return new groupproto.GroupBaseMgrCommonRspMsg { isSuccess = true };
                });

                ClickMainView("BtnGroup");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GuildCreation));
                View creation = UIManager.Instance.GetView(ViewID.GuildCreation);
                s.Steps(2);
                Assert.True(UICamera.Click(creation.transform.Find("offset/AnNiu/chuanzjian").gameObject));
                s.StepUntil(() => creation.transform.Find("offset/BangPai_2").gameObject.activeInHierarchy);
                creation.transform.Find("offset/BangPai_2/Label1/input").GetComponent<UIInput>().Insert("Ravens");
                Assert.True(UICamera.Click(creation.transform.Find("offset/BangPai_2/Label3/ChuangJian").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GroupMainView));

                groupproto.GroupBaseMgrCommonReqMsg create = s.Request<groupproto.GroupBaseMgrCommonReqMsg>(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_BASE_MGR);
                Assert.Equal(groupproto.RequestType.CREATE_GROUP_TYPE, create.reqType);
                Assert.Equal("Ravens", create.createGroupReq.groupName);
                Assert.Equal("1", create.createGroupReq.icon);
                Transform left = UIManager.Instance.GetView(ViewID.GroupMainView).transform.Find("offset/LeftPanel");
                Assert.Equal("Ravens", left.Find("GroupHead/Name").GetComponent<UILabel>().text);
                Assert.Equal("1", left.Find("GroupDetails/Grade").GetComponent<UILabel>().text);
                Assert.Equal("40/100", left.Find("GroupDetails/ExpProgress/Num").GetComponent<UILabel>().text);
                Assert.Equal("1/20", left.Find("GroupDetails/Member").GetComponent<UILabel>().text);
                Assert.True(left.Find("BtnManage").gameObject.activeSelf);
                Assert.False(left.Find("BtnSignOut").gameObject.activeSelf);
            }
        }

        // Guild: a role with no guild finds a guild by its id on the search tab and applies from the result row; the server
        // takes the role in (its guild synced) and the guild's main screen opens in place of the creation screen, with the role's
        // post, a member's: the leave button, no manage button.
        [Fact]
        public void GuildFoundByItsIdIsJoinedAndOpensAsAMember()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_PLAYER_SIMPLE_GROUP_INFO,
                    DataSyn.eSynOpType.SOT_UpdateSingle, "{\"groupId\":\"\"}"));
                s.StepUntil(() => UserGroupDataHolder.Instance.get() != null && !UserGroupDataHolder.Instance.hasGroup());
                string self = NSGameData.GameData.MainRole.UserId;
                groupproto.GroupPersonalCommonRspMsg reply = new groupproto.GroupPersonalCommonRspMsg();
                reply.isSuccess = true;
                reply.groupRecommentRsp = new groupproto.GroupRecommentRspMsg();
                reply.findGroupRsp = new groupproto.FindGroupRspMsg();
                reply.findGroupRsp.groupSimpleInfo = Guild("g2", "Wolves", 1);
                reply.getGroupInfoRsp = new groupproto.GetGroupInfoRspMsg();
                System.Collections.Concurrent.ConcurrentQueue<groupproto.GroupPersonalCommonReqMsg> asked = new System.Collections.Concurrent.ConcurrentQueue<groupproto.GroupPersonalCommonReqMsg>();
                s.Socket.SetReply(MsgDef.Command.GroupPersonalCmd, request =>
                {
                    asked.Enqueue(Body<groupproto.GroupPersonalCommonReqMsg>(request));
                    if (Body<groupproto.GroupPersonalCommonReqMsg>(request).reqType == groupproto.RequestType.APPLY_JOIN_GROUP_TYPE)
                    {
                        // The guild takes the role in at once: the server syncs the guild before it answers.
                        s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_PLAYER_SIMPLE_GROUP_INFO,
                            DataSyn.eSynOpType.SOT_UpdateSingle, "{\"groupId\":\"g2\",\"groupName\":\"Wolves\"}"));
                        s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_BASE_INFO,
                            DataSyn.eSynOpType.SOT_UpdateSingle, "{\"id\":\"g2\",\"groupName\":\"Wolves\",\"groupLevel\":2}"));
                        s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_MEMBER_LIST, DataSyn.eSynOpType.SOT_AddList,
                            "{\"id\":\"m1\",\"userId\":\"leader\",\"post\":1,\"name\":\"Boss\"}",
                            "{\"id\":\"m2\",\"userId\":\"" + self + "\",\"post\":4,\"name\":\"Hero1\"}"));
                    }
                    return reply;
                });

                ClickMainView("BtnGroup");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GuildCreation));
                Transform creation = UIManager.Instance.GetView(ViewID.GuildCreation).transform;
                s.Steps(2);
                Assert.True(UICamera.Click(creation.Find("offset/AnNiu/chazhao").gameObject));
                s.StepUntil(() => creation.Find("offset/BangPai_3").gameObject.activeInHierarchy);
                creation.Find("offset/BangPai_3/GulidIdLabel").GetComponent<UIInput>().value = "g2";
                Assert.True(UICamera.Click(creation.Find("offset/BangPai_3/ChuangJian").gameObject));
                GroupJoinGuildItem found = null;
                s.StepUntil(() => (found = creation.Find("offset/BangPai_3").GetComponentInChildren<GroupJoinGuildItem>()) != null);
                Assert.Equal("Wolves", found.transform.Find("Label1").GetComponent<UILabel>().text);
                Assert.True(UICamera.Click(found.transform.Find("JiaRu").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GroupMainView) && !UIManager.Instance.IsOnShowing(ViewID.GuildCreation));

                groupproto.GroupPersonalCommonReqMsg find = System.Array.Find(asked.ToArray(), r => r.reqType == groupproto.RequestType.FIND_GROUP_TYPE);
                Assert.Equal("g2", find.findGroupReq.groupId);
                groupproto.GroupPersonalCommonReqMsg apply = System.Array.Find(asked.ToArray(), r => r.reqType == groupproto.RequestType.APPLY_JOIN_GROUP_TYPE);
                Assert.Equal("g2", apply.applyJoinGroupReq.groupId);
                Transform left = UIManager.Instance.GetView(ViewID.GroupMainView).transform.Find("offset/LeftPanel");
                Assert.Equal("Wolves", left.Find("GroupHead/Name").GetComponent<UILabel>().text);
                Assert.Equal("2/25", left.Find("GroupDetails/Member").GetComponent<UILabel>().text);
                Assert.Equal("Member", left.Find("GroupDetails/Position").GetComponent<UILabel>().text);
                Assert.True(left.Find("BtnSignOut").gameObject.activeSelf);
                Assert.False(left.Find("BtnManage").gameObject.activeSelf);
            }
        }

        // Guild: a member's donate button asks which donations are open and opens the donate screen on the answer; its gold
        // donation row sends the donation (the role holds the gold it costs), and the server's reply counts the donation made and
        // the role's new contribution on the screen.
        [Fact]
        public void GuildDonationOfGoldIsSentAndCounted()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                Transform main = OpenGuildAs(s, 4, request =>
                {
                    groupproto.GroupPersonalCommonRspMsg reply = new groupproto.GroupPersonalCommonRspMsg { isSuccess = true, getGroupInfoRsp = new groupproto.GetGroupInfoRspMsg() };
                    groupproto.GroupPersonalCommonReqMsg asked = Body<groupproto.GroupPersonalCommonReqMsg>(request);
                    if (asked.reqType == groupproto.RequestType.GROUP_OPEN_DONATE_VIEW_REQ)
                    {
                        reply.openDonateViewRsp = new groupproto.OpenDonateViewRspMsg { leftDonateTimes = 1, totalDonateTimes = 1, privateContribution = 5 };
                        reply.openDonateViewRsp.openDonateId.Add(1);
                    }
                    if (asked.reqType == groupproto.RequestType.GROUP_DONATE_REQ)
                        reply.groupDonateRsp = new groupproto.GroupDonateRspMsg { leftDonateTimes = 0, totalDonateTimes = 1, privateContribution = 15 };
                    return reply;
                });

                Assert.True(UICamera.Click(main.Find("offset/RightPanel/BtnList/BtnDonate").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GuildDonateView));
                Transform donate = UIManager.Instance.GetView(ViewID.GuildDonateView).transform;
                Assert.Equal("Donations 0/1", donate.Find("offset/DonateTimes").GetComponent<UILabel>().text);
                GroupDonateItemScript row = donate.GetComponentInChildren<GroupDonateItemScript>();
                Assert.True(UICamera.Click(row.transform.Find("JiaRu").gameObject));
                s.StepUntil(() => donate.Find("offset/MyContribution").GetComponent<UILabel>().text == "My contribution 15");

                groupproto.GroupPersonalCommonReqMsg sent = s.Request<groupproto.GroupPersonalCommonReqMsg>(MsgDef.Command.GroupPersonalCmd);
                Assert.Equal(groupproto.RequestType.GROUP_DONATE_REQ, sent.reqType);
                Assert.Equal(1, sent.groupDonateReq.donateId);
                Assert.Equal("Donations 1/1", donate.Find("offset/DonateTimes").GetComponent<UILabel>().text);
            }
        }

        // Guild: with the day's donations made, a gold donation is refused by the guild privilege the server pushed (one a
        // day, VIP 3 gives more): the guild privilege table's tip shows in a box whose right button, labelled from the privilege
        // tips table, opens the VIP view; nothing is donated.
        [Fact]
        public void GuildDonationPastThePrivilegesCountOffersTheVipViewFromTheTablesBox()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                Privilege.AllPrivilege privileges = new Privilege.AllPrivilege { group = new Privilege.PrivilegeProperty() };
                privileges.group.kv.Add(new Privilege.PrivilegeValue { name = "DonateTimes", value = "1", chargeType = "vip3" });
                s.Socket.Push(MsgDef.Command.SYS_PRIVILEGE, privileges);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.eSyT_ChargeInfo, DataSyn.eSynOpType.SOT_UpdateSingle,
                    "{\"totalChargeGold\":0,\"isChargeOn\":true}"));
                bool enabled;
                s.StepUntil(() => Privilege.PrivilegeDataMgr.GetIntVal(Privilege.GroupPrivilegeNames.DonateTimes, out enabled) == 1
                    && ChargeInfoHolder.Instance.get() != null);
                Transform main = OpenGuildAs(s, 4, request =>
                {
                    groupproto.GroupPersonalCommonRspMsg reply = new groupproto.GroupPersonalCommonRspMsg { isSuccess = true, getGroupInfoRsp = new groupproto.GetGroupInfoRspMsg() };
                    if (Body<groupproto.GroupPersonalCommonReqMsg>(request).reqType == groupproto.RequestType.GROUP_OPEN_DONATE_VIEW_REQ)
                    {
                        reply.openDonateViewRsp = new groupproto.OpenDonateViewRspMsg { leftDonateTimes = 0, totalDonateTimes = 1, privateContribution = 15 };
                        reply.openDonateViewRsp.openDonateId.Add(1);
                    }
                    return reply;
                });

                Assert.True(UICamera.Click(main.Find("offset/RightPanel/BtnList/BtnDonate").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GuildDonateView));
                Transform donate = UIManager.Instance.GetView(ViewID.GuildDonateView).transform;
                Assert.Equal("Donations 1/1", donate.Find("offset/DonateTimes").GetComponent<UILabel>().text);
                Assert.True(UICamera.Click(donate.GetComponentInChildren<GroupDonateItemScript>().transform.Find("JiaRu").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Transform box = UIManager.Instance.GetView(ViewID.UIMsgBox).transform;
                Assert.Equal("Raise your VIP level to donate more times", box.Find("offset/content").GetComponent<UILabel>().text);
                Assert.Equal("View VIP", box.Find("offset/RightButton/Label").GetComponent<UILabel>().text);

                s.Reply(MsgDef.Command.CHARGE_SERVICE_COMMON, new chargeProto.ChargeServiceCommonRspMsg { reqType = chargeProto.RequestType.GetChargeCfg, isSuccess = true });
                Assert.True(UICamera.Click(box.Find("offset/RightButton").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Vip));
                Assert.DoesNotContain(s.Requests<groupproto.GroupPersonalCommonReqMsg>(MsgDef.Command.GroupPersonalCmd),
                    r => r.reqType == groupproto.RequestType.GROUP_DONATE_REQ);
            }
        }

        // Guild: the guild main screen's log button asks for the guild's log and opens the log screen, one line a synced log
        // entry, written from the log table's text for its type (when, who, which post; the guild's level).
        [Fact]
        public void GuildLogWritesEachEntryFromItsTypesText()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                Transform main = OpenGuildAs(s, 4, request => new groupproto.GroupPersonalCommonRspMsg { isSuccess = true, getGroupInfoRsp = new groupproto.GetGroupInfoRspMsg() });
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_LOGS, DataSyn.eSynOpType.SOT_AddList,
                    "{\"id\":\"l1\",\"time\":1700000000000,\"name\":\"Ann\",\"post\":4,\"logType\":1}",
                    "{\"id\":\"l2\",\"time\":1700000000000,\"groupLevel\":3,\"logType\":2}"));
                s.StepUntil(() => GroupLogDataHolder.Instance.getList().Count == 2);
                s.Reply(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_BASE_MGR, new groupproto.GroupBaseMgrCommonRspMsg { isSuccess = true });

                Assert.True(UICamera.Click(main.Find("offset/LeftPanel/BtnLog").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GuildLog));

                Assert.Equal(groupproto.RequestType.REQ_GET_GROUP_LOG,
                    s.Request<groupproto.GroupBaseMgrCommonReqMsg>(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_BASE_MGR).reqType);
                string[] lines = System.Array.ConvertAll(UIManager.Instance.GetView(ViewID.GuildLog).transform.Find("offset/Scroll View/Table")
                    .GetComponentsInChildren<UILabel>(), l => l.text);
                Assert.Equal(2, lines.Length);
                Assert.EndsWith(": Ann joined the guild as Member", lines[0]);
                Assert.EndsWith(": the guild reached level 3", lines[1]);
            }
        }

        // Guild settings: the leader's manage button opens the settings screen on the guild's name; its rename button opens the
        // rename screen priced from the guild table (100), and the typed name goes to the server; on success the screen closes and
        // the settings show the new name.
        [Fact]
        public void GuildRenamedFromItsSettingsIsSentAndShown()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                Transform main = OpenGuildAs(s, 1, request => new groupproto.GroupPersonalCommonRspMsg { isSuccess = true, getGroupInfoRsp = new groupproto.GetGroupInfoRspMsg() });
                s.Socket.SetReply(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_BASE_MGR, request =>
                {
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_BASE_INFO,
                        DataSyn.eSynOpType.SOT_UpdateSingle, "{\"id\":\"g2\",\"groupName\":\"Hawks\"}"));
                    return new groupproto.GroupBaseMgrCommonRspMsg { isSuccess = true };
                });

                Assert.True(UICamera.Click(main.Find("offset/LeftPanel/BtnManage").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GuildSettingView));
                Transform setting = UIManager.Instance.GetView(ViewID.GuildSettingView).transform;
                s.Steps(2);
                Assert.Equal("Wolves", setting.Find("offset/settingGO/NameLabel/GulidLabel").GetComponent<UILabel>().text);
                Assert.True(UICamera.Click(setting.Find("offset/settingGO/Icon/nameModifyBtn").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GuildModifyName));
                Transform rename = UIManager.Instance.GetView(ViewID.GuildModifyName).transform;
                s.Steps(2);
                Assert.Contains("100", rename.Find("offset/Label1").GetComponent<UILabel>().text);
                rename.Find("offset/NeiRong").GetComponent<UIInput>().value = "Hawks";
                Assert.True(UICamera.Click(rename.Find("offset/QueDing").gameObject));
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.GuildModifyName));

                groupproto.GroupBaseMgrCommonReqMsg sent = s.Request<groupproto.GroupBaseMgrCommonReqMsg>(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_BASE_MGR);
                Assert.Equal(groupproto.RequestType.Modify_Group_Name, sent.reqType);
                Assert.Equal("Hawks", sent.modifyGroupNameReq.groupName);
                s.StepUntil(() => setting.Find("offset/settingGO/NameLabel/GulidLabel").GetComponent<UILabel>().text == "Hawks");
            }
        }

        // Guild settings: the settings' icon button opens the icon picker, one cell an icon of the icon table; the picked icon
        // closes the picker, and saving the settings sends only what changed: the new icon.
        [Fact]
        public void GuildIconPickedInItsSettingsIsSavedAlone()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                Transform main = OpenGuildAs(s, 1, request => new groupproto.GroupPersonalCommonRspMsg { isSuccess = true, getGroupInfoRsp = new groupproto.GetGroupInfoRspMsg() });
                s.Reply(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_BASE_MGR, new groupproto.GroupBaseMgrCommonRspMsg { isSuccess = true });
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_BASE_INFO,
                    DataSyn.eSynOpType.SOT_UpdateSingle, "{\"id\":\"g2\",\"declaration\":\"We hunt\",\"iconId\":\"1\"}"));
                s.StepUntil(() => GroupBaseDataHolder.Instance.get().Declaration == "We hunt");
                Assert.True(UICamera.Click(main.Find("offset/LeftPanel/BtnManage").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GuildSettingView));
                Transform setting = UIManager.Instance.GetView(ViewID.GuildSettingView).transform;
                s.Steps(2);

                Assert.True(UICamera.Click(setting.Find("offset/settingGO/Icon/iconModifyBtn").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GuildModifyIcon));
                s.Steps(2);
                Transform grid = UIManager.Instance.GetView(ViewID.GuildModifyIcon).GetComponentInChildren<UIGrid>().transform;
                Assert.Equal(2, grid.childCount);
                Assert.True(UICamera.Click(grid.GetChild(1).gameObject));
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.GuildModifyIcon));
                Assert.Equal("We hunt", setting.Find("offset/settingGO/Label1/NeiRong").GetComponent<UIInput>().value);
                Assert.True(UICamera.Click(setting.Find("offset/settingGO/QueDing").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_BASE_MGR) == 1);

                groupproto.GroupBaseMgrCommonReqMsg sent = s.Request<groupproto.GroupBaseMgrCommonReqMsg>(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_BASE_MGR);
                Assert.Equal(groupproto.RequestType.REQ_GROUP_SET, sent.reqType);
                Assert.Equal("2", sent.groupSettingReq.groupIcon);
                Assert.False(sent.groupSettingReq.declarationSpecified);
            }
        }

        // Guild settings: in the manage tab an assistant leader's click on a plain member's row shows only what the function
        // table lets that post do to a member (nominate an officer, kick off); transferring the lead and nominating an assistant are
        // the leader's.
        [Fact]
        public void AnAssistantLeadersClickOnAMemberShowsOnlyTheFunctionsOfThePost()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                Transform main = OpenGuildAs(s, 2, request => new groupproto.GroupPersonalCommonRspMsg { isSuccess = true, getGroupInfoRsp = new groupproto.GetGroupInfoRspMsg() });
                // The guild's list again with a plain member after the leader and the role (a sync's objects are kept by their order).
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_MEMBER_LIST, DataSyn.eSynOpType.SOT_AddList,
                    "{\"id\":\"m1\",\"userId\":\"leader\",\"post\":1,\"name\":\"Boss\"}",
                    "{\"id\":\"m2\",\"userId\":\"" + NSGameData.GameData.MainRole.UserId + "\",\"post\":2,\"name\":\"Hero1\"}",
                    "{\"id\":\"m3\",\"userId\":\"u-mei\",\"post\":4,\"name\":\"Mei\"}"));
                s.StepUntil(() => GroupMemberDataHolder.Instance.getList().Count == 3);
                Assert.True(UICamera.Click(main.Find("offset/LeftPanel/BtnManage").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GuildSettingView));
                Transform setting = UIManager.Instance.GetView(ViewID.GuildSettingView).transform;
                s.Steps(2);
                Assert.True(UICamera.Click(setting.Find("offset/AnNiu/guanli").gameObject));
                s.Steps(2);
                PartMemberMsg mei = null;
                foreach (PartMemberMsg row in setting.Find("offset/manageGO/Scroll View/memberTable").GetComponentsInChildren<PartMemberMsg>())
                    if (row.transform.Find("NameLb").GetComponent<UILabel>().text == "Mei") mei = row;
                Assert.True(UICamera.Click(mei.gameObject));

                Transform funcs = setting.Find("offset/manageGO/funcTable");
                Assert.False(funcs.Find("ZhuangRang").gameObject.activeSelf);
                Assert.False(funcs.Find("Renming").gameObject.activeSelf);
                Assert.True(funcs.Find("Guanyuan").gameObject.activeSelf);
                Assert.True(funcs.Find("kickoffBtn").gameObject.activeSelf);
                Assert.False(funcs.Find("Quxiao").gameObject.activeSelf);
            }
        }

        // Guild skills: the leader's research button opens the skills screen on the first attack skill, its next level's
        // condition and supplies cost (skill level table) against the guild's supplies; the research button asks for that level, and
        // the server's sync of the skill's new level moves the screen on to the level after.
        [Fact]
        public void GuildSkillResearchAsksForTheNextLevelAndShowsItsCost()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                Transform main = OpenGuildAs(s, 1, request => new groupproto.GroupPersonalCommonRspMsg { isSuccess = true, getGroupInfoRsp = new groupproto.GetGroupInfoRspMsg() });
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_BASE_INFO,
                    DataSyn.eSynOpType.SOT_UpdateSingle, "{\"id\":\"g2\",\"supplies\":150}"));
                s.StepUntil(() => GroupBaseDataHolder.Instance.get().Supplies == 150);
                s.Socket.SetReply(MsgDef.Command.GROUP_SKILL_COMMON, request =>
                {
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SkillTreeData, DataSyn.eSynOpType.SOT_AddList, "{\"id\":\"1\",\"level\":1}"));
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_BASE_INFO,
                        DataSyn.eSynOpType.SOT_UpdateSingle, "{\"id\":\"g2\",\"supplies\":50}"));
                    return new groupproto.GroupSkillCommonRspMsg { isSuccess = true };
                });

                Assert.True(UICamera.Click(main.Find("offset/RightPanel/BtnList/BtnDelevelop").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GroupSkillView));
                Transform right = UIManager.Instance.GetView(ViewID.GroupSkillView).transform.Find("offset/rightPanel");
                s.Steps(2);
                Assert.Equal("Guild level 1", right.Find("condition/conditionDesc").GetComponent<UILabel>().text);
                Assert.Equal("150/100", right.Find("consumeNumLabel").GetComponent<UILabel>().text);
                Assert.True(UICamera.Click(right.Find("Button").gameObject));
                s.StepUntil(() => right.Find("consumeNumLabel").GetComponent<UILabel>().text == "50/200");

                groupproto.GroupSkillCommonReqMsg sent = s.Request<groupproto.GroupSkillCommonReqMsg>(MsgDef.Command.GROUP_SKILL_COMMON);
                Assert.Equal(groupproto.RequestType.reqResearchSkill, sent.reqType);
                Assert.Equal(1, sent.skillId);
                Assert.Equal(1, sent.skillLevel);
                Assert.Equal("Guild level 2", right.Find("condition/conditionDesc").GetComponent<UILabel>().text);
            }
        }

        // Guild rank: the rank screen asks for the guild list and lists each ranked guild from the answer, with the guild's own
        // place, level and members; its close button closes it.
        [Fact]
        public void GuildRankListsTheRankedGuildsAndTheGuildsPlace()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                OpenGuildAs(s, 4, request =>
                {
                    groupproto.GroupPersonalCommonRspMsg reply = new groupproto.GroupPersonalCommonRspMsg { isSuccess = true, getGroupInfoRsp = new groupproto.GetGroupInfoRspMsg() };
                    reply.getGroupRankRsp = new groupproto.GetGroupRankRspMsg { rankIndex = 2 };
                    reply.getGroupRankRsp.groupRankEntryInfo.Add(new groupproto.GroupRankEntryInfo { rankIndex = 1, groupName = "Bears" });
                    reply.getGroupRankRsp.groupRankEntryInfo.Add(new groupproto.GroupRankEntryInfo { rankIndex = 2, groupName = "Wolves" });
                    return reply;
                });

                GroupRankLogic.ShowGroupRank();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GroupRankView));
                Transform rank = UIManager.Instance.GetView(ViewID.GroupRankView).transform;
                s.Steps(2);

                Assert.Equal(groupproto.RequestType.Get_GroupList, s.Request<groupproto.GroupPersonalCommonReqMsg>(MsgDef.Command.GroupPersonalCmd).reqType);
                Assert.Equal("2", rank.Find("offset/Label3/Label").GetComponent<UILabel>().text);
                Assert.Equal("2/25", rank.Find("offset/Label2/Label").GetComponent<UILabel>().text);
                GroupRankItem[] rows = rank.GetComponentsInChildren<GroupRankItem>();
                Assert.Equal(new[] { "Bears", "Wolves" }, System.Array.ConvertAll(rows, r => r.transform.Find("Label").GetComponent<UILabel>().text));
                Assert.True(UICamera.Click(rank.Find("offset/BtnClose").gameObject));
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.GroupRankView));
            }
        }

        // Rules, guild creation: nothing is asked of the server for a guild without a name, nor for one the role cannot pay for (the
        // guild table's 200 gold against 150 held): the price asks the role to recharge instead.
        [Fact]
        public void GuildCreationIsRefusedWithoutANameOrWithoutTheGoldItCosts()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_PLAYER_SIMPLE_GROUP_INFO,
                    DataSyn.eSynOpType.SOT_UpdateSingle, "{\"groupId\":\"\"}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SOT_UpdateSingle,
                    "{\"id\":\"" + NSGameData.GameData.MainRole.UserId + "\",\"gold\":150}"));
                s.StepUntil(() => UserGroupDataHolder.Instance.get() != null && !UserGroupDataHolder.Instance.hasGroup() && NSGameData.GameData.MainRole.Gold == 150);
                groupproto.GroupPersonalCommonRspMsg recommended = new groupproto.GroupPersonalCommonRspMsg { isSuccess = true };
                recommended.groupRecommentRsp = new groupproto.GroupRecommentRspMsg();
                s.Reply(MsgDef.Command.GroupPersonalCmd, recommended);

                ClickMainView("BtnGroup");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GuildCreation));
                Transform creation = UIManager.Instance.GetView(ViewID.GuildCreation).transform;
                s.Steps(2);
                Assert.True(UICamera.Click(creation.Find("offset/AnNiu/chuanzjian").gameObject));
                s.StepUntil(() => creation.Find("offset/BangPai_2").gameObject.activeInHierarchy);
                GameObject create = creation.Find("offset/BangPai_2/Label3/ChuangJian").gameObject;
                creation.Find("offset/BangPai_2/Label1/input").GetComponent<UIInput>().value = string.Empty;
                Assert.True(UICamera.Click(create));
                s.Steps(5);
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));

                creation.Find("offset/BangPai_2/Label1/input").GetComponent<UIInput>().Insert("Ravens");
                Assert.True(UICamera.Click(create));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                s.Steps(5);

                Assert.Equal(0, s.Count(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_BASE_MGR));
                // The price is drawn red: the role cannot pay it.
                Assert.Equal("[e80100]200[-]", creation.Find("offset/BangPai_2/Label3/Label").GetComponent<UILabel>().text);
            }
        }

        // Guild copy: the guild's copy button asks the copy service for its information and opens the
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

        // Guild copy: a map's damage ranking asks the copy service for the map's hurt rank and lists it, most damage first
        // and the earlier kill first on equal damage: the top three with their rank sprites, the fourth with its number, each bar
        // the share of the top damage.
        [Fact]
        public void GuildCopyHurtListRanksByDamageThenByTheEarlierKill()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                GroupCopyCmd.GroupCopyCmdRspMsg rank = new GroupCopyCmd.GroupCopyCmdRspMsg();
                rank.isSuccess = true;
                rank.hurtRank = new GroupCopyCmd.HurtRankRspMsg();
                rank.hurtRank.rankData.Add(Hurt("Ann", 500, 20));
                rank.hurtRank.rankData.Add(Hurt("Bob", 900, 30));
                rank.hurtRank.rankData.Add(Hurt("Cid", 500, 10));
                rank.hurtRank.rankData.Add(Hurt("Dan", 100, 5));
                s.Reply(MsgDef.Command.GroupCopyCmd, rank);

                GroupCopyHurtListViewLogic.Show("map3");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GroupCopyHarmRank));

                GroupCopyCmd.GroupCopyCmdReqMsg asked = s.Request<GroupCopyCmd.GroupCopyCmdReqMsg>(MsgDef.Command.GroupCopyCmd);
                Assert.Equal(GroupCopyCmd.GroupCopyReqType.GET_GROUP_HURT_RANK, asked.reqType);
                Assert.Equal("map3", asked.id);
                GroupCopyHurtRankItem[] rows = UIManager.Instance.GetView(ViewID.GroupCopyHarmRank).GetComponentsInChildren<GroupCopyHurtRankItem>();
                Assert.Equal(4, rows.Length);
                Func<string, GroupCopyHurtRankItem> row = name => System.Array.Find(rows, r => r.transform.Find("Name").GetComponent<UILabel>().text.Contains(name));
                Assert.Equal(UIRankingView.rankLevelName[0], row("Bob").transform.Find("Sprite").GetComponent<UISprite>().spriteName);
                Assert.Equal(UIRankingView.rankLevelName[1], row("Cid").transform.Find("Sprite").GetComponent<UISprite>().spriteName);
                Assert.Equal(UIRankingView.rankLevelName[2], row("Ann").transform.Find("Sprite").GetComponent<UISprite>().spriteName);
                Assert.Equal("4", row("Dan").transform.Find("RankLabel").GetComponent<UILabel>().text);
                Assert.Equal("900", row("Bob").transform.Find("Number").GetComponent<UILabel>().text);
                Assert.Equal(500f / 900f, Field<float>(row("Ann"), "targetValue"), 3);
            }
        }

        // Guild copy: the reward distribution asks the copy admin for the chapters' drops and lists them, each chapter by its
        // table name with its drops and how many members applied for each; a drop's distribute button asks for the chapter's
        // damage list for that drop, to choose the member from.
        [Fact]
        public void GuildCopyRewardDistributionListsTheDropsAndAsksForTheChaptersDamageToChooseFrom()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                GroupCopyAdmin.GroupCopyAdminComRspMsg drops = new GroupCopyAdmin.GroupCopyAdminComRspMsg();
                drops.isSuccess = true;
                drops.applyInfo = new GroupCopyAdmin.ApplyRewardInfo { nextTime = 5 };
                GroupCopyAdmin.ChaterItemData chapter = new GroupCopyAdmin.ChaterItemData { chaterID = "1" };
                chapter.itemData.Add(new GroupCopyAdmin.ApplyItemData { itemID = 801001, applyCount = 3 });
                drops.applyInfo.chaterData.Add(chapter);
                s.Reply(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_COPY_ADMIN, drops);

                GroupCopyRewardDistViewLogic.Show();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GroupCopyRewardDistView));

                Assert.Equal(GroupCopyAdmin.RequestType.DistReward,
                    s.Request<GroupCopyAdmin.GroupCopyAdminComReqMsg>(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_COPY_ADMIN).reqType);
                Transform view = UIManager.Instance.GetView(ViewID.GroupCopyRewardDistView).transform;
                Assert.Equal("Wolf Den", FindLabel(view, "PART_DivideLine").text);
                ApplyPriceItem drop = view.GetComponentInChildren<ApplyPriceItem>();
                Assert.Equal("3", drop.transform.Find("item/Item/ApplyRoleText/RoleCount").GetComponent<UILabel>().text);
                Assert.Equal("5 hours left", drop.transform.Find("item/Item/TimeTips").GetComponent<UILabel>().text);

                Assert.True(UICamera.Click(drop.transform.Find("item/Btn_Detail").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_COPY_ADMIN) == 2);
                GroupCopyAdmin.GroupCopyAdminComReqMsg damage = s.Request<GroupCopyAdmin.GroupCopyAdminComReqMsg>(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_COPY_ADMIN);
                Assert.Equal(GroupCopyAdmin.RequestType.GET_CHATER_DAMAGE, damage.reqType);
                Assert.Equal("1", damage.damageReqMsg.mapId);
                Assert.Equal(801001, damage.damageReqMsg.itemID);
            }
        }

        // The first label under the object of the name.
        static UILabel FindLabel(Transform root, string name)
        {
            foreach (UILabel label in root.GetComponentsInChildren<UILabel>(true))
                if (label.name == name) return label;
            return null;
        }

        static GroupCopyCmd.ArmyHurtStruct Hurt(string name, long damage, long killTime)
        {
            return new GroupCopyCmd.ArmyHurtStruct { roleName = name, damage = damage, killTime = killTime, lv = 20 };
        }

        // Guild competition: the competition's main screen (the guild main view's fight button outside
        // the audition stage, the main city icon) asks for the main view data and opens on the server's success.
        [Fact]
        public void GuildCompetitionOpensTheMainScreenOnTheServersData()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                groupCompetition.CommonGetDataRspMsg main = new groupCompetition.CommonGetDataRspMsg();
                main.rstType = groupCompetition.GCResultType.SUCCESS;
                s.Reply(MsgDef.Command.GCOMPETITION_COMMON_GET_DATA_REQ, main);

                GCompMainLogic.Instance.ShowView();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GCompMain));

                Assert.Equal(groupCompetition.GCRequestType.GetMatchView,
                    s.Request<groupCompetition.CommonGetDataReqMsg>(MsgDef.Command.GCOMPETITION_COMMON_GET_DATA_REQ).reqType);
            }
        }

        // Guild competition: the guild ranks ask the competition service for the score ranking and list one row a rank up to
        // the ranking's count: the ranked guilds with their fighting and scores, the top three by sprite, and the ranks the server
        // sent no guild for as empty rows.
        [Fact]
        public void GuildCompetitionRanksListEveryRankUpToTheCountWithTheGuildsSent()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                groupCompetition.CommonGetDataRspMsg ranks = new groupCompetition.CommonGetDataRspMsg();
                ranks.rstType = groupCompetition.GCResultType.SUCCESS;
                ranks.groupScoreRankRspData = new groupCompetition.GCompGroupScoreRankRspData { totalScoreRankItemCount = 4 };
                ranks.groupScoreRankRspData.scoreRankItem.Add(new groupCompetition.GCompGroupScoreRankItem { ranking = 2, groupName = "Ravens", fighting = 8000, currentScore = 30, totalScore = 90 });
                ranks.groupScoreRankRspData.scoreRankItem.Add(new groupCompetition.GCompGroupScoreRankItem { ranking = 1, groupName = "Wolves", fighting = 9000, currentScore = 40, totalScore = 120 });
                s.Reply(MsgDef.Command.GROUP_COMPETITION, ranks);

                GCompGroupRankLogic.Instance.ShowView(GCompGroupRankType.RankBattle);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GCompGroupRank));

                Assert.Equal(groupCompetition.GCRequestType.GetGroupScoreRank,
                    s.Request<groupCompetition.CommonGetDataReqMsg>(MsgDef.Command.GROUP_COMPETITION).reqType);
                Transform[] rows = System.Array.ConvertAll(UIManager.Instance.GetView(ViewID.GCompGroupRank).GetComponentsInChildren<GCompGroupRankItem>(), r => r.transform);
                Assert.Equal(4, rows.Length);
                Assert.Equal("Wolves", rows[0].Find("HasGroupInfo/Group/Name").GetComponent<UILabel>().text);
                Assert.Equal("font_1st", rows[0].Find("RankSign").GetComponent<UISprite>().spriteName);
                Assert.Equal("120", rows[0].Find("HasGroupInfo/Total").GetComponent<UILabel>().text);
                Assert.Equal("Ravens", rows[1].Find("HasGroupInfo/Group/Name").GetComponent<UILabel>().text);
                Assert.Equal("8000", rows[1].Find("HasGroupInfo/Fighting").GetComponent<UILabel>().text);
                Assert.False(rows[3].Find("HasGroupInfo").gameObject.activeSelf);
                Assert.True(rows[3].Find("RankLabel").gameObject.activeSelf);
                Assert.Equal("4", rows[3].Find("RankLabel").GetComponent<UILabel>().text);
            }
        }

        // Guild secret: a guild member's secret area entry asks the secret service to load and opens the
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
                s.Reply(MsgDef.Command.GROUP_SECRET_COMMON, load);

                GroupSecretEntryLogic.Show();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_GroupSecretEntry));

                Assert.Equal(groupSecret.RequestType.OPEN_MAIN_VIEW, s.Request<groupSecret.GroupSecretCommonReqMsg>(MsgDef.Command.GROUP_SECRET_COMMON).reqType);
            }
        }

        // Guild secret: the synced defence records list on the record screen, each with its attacker, guild and what was
        // robbed; a record still holding a key has its reward button, which claims that record's reward, and the server's answer
        // opens the defence reward popup with the defences made and the keys won.
        [Fact]
        public void GuildSecretDefenceRecordClaimsItsRewardAndShowsTheKeysWon()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.GroupSecretDefendRecord, DataSyn.eSynOpType.SynOpTypeUpdate,
                    "{\"id\":7,\"name\":\"Raider\",\"zoneId\":3,\"zoneName\":\"East\",\"groupName\":\"Ravens\",\"defenceTimes\":3,\"secretId\":1,"
                    + "\"robTime\":1700000000000,\"robRes\":120,\"dropDiamond\":4,\"robGS\":6,\"robGE\":9,\"hasKey\":true}"));
                // The record holder is internal to the game.
                object records = Field<object>(Game("GroupSecretDefendRecordDataHolder"), "Instance");
                s.StepUntil(() => ((System.Collections.ICollection)records.GetType().GetMethod("GetRecordList").Invoke(records, null)).Count == 1);
                groupSecret.GroupSecretCommonRspMsg claimed = new groupSecret.GroupSecretCommonRspMsg();
                claimed.isSuccess = true;
                claimed.getDefendRewardRspMsg = new groupSecret.GetDefendRecordRewardRspMsg { defendTimes = 3, getDefendRewardKeyNum = 2 };
                s.Reply(MsgDef.Command.GROUP_SECRET_COMMON, claimed);

                GroupSecretRecordLogic.Instance.ShowView();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_GroupSecretRecord));
                GroupSecretRecordItem record = UIManager.Instance.GetView(ViewID.UI_GroupSecretRecord).GetComponentInChildren<GroupSecretRecordItem>();
                Assert.Equal("Raider", record.transform.Find("PlayerName").GetComponent<UILabel>().text);
                Assert.Equal("Zone 3 East Ravens", record.transform.Find("TheServer").GetComponent<UILabel>().text);
                Assert.Equal("120", record.transform.Find("res/Sprite/Label").GetComponent<UILabel>().text);
                Assert.EndsWith("at Iron Mine", record.transform.Find("time").GetComponent<UILabel>().text);

                Assert.True(UICamera.Click(record.transform.Find("btn_jiangli").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Part_GroupSecretReward));
                groupSecret.GroupSecretCommonReqMsg claim = s.Request<groupSecret.GroupSecretCommonReqMsg>(MsgDef.Command.GROUP_SECRET_COMMON);
                Assert.Equal(groupSecret.RequestType.GET_DEFEDN_REWARD, claim.reqType);
                Assert.Equal(7, claim.getDefendRewardReqMsg.id);
                Transform popup = UIManager.Instance.GetView(ViewID.Part_GroupSecretReward).transform;
                Assert.Equal("Defended 3 times", popup.Find("offset/Label").GetComponent<UILabel>().text);
                Assert.Equal("X 2", popup.Find("offset/Bg/Sprite/Sprite/Sprite/Label").GetComponent<UILabel>().text);
            }
        }

        // Notices: the main view's notice button asks for the notices and opens the notice screen on the one that
        // sorts first, a text notice showing its title and content.
        [Fact]
        public void NoticesOpenOnTheNoticeThatSortsFirst()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                NoticeMsg.NoticeResponse notices = new NoticeMsg.NoticeResponse();
                notices.notice.Add(Notice(1, 2, "Event", "An event this week"));
                notices.notice.Add(Notice(2, 1, "Update", "The game was updated"));
                s.Reply(MsgDef.Command.fuggir, notices);

                ClickMainView("BtnNotice");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMainNotice));

                Assert.NotNull(s.Request<NoticeMsg.NoticeRequest>(MsgDef.Command.fuggir));
                object view = UIManager.Instance.GetView(ViewID.UIMainNotice);
                Assert.Equal("Update", Field<UILabel>(view, "m_TabTitle").text);
                Assert.Equal("The game was updated", Field<UILabel>(view, "m_TabContent").text);
            }
        }

        // Marquee: a guild notice the server pushes (MainMsg, template 2 of the marquee table) plays in the main view's
        // marquee in its template's words, its chat row links to the guild, and a tap on the marquee opens the system chat.
        [Fact]
        public void APushedGuildNoticePlaysInTheMarqueeAndItsTapOpensTheSystemChat()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                // The login's chat of the world channel (none yet), as the server sends it before any notice.
                s.Socket.Push(MsgDef.Command.ChatMessage, new ChatService.MsgChatResponse
                    { chatType = ChatService.eChatType.World, chatResultType = ChatService.eChatResultType.SUCCESS, onLogin = true });
                s.Socket.Push(MsgDef.Command.MethodId_MainMsg, new MainMsg.MainMsgResponse
                    { id = 2, type = MainMsg.EMsgType.EMT_PLAYERMAIN_INFO, info1 = "Wei Lan", info2 = "g9", info3 = "Wolves" });
                GameObject bar = Field<GameObject>(Field<object>(UIManager.Instance.GetView(ViewID.UI_MainViewNew), "pmdComponent"), "ui");
                s.StepUntil(() => bar.activeSelf);
                Assert.Equal("Wei Lan is recruiting for the guild Wolves: come and join!", bar.transform.Find("Scroll View/Label").GetComponent<UILabel>().text);
                object chat = Field<object>(Game("ChatData"), "Instance");
                ChatService.ChatMessageData row = ((System.Collections.Generic.List<ChatService.ChatMessageData>)chat.GetType()
                    .GetMethod("GetChatList").Invoke(chat, new object[] { ChatService.eChatType.Public }))[0];
                Assert.Equal(ChatService.eClickEvent.UNION, row.clickEvent);
                Assert.Equal("g9", row.clickEventData[0]);

                Assert.True(UICamera.Click(bar.transform.Find("BoxCollider").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIChat));
                Assert.Equal(ChatService.eChatType.System, Field<ChatService.eChatType>(Field<object>(Game("MainChatLogic"), "logic"), "chatType"));
            }
        }

        // The role, 500 gold in hand, in the guild g2 (level 2) at the post, with the guild's main screen opened from the main
        // view's guild button; the guild's personal requests are answered by the function.
        internal static Transform OpenGuildAs(GameSession s, int post, Func<request.Request, ProtoBuf.IExtensible> personal)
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
            ClickMainView("BtnGroup");
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GroupMainView));
            s.Steps(2);
            return UIManager.Instance.GetView(ViewID.GroupMainView).transform;
        }

        // A request's message as the stand-in read it.
        static T Body<T>(request.Request request)
        {
            return ProtoBuf.Serializer.Deserialize<T>(new System.IO.MemoryStream(request.body.serialized_content ?? new byte[0]));
        }

        static NoticeMsg.tagNoticeInfo Notice(int id, int sort, string title, string content)
        {
            NoticeMsg.tagNoticeInfo notice = new NoticeMsg.tagNoticeInfo();
            notice.noticeId = id;
            notice.sort = sort;
            notice.annonceType = 0;
            notice.announceTitle = title;
            notice.announceContent = content;
            notice.tagTitle = title;
            return notice;
        }

        // Questions: a question shorter than 10 characters is refused before anything is sent; a longer
        // one goes to the server as a new feedback of its type, content and phone.
        [Fact]
        public void QuestionsShorterThanTenCharactersAreNotSent()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                NetMsg_QuestionList.SendQuestionSubmit(2, "too short", "555");
                s.Steps(10);
                Assert.Equal(0, s.Count(MsgDef.Command.MSG_SUBMIT_QUESTION_REQ));

                NetMsg_QuestionList.SendQuestionSubmit(2, "my purchase did not arrive", "555");
                s.StepUntil(() => s.Count(MsgDef.Command.MSG_SUBMIT_QUESTION_REQ) == 1);
                QuestionService.MsgSubmitQuestionRequest sent = s.Request<QuestionService.MsgSubmitQuestionRequest>(MsgDef.Command.MSG_SUBMIT_QUESTION_REQ);
                Assert.Equal(QuestionService.eFeedbackType.FEEDBACK_TYPE_CREATE, sent.requestType);
                Assert.Equal(2, sent.type);
                Assert.Equal("my purchase did not arrive", sent.feedbackContent);
                Assert.Equal("555", sent.phone);
            }
        }

        // Rules: the system channel takes no messages (its input and send button are hidden), and the secret
        // area is only for guild members (no load request without a guild).
        [Fact]
        public void TheSystemChannelSendsNothingAndTheSecretAreaAsksNothingWithoutAGuild()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                Game("MainChatLogic").GetMethod("ShowMainChatView").Invoke(null, new object[] { ChatService.eChatType.System });
                s.Steps(5);
                object view = UIManager.Instance.GetView(ViewID.UIChat);
                // No input and no send button there: a click on the button reaches nothing.
                Assert.False(Field<UIInput>(view, "input").gameObject.activeSelf);
                Assert.False(UICamera.Click(Field<UIButton>(view, "sendBtn").gameObject));

                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_PLAYER_SIMPLE_GROUP_INFO,
                    DataSyn.eSynOpType.SOT_UpdateSingle, "{\"groupId\":\"\"}"));
                s.StepUntil(() => UserGroupDataHolder.Instance.get() != null && !UserGroupDataHolder.Instance.hasGroup());
                GroupSecretEntryLogic.Show();
                s.Steps(20);

                Assert.Equal(0, s.Count(MsgDef.Command.ChatMessage));
                Assert.Equal(0, s.Count(MsgDef.Command.GROUP_SECRET_COMMON));
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UI_GroupSecretEntry));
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

        // The main city on a role of the level (synced with the role's base data), above the social functions'
        // open levels.
        internal static GameSession InMainCityAtLevel(int level)
        {
            GameSession s = GameSession.InMainCity(level: level);
            s.StepUntil(() => NSGameData.GameData.MainRole.Level == level);
            return s;
        }

        // A button of the main city's main view clicked, as a player clicks it.
        static void ClickMainView(string button)
        {
            View main = UIManager.Instance.GetView(ViewID.UI_MainViewNew);
            Assert.True(UICamera.Click(main.transform.Find(button).gameObject));
        }

        // The game's internal classes, and the fields its views keep, as the tests reach them.
        internal static System.Type Game(string name)
        {
            return typeof(VipMgr).Assembly.GetType(name, true);
        }

        internal static T Field<T>(object target, string name)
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
