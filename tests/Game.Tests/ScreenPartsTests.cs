using System.Collections.Generic;
using System.Linq;
using GameFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Screens that could not open for a missing screen-table row or prefab part, opened by their own buttons.
    /// </summary>
    [Collection("Game")]
    public class ScreenPartsTests
    {
        // The load-game view's server button asks for the zone list; the server's zones show as the zone list's rows,
        // and the row clicked becomes the zone the load-game view shows.
        [Fact]
        public void TheZoneListShowsTheServersZonesAndPicksOne()
        {
            using (GameSession s = GameSession.AtLoginScreen())
            {
                s.LogIn("player1", "secret", 7);
                AccountLogin.AccountLoginResponse zones = new AccountLogin.AccountLoginResponse();
                zones.loginType = AccountLogin.eAccountLoginType.ZONE_LIST;
                zones.resultType = AccountLogin.eLoginResultType.SUCCESS;
                zones.zoneList.Add(new AccountLogin.ZoneInfo { zoneId = 7, zoneName = "zone7", serverIp = "127.0.0.1", port = s.Socket.Port.ToString(), isOpen = 1 });
                zones.zoneList.Add(new AccountLogin.ZoneInfo { zoneId = 8, zoneName = "Far Hills", serverIp = "127.0.0.1", port = s.Socket.Port.ToString(), isOpen = 1 });
                s.Reply(MsgDef.Command.LOGIN_PLATFORM, zones);

                Transform loadGame = UIManager.Instance.GetView(ViewID.UILoadGame).transform;
                Assert.True(UICamera.Click(loadGame.Find("Sprite/selectServerLabel").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UISelectServer));

                Transform grid = UIManager.Instance.GetView(ViewID.UISelectServer).transform.Find("offset/SelectServerScrollView/Grid");
                s.StepUntil(() => grid.childCount == 2);
                Assert.Equal(new[] { "S7", "S8" }, grid.Cast<Transform>().Select(row => row.Find("serverNum").GetComponent<UILabel>().text));
                Assert.True(UICamera.Click(grid.GetChild(1).gameObject));
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.UISelectServer));
                Assert.Equal("Far Hills", loadGame.Find("serverNameLabel").GetComponent<UILabel>().text);
                Assert.Equal(8, ZoneListMgr.instance.LastZone.zoneId);
            }
        }

        // A zone list longer than at the zone list's last opening shows every zone: the rows made then are
        // reused and the rest are added.
        [Fact]
        public void TheZoneListShowsZonesAddedSinceItLastOpened()
        {
            using (GameSession s = GameSession.AtLoginScreen())
            {
                s.LogIn("player1", "secret", 7);
                Transform loadGame = UIManager.Instance.GetView(ViewID.UILoadGame).transform;
                Transform grid = null;
                foreach (int count in new[] { 1, 2 })
                {
                    AccountLogin.AccountLoginResponse zones = new AccountLogin.AccountLoginResponse();
                    zones.loginType = AccountLogin.eAccountLoginType.ZONE_LIST;
                    zones.resultType = AccountLogin.eLoginResultType.SUCCESS;
                    for (int id = 7; id < 7 + count; id++)
                        zones.zoneList.Add(new AccountLogin.ZoneInfo { zoneId = id, zoneName = "zone" + id, serverIp = "127.0.0.1", port = s.Socket.Port.ToString(), isOpen = 1 });
                    s.Reply(MsgDef.Command.LOGIN_PLATFORM, zones);
                    Assert.True(UICamera.Click(loadGame.Find("Sprite/selectServerLabel").gameObject));
                    s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UISelectServer));
                    grid = UIManager.Instance.GetView(ViewID.UISelectServer).transform.Find("offset/SelectServerScrollView/Grid");
                    s.StepUntil(() => grid.Cast<Transform>().Count(row => row.gameObject.activeSelf) == count);
                    if (count == 1)
                    {
                        Assert.True(UICamera.Click(grid.GetChild(0).gameObject));
                        s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.UISelectServer));
                    }
                }
                Assert.Equal(new[] { "S7", "S8" }, grid.Cast<Transform>().Select(row => row.Find("serverNum").GetComponent<UILabel>().text));
            }
        }

        // The bag's sell button opens the sell view on the selected item; its add button raises the count to sell
        // and its sell button sends the bag's sell request of that count.
        [Fact]
        public void TheBagsSellButtonSellsTheChosenCount()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                HeroesGameTests.SyncHeroes(s);
                HeroesGameTests.SyncItem(s, "i1", 801001, 5);
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnBackPack");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIItemBag));

                Assert.True(UICamera.Click(HeroesGameTests.BagButton("SellBtn")));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UISellItem));
                Transform sell = UIManager.Instance.GetView(ViewID.UISellItem).transform;
                Assert.True(UICamera.Click(sell.Find("offset/AddBtn").gameObject));
                s.Reply(MsgDef.Command.ItemBagCmd, new ItemBag.MsgItemBagResponse { eventType = ItemBag.EItemBagEventType.ItemBag_Sell });
                Assert.True(UICamera.Click(sell.Find("offset/SellBtn").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.ItemBagCmd) == 1);

                ItemBag.MsgItemBagRequest sent = s.Request<ItemBag.MsgItemBagRequest>(MsgDef.Command.ItemBagCmd);
                Assert.Equal(ItemBag.EItemBagEventType.ItemBag_Sell, sent.requestType);
                Assert.Equal("i1", sent.itemUpdateData.Single().dbId);
                Assert.Equal(2, sent.itemUpdateData.Single().count);
                HeroesGameTests.CloseTheBag(s);
            }
        }

        // The guild main screen's member button lists the guild's synced members, each with its name and post.
        [Fact]
        public void TheGuildsMemberButtonListsItsMembers()
        {
            using (GameSession s = SocialTests.InMainCityAtLevel(20))
            {
                Transform main = SocialTests.OpenGuildAs(s, 4, request => new groupproto.GroupPersonalCommonRspMsg { isSuccess = true, getGroupInfoRsp = new groupproto.GetGroupInfoRspMsg() });
                Assert.True(UICamera.Click(main.Find("offset/LeftPanel/GroupDetails/BtnCheckMember").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_GuildMemberView));

                GroupMemberInfoComp[] rows = UIManager.Instance.GetView(ViewID.UI_GuildMemberView).transform.Find("offset/Scroll View/Table")
                    .GetComponentsInChildren<GroupMemberInfoComp>();
                Assert.Equal(new[] { "Boss Leader", "Hero1 Member" }, rows.Select(row => row.transform.Find("Label").GetComponent<UILabel>().text
                    + " " + row.transform.Find("Label2/Label").GetComponent<UILabel>().text));
            }
        }

        // The hero list's row of a hero the role has opens the role screen on that hero.
        [Fact]
        public void AHeroRowsClickOpensTheRoleScreenOnTheHero()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                HeroesGameTests.SyncHeroes(s);
                HeroesGameTests.SyncTeamTotals(s);
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnRole");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.RoleList) && RoleListLogic.curRoleList.Count == 2);
                PartRoleListItem row = null;
                s.StepUntil(() => (row = UIManager.Instance.GetView(ViewID.RoleList).GetComponentsInChildren<PartRoleListItem>()
                    .FirstOrDefault(r => r.TemplateId == "2001_1")) != null);

                Assert.True(UICamera.Click(row.gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Role));
                Transform role = UIManager.Instance.GetView(ViewID.Role).transform;
                s.StepUntil(() => role.Find("offset/name/MercName/Label").GetComponent<UILabel>().text.Contains("Spearman"));
            }
        }

        // The arena lists the server's opponents as its challenge items; an item's button asks the server to
        // prepare the fight against that opponent.
        [Fact]
        public void AnArenaOpponentsItemAsksForItsChallenge()
        {
            using (GameSession s = GameSession.InMainCity("player1", "Hero1", 30))
            {
                ArenaGameTests.ArenaReplies(s, req =>
                {
                    if (req.arenaType == ArenaService.eArenaType.ARENA_FIGHT_PREPARE)
                        return new ArenaService.MsgArenaResponse { arenaType = req.arenaType, arenaData = new ArenaService.ArenaData { userId = req.userId } };
                    ArenaService.MsgArenaResponse rsp = new ArenaService.MsgArenaResponse { arenaType = req.arenaType };
                    rsp.arenaData = new ArenaService.ArenaData { userId = "r-player1", place = 12, maxPlace = 5, remainCount = 3 };
                    rsp.listInfo.Add(new ArenaService.ArenaInfo { userId = "r-a", name = "Ann", place = 10, fighting = 900, modelId = 1001, career = 1, sex = 1 });
                    rsp.listInfo.Add(new ArenaService.ArenaInfo { userId = "r-b", name = "Bob", place = 11, fighting = 800, modelId = 1001, career = 1, sex = 1 });
                    return rsp;
                });
                ArenaGameTests.OpenArena(s);
                Transform items = UIManager.Instance.GetView(ViewID.CareerArena).transform.Find("TiaoZhan");
                s.StepUntil(() => items.GetChild(1).Find("ZhanDouLi/Label").GetComponent<UILabel>().text == "800");
                Assert.False(items.GetChild(2).gameObject.activeSelf);

                Assert.True(UICamera.Click(items.GetChild(1).Find("Button").gameObject));
                s.StepUntil(() => s.Requests<ArenaService.MsgArenaRequest>(MsgDef.Command.PVP_BATTLE_ARENA)
                    .Any(r => r.arenaType == ArenaService.eArenaType.ARENA_FIGHT_PREPARE));
                Assert.Equal("r-b", s.Requests<ArenaService.MsgArenaRequest>(MsgDef.Command.PVP_BATTLE_ARENA)
                    .Last(r => r.arenaType == ArenaService.eArenaType.ARENA_FIGHT_PREPARE).userId);
            }
        }

        // The main city shows the small chat panel (the main view's row in the screen table); a world message the
        // server pushes shows in it, and its row's click opens the chat on the world channel.
        [Fact]
        public void TheSmallChatPanelOpensTheChatFromTheMainCity()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FixLayerView)
                    && UIManager.Instance.GetView(ViewID.FixLayerView).transform.Find("MinChatView").gameObject.activeInHierarchy);
                Transform panel = UIManager.Instance.GetView(ViewID.FixLayerView).transform.Find("MinChatView");
                ChatService.MsgChatResponse push = new ChatService.MsgChatResponse();
                push.chatType = ChatService.eChatType.World;
                push.chatResultType = ChatService.eChatResultType.SUCCESS;
                ChatService.ChatMessageData message = new ChatService.ChatMessageData { message = "hello all", time = 1700000000000L };
                message.sendMessageUserInfo = new ChatService.MessageUserInfo { userId = "r-2", userName = "Other" };
                push.listMessage.Add(message);
                s.Socket.Push(MsgDef.Command.ChatMessage, push);
                Transform table = panel.Find("Table");
                s.StepUntil(() => table.childCount == 1);

                Assert.True(UICamera.Click(table.GetChild(0).gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIChat));
                Assert.True(UIManager.Instance.GetView(ViewID.UIChat).transform.Find("offset/Channel/BtnWorld").GetComponent<UIToggle>().value);
            }
        }

        // Pop-ups opened in the pop-up queue while a request holds it (as the battle result's) wait there; each is set
        // up once, as the queue shows it: the store tip and the fetter activation.
        [Fact]
        public void PopupsQueuedWhileTheQueueIsHeldAreSetUpOnceAsTheyShow()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                List<View> setUp = new List<View>();
                UIManager.Instance.ExecutePopupEvent(UISeqPopupExecuteEvent.Wait);
                UISecretTip.Show(eStoreType.Secret, view => setUp.Add(view));
                Assert.Empty(setUp);
                UIManager.Instance.ExecutePopupEvent(UISeqPopupExecuteEvent.ToShow);
                Assert.Equal(new[] { UIManager.Instance.GetView(ViewID.UIStoreTipsView) }, setUp);
                UIManager.Instance.CloseView(ViewID.UIStoreTipsView);

                setUp.Clear();
                UIManager.Instance.ExecutePopupEvent(UISeqPopupExecuteEvent.Wait);
                FetterActivieView.Show(view => setUp.Add(view), new ViewData { data = new List<IBaseFetter>() }, true);
                Assert.Empty(setUp);
                UIManager.Instance.ExecutePopupEvent(UISeqPopupExecuteEvent.ToShow);
                Assert.Equal(new[] { UIManager.Instance.GetView(ViewID.UI_FetterActive) }, setUp);
                UIManager.Instance.CloseView(ViewID.UI_FetterActive);
            }
        }

        // A tower floor's head asks the server for its opponent and opens the fight panel on it; the panel's fight
        // button opens the embattle of the floor's copy (tower table), whose fight button asks for the floor's battle.
        // The floor's copy (150001, level type 5, scene type 4: the mode plays the server's armies) is fought to its
        // end, won or lost: the copy's result (Copy_Result_REQ) and the tower's (TOWER FIGHT_OVER, with what our main role
        // and hero have left) are sent and the result view shows. Leaving it, the city recovers the tower view (saved as
        // the battle began) on its floors; after a loss the floor's next embattle brings the main role back.
        [Theory]
        [InlineData(true, false)]
        [InlineData(false, false)]
        [InlineData(false, true)]
        public void ATowerFloorsFightPanelStartsItsFightFoughtToItsEndWithItsResultSent(bool win, bool heroFirst)
        {
            battle.PlayerMgr.Instance.Reset();
            battle.BattleRoleControl.Instance.Clean();
            using (GameSession s = TableRowsTests.InMainCityReadyToFight())
            {
                // The server's sync of a hero of the tower's level (20), and the role's and the hero's attributes (the
                // tower's team reads their life and energy).
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"h1\",\"modeId\":2001,\"level\":20,\"starLevel\":1,\"qualityId\":\"1_1\"}"));
                foreach (string hero in new[] { "r-player1", "h1" })
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleAttrData, DataSyn.eSynOpType.UpdateSingle,
                        "{\"heroId\":\"" + hero + "\",\"fighting\":1200,\"totalData\":{\"life\":1000,\"energy\":1000}}"));
                s.StepUntil(() => NSGameData.GameData.GetAttrDatabyDataHolder("h1") != null);
                string keeper = "{\"playerName\":\"Keeper\",\"player\":{\"roleBaseInfo\":{\"id\":\"e1\",\"modeId\":1001,\"careerType\":1,\"level\":20,\"starLevel\":1,\"qualityId\":\"1_1\"},"
                    + "\"attrData\":{\"life\":1000,\"energy\":1000},\"curAttrData\":{\"id\":\"e1\",\"curLife\":1000,\"maxLife\":1000,\"curEnergy\":500,\"maxEnergy\":1000},\"fighting\":1200},\"heroList\":[]}";
                // The tower's server keeps the changes of our team that a fight's end reports and gives them with the tower,
                // and the floor's keeper (Keeper) as the next to fight (a loss leaves the floor to beat).
                List<TowerService.TagTowerHeroChange> changes = new List<TowerService.TagTowerHeroChange>();
                s.Socket.SetReply(MsgDef.Command.TOWER, r =>
                {
                    TowerService.MsgTowerRequest req = ProtoBuf.Serializer.Deserialize<TowerService.MsgTowerRequest>(new System.IO.MemoryStream(r.body.serialized_content ?? new byte[0]));
                    TowerService.MsgTowerResponse rsp = new TowerService.MsgTowerResponse { towerType = req.towerType, towerID = req.towerID };
                    rsp.towerData = new TowerService.TagTowerData { currTowerID = 0 };
                    if (req.towerType == TowerService.eTowerType.FIGHT_OVER) changes = req.towerData.heroChageMap;
                    // heroFirst: the server lists the hero's change before the main role's.
                    rsp.towerData.heroChageMap.AddRange(heroFirst ? changes.AsEnumerable().Reverse() : changes);
                    for (int i = 0; i < 15; i++)
                    {
                        rsp.towerData.towerOpenList.Add(i == 0);
                        rsp.towerData.towerBeatList.Add(false);
                        rsp.towerData.headInfos.Add(new TowerService.TagTowerHeadInfo { towerId = i, headImage = "1" });
                    }
                    rsp.towerData.enemyArmyInfo = req.towerType == TowerService.eTowerType.FIGHT_OVER ? keeper : null;
                    if (req.towerType == TowerService.eTowerType.TAG_ENEMY)
                        rsp.armyInfo = keeper;
                    return rsp;
                });
                Transform tile = ModesTests.FindIn(ModesTests.OpenExercise(s).transform, "PveItem_1");
                Assert.True(UICamera.Click(tile.gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UITowerView));

                Transform tower = UIManager.Instance.GetView(ViewID.UITowerView).transform;
                Transform floor = tower.Find("mapContent/mapScroll/map/Dian/openTowerItem0");
                GameObject head = floor.Find("playerHend").gameObject;
                s.StepUntil(() => floor.gameObject.activeInHierarchy && UIEventListener.Get(head).onClick != null);
                Assert.True(UICamera.Click(head));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UITowerFightPanel));
                Transform panel = UIManager.Instance.GetView(ViewID.UITowerFightPanel).transform;
                Assert.Equal("1/15", panel.Find("offset/currTowerLabel").GetComponent<UILabel>().text);

                Assert.True(UICamera.Click(panel.Find("offset/ZhanDou").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.EmbattleView));
                Transform embattle = UIManager.Instance.GetView(ViewID.EmbattleView).transform;
                // The battle server's armies (its reply leaves the scene type to the copy's): ours, and the floor's keeper,
                // which the mode plays as the monster of its id (the wolf, 200101); ours the stronger for a win, the keeper
                // for a loss.
                BattleServer.BattleServerResponse armies = new BattleServer.BattleServerResponse { resultType = BattleServer.EBattleServerResultType.Success };
                armies.myArmyInfo.Add((win ? ArenaBattleGameTests.Army("r-player1", 1101, 1000, "100101_1", "100102_1") : ArenaBattleGameTests.Army("r-player1", 1102, 50, "100201_1"))
                    .Replace("\"heroList\":[]", "\"heroList\":[" + ModesTests.ArmyHero("h1", 2001) + "]"));
                armies.enemyArmyInfo.Add(ArenaBattleGameTests.Army("200101", 1101, win ? 50 : 5000));
                s.Reply(MsgDef.Command.BATTLE_SVR_REQ, armies);
                s.Reply(MsgDef.Command.Copy_Result_REQ, new CopyService.MsgCopyResponse { eResultType = CopyService.EResultType.BATTLE_CLEAR,
                    tagBattleClearingResult = new CopyService.TagBattleClearingResult() });
                object settled = null;
                System.Action stop = UIEventSystem.UIEventMgr.Register(battle.BattleEnums.eBattleStatus.Settle.ToString(), (type, status) => settled = status);
                try
                {
                    Assert.True(UICamera.Click(ModesTests.FindIn(embattle, "Hero_2001").gameObject));
                    Assert.True(UICamera.Click(ModesTests.FindIn(embattle, "FuncKey").gameObject));
                    s.StepUntil(() => s.Count(MsgDef.Command.BATTLE_SVR_REQ) == 1);
                    BattleServer.BattleServerRequest fight = s.Request<BattleServer.BattleServerRequest>(MsgDef.Command.BATTLE_SVR_REQ);
                    Assert.Equal(CopyType.COPY_TYPE_TOWER, fight.copyType);
                    Assert.Equal(150001, fight.paraForCopy.copyId);
                    s.StepUntil(() => battle.PlayerMgr.Instance.GetPlayerList().Count > 0 && battle.PlayerMgr.Instance.GetMonsterList().Count > 0);
                    s.StepUntil(() => settled != null, 120, true, false);
                    s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.BattleResultView) && s.Count(MsgDef.Command.Copy_Result_REQ) == 1
                        && s.Requests<TowerService.MsgTowerRequest>(MsgDef.Command.TOWER).Any(q => q.towerType == TowerService.eTowerType.FIGHT_OVER));
                }
                finally
                {
                    stop();
                }

                Assert.Equal(win ? battle.BattleEnums.eBattleStatus.Win : battle.BattleEnums.eBattleStatus.Lose, settled);
                CopyService.MsgCopyRequest result = s.Request<CopyService.MsgCopyRequest>(MsgDef.Command.Copy_Result_REQ);
                Assert.Equal(150001, result.tagBattleData.levelId);
                Assert.Equal(win ? CopyService.EBattleStatus.WIN : CopyService.EBattleStatus.FAIL, result.tagBattleData.battleStatus);
                TowerService.MsgTowerRequest over = s.Requests<TowerService.MsgTowerRequest>(MsgDef.Command.TOWER).Single(q => q.towerType == TowerService.eTowerType.FIGHT_OVER);
                Assert.Equal(win ? (int)towerSucess.SUCESS : (int)towerSucess.FAIL, over.win);
                Assert.Equal(0, over.towerData.currTowerID);
                // Our main role and hero (by its model) with what they have left: nothing after a loss.
                Assert.Equal(new[] { "r-player1", "2001" }, over.towerData.heroChageMap.Select(c => c.userId));
                Assert.Equal(!win, over.towerData.heroChageMap.All(c => c.reduceLife == 0));
                BattleRun.Leave(s);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UITowerView));
                floor = UIManager.Instance.GetView(ViewID.UITowerView).transform.Find("mapContent/mapScroll/map/Dian/openTowerItem0");
                s.StepUntil(() => floor.gameObject.activeInHierarchy);
                if (win) return;
                // The floor's next fight brings the fallen main role back with its model's revert life (tower role revert
                // 1001: 300 of its 1000).
                head = floor.Find("playerHend").gameObject;
                s.StepUntil(() => UIEventListener.Get(head).onClick != null);
                Assert.True(UICamera.Click(head));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UITowerFightPanel));
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UITowerFightPanel).transform.Find("offset/ZhanDou").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.EmbattleView));
                Transform main = ModesTests.FindIn(UIManager.Instance.GetView(ViewID.EmbattleView).transform, "Hero_1001");
                Assert.Equal(0.3f, main.Find("XueTiao/blood").GetComponent<UISlider>().value, 3);
            }
        }
    }
}
