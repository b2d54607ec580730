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
        // Guild copy: the guild's leader opens a chapter not yet started (the open call of the copy's chapter list, a Lua
        // screen): the confirmation names the cost against the guild's supplies, and its yes sends the admin's open request; on
        // the server's success the chapter's effect and the list's refresh run. A stage's details (the chapter map's stage click)
        // enter the embattle once the battle service lets the role in, and its battle button asks the battle service to open the
        // fight of that stage; on the reply the game asks the battle server for the stage's battle.
        [Fact]
        public void GuildCopyChapterIsOpenedThenAStageEmbattledAndItsBattleAsked()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                string self = NSGameData.GameData.MainRole.UserId;
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_PLAYER_SIMPLE_GROUP_INFO,
                    DataSyn.eSynOpType.SOT_UpdateSingle, "{\"groupId\":\"g2\",\"groupName\":\"Wolves\"}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_BASE_INFO,
                    DataSyn.eSynOpType.SOT_UpdateSingle, "{\"id\":\"g2\",\"groupName\":\"Wolves\",\"groupLevel\":2,\"supplies\":500}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_MEMBER_LIST, DataSyn.eSynOpType.SOT_AddList,
                    "{\"id\":\"m1\",\"userId\":\"" + self + "\",\"post\":1,\"name\":\"Hero1\"}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.GroupCommonCopyMap, DataSyn.eSynOpType.SOT_AddList,
                    "{\"id\":\"1\",\"chaterID\":\"1\",\"status\":1,\"curLevelID\":\"130001\"}"));
                // The role's own attributes, which its lineup shows beside the magic weapon of the login sync.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleAttrData, DataSyn.eSynOpType.UpdateSingle, "{\"heroId\":\"r-player1\",\"fighting\":1200}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.GroupCommonCopyLevel, DataSyn.eSynOpType.SOT_AddList,
                    "{\"id\":\"130001\",\"levelID\":\"130001\"}"));
                s.StepUntil(() => GroupMemberDataHolder.Instance.isLeader() && GroupBaseDataHolder.Instance.get().Supplies == 500
                    && GroupCopyMapRecordHolder.Instance.GetRecord("1") != null && GroupCopyLevelRecordHolder.Instance.getRecord("130001") != null
                    && NSGameData.GameData.GetAttrDatabyDataHolder("r-player1") != null && NSGameData.GameData.MainRole.GetMagic() != null);
                s.Reply(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_COPY_ADMIN, new GroupCopyAdmin.GroupCopyAdminComRspMsg { isSuccess = true });

                int effects = 0, refreshes = 0;
                GroupCopyMapOpenLogic.Show(() => effects++, GroupCopyMapRecordHolder.Instance.GetRecordWithCfg("1"), () => refreshes++);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Transform box = UIManager.Instance.GetView(ViewID.UIMsgBox).transform;
                Assert.Equal("Open the copy for 100 supplies? The guild holds 500.", box.Find("offset/content").GetComponent<UILabel>().text);
                Assert.True(UICamera.Click(box.Find("offset/RightButton").gameObject));
                s.StepUntil(() => effects == 1 && refreshes == 1);
                GroupCopyAdmin.GroupCopyAdminComReqMsg open = s.Request<GroupCopyAdmin.GroupCopyAdminComReqMsg>(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_COPY_ADMIN);
                Assert.Equal(GroupCopyAdmin.RequestType.OPEN_COPY, open.reqType);
                Assert.Equal("1", open.openReqMsg.mapId);

                s.Reply(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_COPY_BATTLE, new GroupCopyBattle.GroupCopyBattleComRspMsg { isSuccess = true,
                    mData = new GroupCopyBattle.GroupCopyMonsterData() });
                GroupCopyDetailsLogic.ShowView(CopyCfgHelper.Instance.GetCopyCfg(130001));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GroupCopyDetailsView));
                // The role has no fights of the chapter yet: the stage's chapter (its copy's map, 1) gives the fights left.
                Assert.Equal("3", UIManager.Instance.GetView(ViewID.GroupCopyDetailsView).transform.Find("SweepNumLabel/SweepNum").GetComponent<UILabel>().text);
                // The stage's drop (guild coins).
                Assert.Equal(1, UIManager.Instance.GetView(ViewID.GroupCopyDetailsView).transform.Find("CanAchiv/List").childCount);
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.GroupCopyDetailsView).transform.Find("EnterMercConfig").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.EmbattleView));
                GroupCopyBattle.GroupCopyBattleComReqMsg start = s.Request<GroupCopyBattle.GroupCopyBattleComReqMsg>(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_COPY_BATTLE);
                Assert.Equal(GroupCopyBattle.RequestType.FIGHT_BEGIN, start.reqType);
                Assert.Equal("130001", start.level);

                Assert.True(UICamera.Click(ModesTests.FindIn(UIManager.Instance.GetView(ViewID.EmbattleView).transform, "FuncKey").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.BATTLE_SVR_REQ) > 0);
                GroupCopyBattle.GroupCopyBattleComReqMsg fight = s.Request<GroupCopyBattle.GroupCopyBattleComReqMsg>(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_COPY_BATTLE);
                Assert.Equal(GroupCopyBattle.RequestType.eOpenUI, fight.reqType);
                Assert.Equal("130001", fight.level);
                Assert.Equal(130001, s.Request<BattleServer.BattleServerRequest>(MsgDef.Command.BATTLE_SVR_REQ).paraForCopy.copyId);
            }
        }

        // The guild copy's chapter map (its public call on chapter 1, started) opens on the chapter's stage: the chapter
        // table's first and last level (130001) give the map its arrows and the stage its icon, the boss's upper icon (the
        // copy's subtype 3), whose click opens the stage's details. The stage's fight (details, lineup, the battle service's
        // monster state: the Wolf King at 600 of 600) is a guild boss fight: the heroes kill the boss, the win sends the
        // boss's life (0) as the stage's result, and the result view shows the damage, the gold, the last hit's price, the
        // stage's guild experience and the reward the server gave with its count.
        [Fact]
        public void GuildCopyChapterMapsStageIsFoughtToAWinWhoseResultIsSentAndShown()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_BASE_INFO,
                    DataSyn.eSynOpType.SOT_UpdateSingle, "{\"id\":\"g2\",\"groupName\":\"Wolves\",\"groupLevel\":2}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.GroupCommonCopyMap, DataSyn.eSynOpType.SOT_AddList,
                    "{\"id\":\"1\",\"chaterID\":\"1\",\"status\":7,\"curLevelID\":\"130001\"}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.GroupCommonCopyLevel, DataSyn.eSynOpType.SOT_AddList,
                    "{\"id\":\"130001\",\"levelID\":\"130001\"}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleAttrData, DataSyn.eSynOpType.UpdateSingle, "{\"heroId\":\"r-player1\",\"fighting\":1200}"));
                s.StepUntil(() => GroupCopyMapRecordHolder.Instance.GetRecord("1") != null && GroupCopyLevelRecordHolder.Instance.getRecord("130001") != null
                    && NSGameData.GameData.GetAttrDatabyDataHolder("r-player1") != null && NSGameData.GameData.MainRole.GetMagic() != null);

                GroupCopyMapLogic.Show("1");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GroupCopyMapView));
                Transform map = UIManager.Instance.GetView(ViewID.GroupCopyMapView).transform;
                Assert.Equal("Wolf Den", map.Find("NameOfMapLabel").GetComponent<UILabel>().text);
                Transform stages = map.Find("LevelButtonPanel/ButtonList");
                Assert.Equal(1, stages.childCount);
                Assert.Equal("StagePart_130001", stages.GetChild(0).name);
                Assert.False(map.Find("Background/RightArrow").gameObject.activeSelf);

                // The battle service: the fight's begin, its opening with the boss's state, and the result's rewards (guild coins).
                s.Socket.SetReply(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_COPY_BATTLE, r =>
                {
                    GroupCopyBattle.RequestType type = Body<GroupCopyBattle.GroupCopyBattleComReqMsg>(r).reqType;
                    GroupCopyBattle.GroupCopyBattleComRspMsg rsp = new GroupCopyBattle.GroupCopyBattleComRspMsg { isSuccess = true, mData = new GroupCopyBattle.GroupCopyMonsterData() };
                    if (type == GroupCopyBattle.RequestType.eOpenUI)
                        rsp.mData.monsterData.Add("{\"id\":\"200102\",\"totalHP\":600,\"curHP\":600,\"totalMP\":1000,\"curMP\":0}");
                    if (type == GroupCopyBattle.RequestType.SetResult)
                    {
                        rsp.dropInfo = new GroupCopyBattle.CopyRewardInfo { gold = 120, finalHitPrice = 50 };
                        rsp.dropInfo.personalReward.Add(new GroupCopyBattle.CopyRewardStruct { itemID = 7, count = 30 });
                    }
                    return rsp;
                });
                BattleServer.BattleServerResponse army = new BattleServer.BattleServerResponse { resultType = BattleServer.EBattleServerResultType.Success };
                army.myArmyInfo.Add("{\"heroList\":[" + PveBattleGameTests.Hero("h1", 1101, 300, "100101_1", "100102_1") + "]}");
                s.Reply(MsgDef.Command.BATTLE_SVR_REQ, army);
                Assert.True(UICamera.Click(stages.GetChild(0).Find("Button/Up").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GroupCopyDetailsView));
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.GroupCopyDetailsView).transform.Find("EnterMercConfig").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.EmbattleView));
                Assert.True(UICamera.Click(ModesTests.FindIn(UIManager.Instance.GetView(ViewID.EmbattleView).transform, "FuncKey").gameObject));
                battle.Character wolfKing = null;
                s.StepUntil(() => (wolfKing = battle.PlayerMgr.Instance.GetBoss()) != null);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GroupCopyBattleExit), 120, true, false);

                Assert.True(wolfKing.IsDie());
                GroupCopyBattle.GroupCopyBattleComReqMsg result = s.Request<GroupCopyBattle.GroupCopyBattleComReqMsg>(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_COPY_BATTLE);
                Assert.Equal(GroupCopyBattle.RequestType.SetResult, result.reqType);
                Assert.Equal("130001", result.level);
                GroupCopyMonsterSynStruct boss = DataSynHelper.ToNoOptObj<GroupCopyMonsterSynStruct>(result.mData.monsterData[0]);
                Assert.Equal("200102:0:600", boss.Id + ":" + boss.CurHP + ":" + boss.TotalHP);
                Transform view = UIManager.Instance.GetView(ViewID.GroupCopyBattleExit).transform;
                Assert.Equal(new[] { "600", "120", "50", "10" }, Array.ConvertAll(new[] { "offset/Damage/Value", "offset/Damage/Price", "offset/Label/ExPrice",
                    "offset/GroupExp/value" }, p => view.Find(p).GetComponent<UILabel>().text));
                PartItemIcon reward = view.Find("ScrollView/Grid").GetComponentInChildren<PartItemIcon>();
                Assert.Equal("Guild coin", reward.transform.Find("Name").GetComponent<UILabel>().text);
                Assert.Equal("30", reward.transform.Find("Count").GetComponent<UILabel>().text);
                BattleRun.Leave(s);
            }
        }

        // Guild copy, donate: the stage details' donate button opens the donation on the donate table's one and ten
        // donations (cost in contribution and gold, attack bonus); one donation asks the copy service to donate once to the
        // stage (BUFF_DONATE), and the server's success raises the stage's bonus shown.
        [Fact]
        public void GuildCopyStageDonationIsSentAndRaisesTheBonus()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"" + NSGameData.GameData.MainRole.UserId + "\",\"gold\":500}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.GroupCommonCopyLevel, DataSyn.eSynOpType.SOT_AddList,
                    "{\"id\":\"130001\",\"levelID\":\"130001\"}"));
                s.StepUntil(() => NSGameData.GameData.MainRole.Gold == 500 && GroupCopyLevelRecordHolder.Instance.getRecord("130001") != null);
                s.Reply(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_COPY_BATTLE, new GroupCopyBattle.GroupCopyBattleComRspMsg { isSuccess = true,
                    mData = new GroupCopyBattle.GroupCopyMonsterData() });
                GroupCopyDetailsLogic.ShowView(CopyCfgHelper.Instance.GetCopyCfg(130001));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GroupCopyDetailsView));

                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.GroupCopyDetailsView).transform.Find("bangpaifuben/zhanzhu/zhanzhu").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GroupCopyDonateView));
                Transform donate = UIManager.Instance.GetView(ViewID.GroupCopyDonateView).transform.Find("offset");
                Assert.Equal(new[] { "10", "20", "Attack +2%", "100", "180", "Attack +20%", "Bonus 0%" }, Array.ConvertAll(new[] { "Page1/Shuxing", "Zuan1/Label",
                    "Page1/Gongji", "Page2/Shuxing", "Zuan2/Label", "Page2/Gongji", "Shuxing" }, p => donate.Find(p).GetComponent<UILabel>().text));
                s.Reply(MsgDef.Command.GroupCopyCmd, new GroupCopyCmd.GroupCopyCmdRspMsg { isSuccess = true, tipMsg = "Donated" });
                Assert.True(UICamera.Click(donate.Find("Button").gameObject));
                s.StepUntil(() => donate.Find("Shuxing").GetComponent<UILabel>().text == "Bonus 2%");

                GroupCopyCmd.GroupCopyCmdReqMsg sent = s.Request<GroupCopyCmd.GroupCopyCmdReqMsg>(MsgDef.Command.GroupCopyCmd);
                Assert.Equal(GroupCopyCmd.GroupCopyReqType.BUFF_DONATE, sent.reqType);
                Assert.Equal("130001", sent.donateData.level);
                Assert.Equal(1, sent.donateData.donateTime);
            }
        }

        // Rules, guild posts: a member may neither edit the guild's notice (the edit stays closed) nor research skills (their screen stays
        // closed, nothing asked); once the server makes the role assistant leader, the same edit button opens the notice's input and its
        // confirm sends the new notice.
        [Fact]
        public void OnlyThePostsWithTheManageFunctionEditTheNoticeAndResearch()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                string self = NSGameData.GameData.MainRole.UserId;
                Transform main = SocialTests.OpenGuildAs(s, 4, request => new groupproto.GroupPersonalCommonRspMsg { isSuccess = true, getGroupInfoRsp = new groupproto.GetGroupInfoRspMsg() });
                Transform notice = main.Find("offset/RightPanel/Notice");
                Assert.True(UICamera.Click(notice.Find("BtnRevise").gameObject));
                Assert.True(UICamera.Click(main.Find("offset/RightPanel/BtnList/BtnDelevelop").gameObject));
                s.Steps(5);
                Assert.False(notice.Find("Input").gameObject.activeSelf);
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.GroupSkillView));

                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_MEMBER_LIST, DataSyn.eSynOpType.SOT_UpdateSingle,
                    "{\"id\":\"m2\",\"userId\":\"" + self + "\",\"post\":2,\"name\":\"Hero1\"}"));
                s.StepUntil(() => GroupMemberDataHolder.Instance.isAssistantLeader());
                s.Reply(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_BASE_MGR, new groupproto.GroupBaseMgrCommonRspMsg { isSuccess = true });
                Assert.True(UICamera.Click(notice.Find("BtnRevise").gameObject));
                s.StepUntil(() => notice.Find("Input").gameObject.activeSelf);
                notice.Find("Input").GetComponent<UIInput>().value = "Meet at nine";
                Assert.True(UICamera.Click(notice.Find("confirmInput").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_BASE_MGR) == 1);

                groupproto.GroupBaseMgrCommonReqMsg sent = s.Request<groupproto.GroupBaseMgrCommonReqMsg>(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_BASE_MGR);
                Assert.Equal(groupproto.RequestType.modifyAnnouncement, sent.reqType);
                Assert.Equal("Meet at nine", sent.modifyAnnouncementReq.announcement);
                Assert.Equal(0, s.Count(MsgDef.Command.GROUP_SKILL_COMMON));
            }
        }

        // Rules, guild copy reward distribution: a drop's chooser lists the chapter's damage of those who applied for it and of the
        // others, each bar against its own list's top damage; a member who may not be given the drop (drawn red) refuses the click
        // and nothing is sent; a member who may is asked about, and the yes gives the drop to that member, after which the list is
        // asked again.
        [Fact]
        public void GuildCopyDropGoesOnlyToAMemberWhoMayBeGivenIt()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                GroupCopyAdmin.GroupCopyAdminComRspMsg damage = new GroupCopyAdmin.GroupCopyAdminComRspMsg { isSuccess = true, damageInfo = new GroupCopyAdmin.MemberDamageInfo() };
                damage.damageInfo.applyRoleList.Add(new GroupCopyAdmin.MemberInfo { useID = "u-ann", roleName = "Ann", damage = 900, canDist = true, lv = 20, headIcon = "h1" });
                damage.damageInfo.applyRoleList.Add(new GroupCopyAdmin.MemberInfo { useID = "u-bob", roleName = "Bob", damage = 300, canDist = false, lv = 20, headIcon = "h1" });
                damage.damageInfo.unApplyRoleList.Add(new GroupCopyAdmin.MemberInfo { useID = "u-cid", roleName = "Cid", damage = 0, canDist = true, lv = 18, headIcon = "h1" });
                s.Reply(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_COPY_ADMIN, damage);

                ChoseDistMemberLogic.Chose("1", 801001);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GroupCopyPriceApplyView));
                ChoseDistMemberItem[] rows = UIManager.Instance.GetView(ViewID.GroupCopyPriceApplyView).GetComponentsInChildren<ChoseDistMemberItem>();
                Func<string, Transform> row = name => Array.Find(rows, r => r.transform.Find("item/Item/Name").GetComponent<UILabel>().text.Contains(name)).transform;
                Assert.Equal(3, rows.Length);
                Assert.Equal("Ann", row("Ann").Find("item/Item/Name").GetComponent<UILabel>().text);
                Assert.Equal("[ff0000]Bob[-]", row("Bob").Find("item/Item/Name").GetComponent<UILabel>().text);
                Assert.Equal("900", row("Ann").Find("item/Item/Tips/Damage").GetComponent<UILabel>().text);
                Assert.Equal("0", row("Cid").Find("item/Item/Tips/Damage").GetComponent<UILabel>().text);

                Assert.True(UICamera.Click(row("Bob").gameObject));
                s.Steps(5);
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Assert.True(UICamera.Click(row("Ann").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UIMsgBox).transform.Find("offset/RightButton").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_COPY_ADMIN) == 3);

                System.Collections.Generic.List<GroupCopyAdmin.GroupCopyAdminComReqMsg> sent = s.Requests<GroupCopyAdmin.GroupCopyAdminComReqMsg>(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_COPY_ADMIN);
                Assert.Equal(GroupCopyAdmin.RequestType.CHOSE_DIST_ROLE, sent[1].reqType);
                Assert.Equal("u-ann", sent[1].choseDistReward.roleID);
                Assert.Equal(801001, sent[1].choseDistReward.itemData.itemID);
                Assert.Equal("1", sent[1].choseDistReward.itemData.mapId);
                Assert.Equal(GroupCopyAdmin.RequestType.GET_CHATER_DAMAGE, sent[2].reqType);
            }
        }

        // Guild rank: the guild main screen's rank button asks for the guild list and opens the rank screen on it.
        [Fact]
        public void GuildMainScreensRankButtonOpensTheRankScreen()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                Transform main = SocialTests.OpenGuildAs(s, 4, request =>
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

        // Guild dismissal: the leader's settings dismiss the guild after a box naming the guild table's cooldown (an hour); on the
        // server's success (the guild's dismiss time synced) the settings close and the countdown shows the hour left.
        [Fact]
        public void GuildDismissedByItsLeaderShowsTheCountdown()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                Transform main = SocialTests.OpenGuildAs(s, 1, request => new groupproto.GroupPersonalCommonRspMsg { isSuccess = true, getGroupInfoRsp = new groupproto.GetGroupInfoRspMsg() });
                s.Socket.SetReply(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_BASE_MGR, request =>
                {
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_BASE_INFO,
                        DataSyn.eSynOpType.SOT_UpdateSingle, "{\"id\":\"g2\",\"dismissTime\":" + TimeUtil.GetServerTime() + "}"));
                    return new groupproto.GroupBaseMgrCommonRspMsg { isSuccess = true };
                });
                Assert.True(UICamera.Click(main.Find("offset/LeftPanel/BtnManage").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GuildSettingView));
                s.Steps(2);

                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.GuildSettingView).transform.Find("offset/settingGO/Dissolution").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Transform box = UIManager.Instance.GetView(ViewID.UIMsgBox).transform;
                Assert.StartsWith("Dismiss the guild? Cooldown: 1", box.Find("offset/content").GetComponent<UILabel>().text);
                Assert.True(UICamera.Click(box.Find("offset/RightButton").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GroupCoutView));

                Assert.Equal(groupproto.RequestType.REQ_DISSOLVE_GROUP, s.Request<groupproto.GroupBaseMgrCommonReqMsg>(MsgDef.Command.BACK_TO_ROOT_COMMAND_GROUP_BASE_MGR).reqType);
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.GuildSettingView));
                Assert.Matches("^00:59:5[0-9]$", UIManager.Instance.GetView(ViewID.GroupCoutView).transform.Find("offset/Label").GetComponent<UILabel>().text);
            }
        }

        // Guild settings: the leader's switch to the manage tab selects the first member of the list by default (a plain
        // member, listed first by the server), so the kick-off button shows for that member and, pressed and confirmed,
        // asks the server to kick that member.
        [Fact]
        public void GuildManageTabSelectsTheFirstMemberForItsButtons()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                Transform main = SocialTests.OpenGuildAs(s, 1, request => new groupproto.GroupPersonalCommonRspMsg { isSuccess = true, getGroupInfoRsp = new groupproto.GetGroupInfoRspMsg() });
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_MEMBER_LIST, DataSyn.eSynOpType.SOT_AddList,
                    "{\"id\":\"m3\",\"userId\":\"u-mei\",\"post\":4,\"name\":\"Mei\"}",
                    "{\"id\":\"m2\",\"userId\":\"" + NSGameData.GameData.MainRole.UserId + "\",\"post\":1,\"name\":\"Hero1\"}"));
                s.StepUntil(() => GroupMemberDataHolder.Instance.getList().Count == 2 && GroupMemberDataHolder.Instance.getList()[0].UserId == "u-mei");
                s.Reply(MsgDef.Command.GroupMemberCmd, new groupproto.GroupMemberMgrCommonRspMsg { isSuccess = true });
                Assert.True(UICamera.Click(main.Find("offset/LeftPanel/BtnManage").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GuildSettingView));
                Transform setting = UIManager.Instance.GetView(ViewID.GuildSettingView).transform;
                s.Steps(2);
                Assert.True(UICamera.Click(setting.Find("offset/AnNiu/guanli").gameObject));
                s.Steps(2);

                Transform funcs = setting.Find("offset/manageGO/funcTable");
                Assert.True(funcs.Find("kickoffBtn").gameObject.activeSelf);
                Assert.False(funcs.Find("Quxiao").gameObject.activeSelf);
                Assert.True(UICamera.Click(funcs.Find("kickoffBtn").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UIMsgBox).transform.Find("offset/RightButton").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.GroupMemberCmd) == 1);
                groupproto.GroupMemberMgrCommonReqMsg kick = s.Request<groupproto.GroupMemberMgrCommonReqMsg>(MsgDef.Command.GroupMemberCmd);
                Assert.Equal(groupproto.RequestType.REQ_KICKMEMBER, kick.reqType);
                Assert.Equal("u-mei", kick.kickMemberReq.memberId);
            }
        }

        // Guild competition: the leader's team starts matching; the server's matched battle (the role's team of three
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
                    return new groupCompetition.CommonRsp { resultType = groupCompetition.GCResultType.SUCCESS };
                });
                s.Reply(MsgDef.Command.eComand_TeamChange, new groupCompetition.CommonRsp { resultType = groupCompetition.GCResultType.SUCCESS });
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

        // Guild secret, enemy and team: the secret entry's plunder button (the search paid in coin) asks the match service for
        // an enemy mine; the server syncs the mine found and its defending team and answers, and the enemy screen opens with the
        // one defender in the middle slot; the defender's click opens the defending team, its player, guild and fighting.
        [Fact]
        public void GuildSecretSearchFindsAnEnemyWhoseDefenderOpensItsTeam()
        {
            using (GameSession s = InGuild(20))
            {
                string self = NSGameData.GameData.MainRole.UserId;
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"" + self + "\",\"coin\":500,\"gold\":500}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.GroupSecretBase, DataSyn.eSynOpType.INIT,
                    "{\"userId\":\"" + self + "\",\"keyCount\":3,\"matchSecretId\":\"e1\"}"));
                s.StepUntil(() => NSGameData.GameData.MainRole.Coin == 500 && NSGameData.GameData.MainRole.Gold == 500);
                GuildCompetitionGameTests.SyncGroupPrivilege(s, 2);
                s.Reply(MsgDef.Command.GROUP_SECRET_COMMON, new groupSecret.GroupSecretCommonRspMsg { isSuccess = true });
                s.Socket.SetReply(MsgDef.Command.GROUP_SECRET_MATCH, request =>
                {
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.GroupSecretBaseInfo, DataSyn.eSynOpType.SynOpTypeUpdate,
                        "{\"id\":\"e1\",\"cfgId\":1,\"myIndex\":0,\"creatTime\":0}"));
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.GroupSecretTeamInfo, DataSyn.eSynOpType.UPDATE,
                        "{\"id\":\"e1\",\"map\":{\"1\":{\"index\":1,\"isBeat\":false,\"teamInfo\":{\"userId\":\"u9\",\"name\":\"Raider\",\"headImageId\":\"h1\",\"heroBaseInfo\":[{\"id\":\"r-Raider\",\"headImageId\":\"h1\",\"qualityId\":\"1_1\",\"starLevel\":1,\"level\":30,\"isMainRole\":true,\"pos\":1}],"
                        + "\"groupName\":\"Ravens\",\"level\":30,\"defendFighting\":5000}}}}"));
                    return new groupSecret.GroupSecretMatchCommonRspMsg { isSuccess = true, searchingRspMsg = new groupSecret.SearchingRspMsg() };
                });

                GroupSecretEntryLogic.Show();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_GroupSecretEntry));
                s.Steps(2);
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UI_GroupSecretEntry).transform.Find("offset/bottom/btn_plunder").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_GroupSecretEnermy));
                s.Steps(2);

                Assert.Equal(groupSecret.MatchRequestType.SEARCHING_ENEMY, s.Request<groupSecret.GroupSecretMatchCommonReqMsg>(MsgDef.Command.GROUP_SECRET_MATCH).reqType);
                Transform enemy = UIManager.Instance.GetView(ViewID.UI_GroupSecretEnermy).transform.Find("offset/TagViews/TagEnemy");
                Transform middle = enemy.Find("MidPoint").GetChild(0);
                Assert.True(middle.gameObject.activeSelf);
                Assert.False(enemy.Find("LeftPoint").GetChild(0).gameObject.activeSelf);
                Assert.True(UICamera.Click(middle.gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_GroupSecretTeam));
                Transform team = UIManager.Instance.GetView(ViewID.UI_GroupSecretTeam).transform.Find("offset");
                Assert.Equal("Raider", team.Find("top/HeadInfo/PlayerName").GetComponent<UILabel>().text);
                Assert.Contains("Ravens", team.Find("top/HeadInfo/GroupInfo").GetComponent<UILabel>().text);
                Assert.Contains("5000", team.Find("zhandouli").GetComponent<UILabel>().text);
                // The matched enemy's defender, not yet beaten, may be challenged.
                Assert.Equal("Enemy defender", team.Find("Title/Label").GetComponent<UILabel>().text);
                Assert.True(team.Find("top/BtnBattle").gameObject.activeSelf);
            }
        }

        // Guild secret, invite: the invitation to the role's mine (opened from the mine's empty defender slot) names the mine
        // and all the other members, chosen at its opening; its confirm button sends the typed message to each of them.
        [Fact]
        public void GuildSecretInviteAsksEveryOtherMemberToTheMine()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                string self = SyncGuildWithMembers(s);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.GroupSecretBaseInfo, DataSyn.eSynOpType.SynOpTypeUpdate,
                    "{\"id\":\"s1\",\"cfgId\":1,\"myIndex\":1}"));
                s.StepUntil(() => SecretBaseInfoSynDataHolder("s1") != null);
                s.Reply(MsgDef.Command.GROUP_SECRET_COMMON, new groupSecret.GroupSecretCommonRspMsg { isSuccess = true });

                GroupSecretInviteLogic.Instance.ShowView("s1");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_GroupSecretInvite));
                s.Steps(2);
                Transform invite = UIManager.Instance.GetView(ViewID.UI_GroupSecretInvite).transform.Find("offset");
                Assert.Equal("【Iron Mine】", invite.Find("SecretName").GetComponent<UILabel>().text);
                Assert.Equal("All guild members", invite.Find("InviteMembers").GetComponent<UILabel>().text);
                invite.Find("input/Label").GetComponent<UILabel>().text = "Help me hold it";
                Assert.True(UICamera.Click(invite.Find("btn_queding").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.GROUP_SECRET_COMMON) == 1 && !UIManager.Instance.IsOnShowing(ViewID.UI_GroupSecretInvite));

                groupSecret.GroupSecretCommonReqMsg sent = s.Request<groupSecret.GroupSecretCommonReqMsg>(MsgDef.Command.GROUP_SECRET_COMMON);
                Assert.Equal(groupSecret.RequestType.INVITE_MEMBER_DEFEND, sent.reqType);
                Assert.Equal("s1", sent.inviteReqMsg.id);
                Assert.Equal("Help me hold it", sent.inviteReqMsg.message);
                Assert.Equal(new[] { "leader", "u-ann" }, sent.inviteReqMsg.memberId.ToArray());
            }
        }

        // Guild secret, accept: the invitation's chat link (its handler, with the secret and the invitation's time) asks to join
        // that secret; on the server's answer the accept screen opens on the inviter's mine, its one defender in the middle and the
        // side slots free to join; the defender's click opens that defender's team.
        [Fact]
        public void GuildSecretInvitationLinkOpensTheMineToJoinWithItsDefender()
        {
            using (GameSession s = InMainCityAtLevel(20))
            {
                string self = SyncGuildWithMembers(s);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.GroupSecretBase, DataSyn.eSynOpType.INIT,
                    "{\"userId\":\"" + self + "\",\"keyCount\":3}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.GroupSecretBaseInfo, DataSyn.eSynOpType.SynOpTypeUpdate,
                    "{\"id\":\"s2\",\"cfgId\":1,\"myIndex\":2,\"creatTime\":0}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.GroupSecretTeamInfo, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"s2\",\"map\":{\"1\":{\"index\":1,\"isBeat\":false,\"teamInfo\":{\"userId\":\"leader\",\"name\":\"Boss\",\"headImageId\":\"h1\",\"heroBaseInfo\":[{\"id\":\"r-Boss\",\"headImageId\":\"h1\",\"qualityId\":\"1_1\",\"starLevel\":1,\"level\":30,\"isMainRole\":true,\"pos\":1}],"
                    + "\"groupName\":\"Wolves\",\"level\":40,\"defendFighting\":7000}}}}"));
                s.StepUntil(() => SecretBaseInfoSynDataHolder("s2") != null);
                groupSecret.GroupSecretCommonRspMsg joined = new groupSecret.GroupSecretCommonRspMsg { isSuccess = true };
                joined.inviteSecretInfoRspMsg = new groupSecret.GetInviteSecretInfoRspMsg { id = "s2" };
                s.Reply(MsgDef.Command.SMALL_MAP, joined);

                // The chat's link handler for a secret (HyperLinkEvent hands a clicked link to it).
                object link = Game("HyperLinkFactory").GetMethod("GetHyperLinkHandler").Invoke(Game("HyperLinkFactory").GetProperty("Instance").GetValue(null),
                    new object[] { ChatService.eAttachItemType.eAttachItem_GroupSecret });
                link.GetType().GetMethod("OnClickHandler").Invoke(link, new object[] { "s2", "1:1700000000000" });
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_GroupSecretAcceptInvite));
                s.Steps(2);

                groupSecret.GroupSecretCommonReqMsg asked = s.Request<groupSecret.GroupSecretCommonReqMsg>(MsgDef.Command.SMALL_MAP);
                Assert.Equal(groupSecret.RequestType.GET_INVITE_SECRET_INFO, asked.reqType);
                Assert.Equal("s2", asked.inviteSecretInfoReqMsg.id);
                Assert.Equal(1700000000000L, asked.inviteSecretInfoReqMsg.time);
                Transform slots = UIManager.Instance.GetView(ViewID.UI_GroupSecretAcceptInvite).transform.Find("offset/TagDefen");
                Transform middle = slots.Find("MidPoint").GetChild(0);
                Assert.True(middle.Find("SpriteBack/PointMid").gameObject.activeSelf);
                Assert.True(slots.Find("LeftPoint").GetChild(0).Find("Arrow").gameObject.activeSelf);
                Assert.True(UICamera.Click(middle.gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_GroupSecretTeam));
                Transform team = UIManager.Instance.GetView(ViewID.UI_GroupSecretTeam).transform.Find("offset");
                Assert.Equal("Boss", team.Find("top/HeadInfo/PlayerName").GetComponent<UILabel>().text);
                Assert.False(team.Find("top/BtnBattle").gameObject.activeSelf);
            }
        }

        // Guild secret, create: the entry's open slot offers the kinds of mine; the elixir furnace's durations show their
        // products (its 1, 2 and 4 hour rows: 10, 20, 40), and the first, with the team set up, is created (CREATE_GROUP_SECRET of
        // resource 4); the server syncs the new mine and the mine screen opens on it: its name, and its hour (60 minutes) left.
        [Fact]
        public void GuildSecretMineCreatedOpensTheMineScreen()
        {
            using (GameSession s = TableRowsTests.InMainCityReadyToFight())
            {
                string self = NSGameData.GameData.MainRole.UserId;
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_PLAYER_SIMPLE_GROUP_INFO,
                    DataSyn.eSynOpType.SOT_UpdateSingle, "{\"groupId\":\"g1\",\"groupName\":\"Dragons\"}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.GroupSecretBase, DataSyn.eSynOpType.INIT,
                    "{\"userId\":\"" + self + "\",\"keyCount\":3}"));
                GuildCompetitionGameTests.SyncGroupPrivilege(s, 2);
                s.Socket.SetReply(MsgDef.Command.GROUP_SECRET_COMMON, request =>
                {
                    groupSecret.GroupSecretCommonRspMsg rsp = new groupSecret.GroupSecretCommonRspMsg { isSuccess = true };
                    if (Body<groupSecret.GroupSecretCommonReqMsg>(request).reqType != groupSecret.RequestType.CREATE_GROUP_SECRET) return rsp;
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.GroupSecretBaseInfo, DataSyn.eSynOpType.SynOpTypeUpdate,
                        "{\"id\":\"s1\",\"cfgId\":4,\"myIndex\":1,\"mainPos\":2,\"creatTime\":" + TimeUtil.GetServerTime() + "}"));
                    rsp.createRspMsg = new groupSecret.CreateGroupSecretRspMsg { id = "s1" };
                    return rsp;
                });

                GroupSecretEntryLogic.Show();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_GroupSecretEntry));
                s.Steps(2);
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UI_GroupSecretEntry).transform.Find("offset/MainTable/Part_InvitationItems1/Scroll View/Explore").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_GroupSecretRes));
                Transform res = UIManager.Instance.GetView(ViewID.UI_GroupSecretRes).transform.Find("offset");
                Assert.True(UICamera.Click(res.Find("TagRes/btn_liandan").gameObject));
                Assert.Equal(new[] { "10", "20", "40" }, Array.ConvertAll(new[] { "btn_one", "btn_two", "btn_three" }, b => res.Find("TagTime/" + b + "/gold/num").GetComponent<UILabel>().text));
                Assert.True(UICamera.Click(res.Find("TagTime/btn_one").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.EmbattleView));
                Assert.True(UICamera.Click(ModesTests.FindIn(UIManager.Instance.GetView(ViewID.EmbattleView).transform, "FuncKey").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_GroupSecretMain));

                groupSecret.GroupSecretCommonReqMsg create = s.Requests<groupSecret.GroupSecretCommonReqMsg>(MsgDef.Command.GROUP_SECRET_COMMON)
                    .Find(q => q.reqType == groupSecret.RequestType.CREATE_GROUP_SECRET);
                Assert.Equal(4, create.createReqMsg.secretCfgId);
                Assert.Equal(2, create.createReqMsg.mainPos);
                Transform mine = UIManager.Instance.GetView(ViewID.UI_GroupSecretMain).transform.Find("offset");
                s.StepUntil(() => mine.Find("TagViews/TagDefen").gameObject.activeSelf);
                Assert.Equal("Elixir Furnace", mine.Find("Base/Title/Label").GetComponent<UILabel>().text);
                Assert.Matches("^(01:00:00|00:59:5[0-9]) left$", mine.Find("TagViews/TagDefen/bg_topright/TimeEndDesc").GetComponent<UILabel>().text);
            }
        }

        // The role in the guild g2 with the leader "Boss" (leader) and "Ann" (u-ann) beside it, as the server syncs them.
        static string SyncGuildWithMembers(GameSession s)
        {
            string self = NSGameData.GameData.MainRole.UserId;
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_PLAYER_SIMPLE_GROUP_INFO,
                DataSyn.eSynOpType.SOT_UpdateSingle, "{\"groupId\":\"g2\",\"groupName\":\"Wolves\"}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_BASE_INFO,
                DataSyn.eSynOpType.SOT_UpdateSingle, "{\"id\":\"g2\",\"groupName\":\"Wolves\",\"groupLevel\":2}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_GROUP_MEMBER_LIST, DataSyn.eSynOpType.SOT_AddList,
                "{\"id\":\"m1\",\"userId\":\"leader\",\"post\":1,\"name\":\"Boss\"}",
                "{\"id\":\"m2\",\"userId\":\"" + self + "\",\"post\":4,\"name\":\"Hero1\"}",
                "{\"id\":\"m3\",\"userId\":\"u-ann\",\"post\":4,\"name\":\"Ann\"}"));
            s.StepUntil(() => UserGroupDataHolder.Instance.hasGroup() && GroupMemberDataHolder.Instance.getList().Count == 3);
            return self;
        }

        static object SecretBaseInfoSynDataHolder(string id)
        {
            object holder = Game("SecretBaseInfoSynDataHolder").GetProperty("Instance").GetValue(null);
            return holder.GetType().GetMethod("GetSecretBaseInfoData").Invoke(holder, new object[] { id });
        }

        static string Member(string userId, string name, bool leader)
        {
            return "{\"userId\":\"" + userId + "\",\"isLeader\":" + (leader ? "true" : "false") + ",\"isReady\":true"
                + ",\"armyInfo\":{\"playerName\":\"" + name + "\",\"teamFighting\":1000,\"player\":{\"id\":\"h-" + userId + "\",\"modeId\":1001,\"level\":20,\"starLevel\":1,\"qualityId\":\"1_1\"},\"armyMagic\":{\"id\":\"m-" + userId + "\",\"modelId\":602001,\"level\":1}}}";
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
