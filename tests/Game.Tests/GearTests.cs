using System;
using System.Linq;
using GameFramework;
using NSGameData;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The gear jobs in the running game, from the main city: fix-equip upgrade and awaken, awaken piece exchange,
    /// equipment upgrade and attach; each screen opened as the game opens it, the role's data pushed as the server
    /// syncs it, and the requests answered by the server stand-in.
    /// </summary>
    [Collection("Game")]
    public class GearGameTests
    {
        static void SyncHeroes(GameSession s)
        {
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleGameData, DataSyn.eSynOpType.SynOp_Update,
                "{\"userId\":\"r-player1\",\"power\":30}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                "{\"id\":\"r-player1\",\"careerType\":1,\"modeId\":1001,\"level\":10,\"starLevel\":1,\"qualityId\":\"1_1\"}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                "{\"id\":\"h1\",\"modeId\":2001,\"level\":5,\"starLevel\":1,\"qualityId\":\"1_1\"}"));
            s.StepUntil(() => GameData.Instance.GetHeroByUUId("h1") != null && GameData.MainRole.TemplateId == "1001_1");
        }

        static void SyncPurse(GameSession s, int coin, int gold)
        {
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                "{\"id\":\"r-player1\",\"coin\":" + coin + ",\"gold\":" + gold + "}"));
            s.StepUntil(() => GameData.MainRole.Coin == coin);
        }

        /// <summary>
        /// The hero menu's way to a hero (GotoUtil TO_HERO opens the role screen on the main role, its next button
        /// turns to the next hero of the list): the role screen showing the synced hero h1.
        /// </summary>
        static UnityEngine.Transform RoleScreenOnTheHero(GameSession s)
        {
            SyncHeroes(s);
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.Comm_USER_FIGHT_INFO, DataSyn.eSynOpType.SOT_UpdateSingle,
                "{\"fightingTeam\":300,\"fightingAll\":300,\"startAll\":2,\"openCardEvaluation\":false}"));
            foreach (string hero in new[] { "r-player1", "h1" })
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleAttrData, DataSyn.eSynOpType.UpdateSingle,
                    "{\"heroId\":\"" + hero + "\",\"fighting\":150,\"roleBaseTotalData\":{\"life\":1000},\"totalData\":{\"life\":1000}}"));
            s.StepUntil(() => FSUserHeroGlobalDataHolder.Instance.Get() != null && GameData.GetAttrDatabyDataHolder("h1") != null);
            GotoUtil.GoToView(GoToType.TO_HERO);
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Role));
            UnityEngine.Transform role = UIManager.Instance.GetView(ViewID.Role).transform;
            UICamera.Click(role.Find("offset/NextBtn").gameObject);
            s.StepUntil(() => role.Find("offset/name/MercName/Label").GetComponent<UILabel>().text.Contains("Spearman"));
            return role;
        }

        static string FixEquip(string id, int level, int quality, int star)
        {
            return string.Format("{{\"id\":\"{0}\",\"ownerId\":\"h1\",\"cfgId\":\"1\",\"level\":{1},\"quality\":{2},\"star\":{3},\"slot\":0}}",
                id, level, quality, star);
        }

        static fixEquip.CommonRspMsg FixReply(fixEquip.RequestType type)
        {
            fixEquip.CommonRspMsg reply = new fixEquip.CommonRspMsg();
            reply.reqType = type;
            reply.isSuccess = true;
            return reply;
        }

        static UnityEngine.Transform FixView(string path)
        {
            return UIManager.Instance.GetView(ViewID.UIFixEquip).transform.Find(path);
        }

        static string FixLabel(string path)
        {
            return FixView(path).GetComponent<UILabel>().text;
        }

        /// <summary>
        /// The role screen on hero h1 with its one fix equipment (the server's SYN_FIX_NORM_EQUIP), and the screen's
        /// fix-equip button, which fetches the fix-equip data (MSG_FIX_EQUIP_REQ) and opens the view on the hero.
        /// </summary>
        static void FixEquipOnTheHero(GameSession s, int level, int star)
        {
            UnityEngine.Transform role = RoleScreenOnTheHero(s);
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_FIX_NORM_EQUIP, DataSyn.eSynOpType.FULL, FixEquip("f1", level, 1, star)));
            s.StepUntil(() => FixNormEquipDataItemHolder.Instance.getItemList("h1").Count == 1);
            s.Reply(MsgDef.Command.MSG_FIX_EQUIP_REQ, FixReply(fixEquip.RequestType.Open_main_view));
            Assert.True(UICamera.Click(role.Find("offset/tabEquip/Fixeuip").gameObject));
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIFixEquip));
        }

        // Fix equipment: the role screen's fix-equip button opens the view on the hero's fix equipment, its
        // level's coin cost and the cost to its quality's top level (3) from the indexed cost table, and its level's
        // attack. The upgrade button sends the hero's and the equipment's FIX_NORM_EQUIP_UPGRADE; on the success (the
        // server has synced level 2) the view shows the next level's cost and attack.
        [Fact]
        public void FixEquipmentUpgradesALevelFromTheRoleScreen()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                FixEquipOnTheHero(s, 1, 0);
                Assert.Equal("100", FixLabel("offset/Right/Strengthen/Intensify/OnkeyGold/number"));
                Assert.Equal("250", FixLabel("offset/Right/Strengthen/Intensify/StrengthenGold/number"));

                s.Socket.SetReply(MsgDef.Command.MSG_FIX_EQUIP_REQ, request =>
                {
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_FIX_NORM_EQUIP, DataSyn.eSynOpType.UPDATE, FixEquip("f1", 2, 1, 0)));
                    return FixReply(fixEquip.RequestType.Norm_level_up);
                });
                Assert.True(UICamera.Click(FixView("offset/Right/Strengthen/Intensify/Btn_Strengthen").gameObject));
                s.StepUntil(() => FixLabel("offset/Right/Strengthen/Intensify/OnkeyGold/number") == "150");

                fixEquip.CommonReqMsg sent = s.Request<fixEquip.CommonReqMsg>(MsgDef.Command.MSG_FIX_EQUIP_REQ);
                Assert.Equal(fixEquip.RequestType.Norm_level_up, sent.reqType);
                Assert.Equal("h1", sent.ownerId);
                Assert.Equal("f1", sent.equipId);

                // The awaken tab shows the equipment asleep and awakened, and its awaken button sends
                // FIX_NORM_EQUIP_AWAKEN; the success shows the awaken result: attack with the first star's bonus.
                Assert.True(UICamera.Click(FixView("offset/Right/Btn_Awaken").gameObject));
                Assert.Equal("Dragon Blade", FixLabel("offset/Right/Awaken/ArtifactDeatils/Before/AritfactName"));
                Assert.Equal("Waking Dragon", FixLabel("offset/Right/Awaken/ArtifactDeatils/After/AritfactName"));
                s.Reply(MsgDef.Command.MSG_FIX_EQUIP_REQ, FixReply(fixEquip.RequestType.Norm_star_up));
                Assert.True(UICamera.Click(FixView("offset/Right/Awaken/AwakenSpeed/Btn_Awaken").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIFixAwakenPopupView));
                Assert.Equal(fixEquip.RequestType.Norm_star_up, s.Request<fixEquip.CommonReqMsg>(MsgDef.Command.MSG_FIX_EQUIP_REQ).reqType);
                UILabel[] popup = UIManager.Instance.GetView(ViewID.UIFixAwakenPopupView).GetComponentsInChildren<UILabel>(true);
                Assert.Equal(new[] { "Dragon Blade", "Waking Dragon" }, popup.Where(l => l.name == "name").Select(l => l.text));
                Assert.Equal(new[] { "Attack:25", "65" }, popup.Where(l => l.name == "before" || l.name == "after").Take(2).Select(l => l.text));
            }
        }
            static UnityEngine.Transform ViewChild(ViewID id, string path)
        {
            return UIManager.Instance.GetView(id).transform.Find(path);
        }

        /// <summary>
        /// The general store and the awaken store as the server syncs them (the awaken store: three exp pills at 30
        /// awaken pieces each, commodity 2001), and the role's awaken pieces (RoleGameData).
        /// </summary>
        static void SyncAwakenStore(GameSession s, int pieces, int exchanged)
        {
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleGameData, DataSyn.eSynOpType.SynOp_Update,
                "{\"userId\":\"r-player1\",\"power\":30,\"wakenPiece\":" + pieces + "}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.STORE_DATASYN, DataSyn.eSynOpType.eSynOpTypeUpdateSingle,
                "{\"id\":\"s1\",\"type\":0,\"refreshNum\":1,\"existType\":0,\"commodity\":[{\"id\":1001,\"count\":10,\"solt\":1}]}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.STORE_DATASYN, DataSyn.eSynOpType.eSynOpTypeUpdateSingle,
                "{\"id\":\"s9\",\"type\":8,\"refreshNum\":1,\"existType\":0,\"commodity\":[{\"id\":2001,\"count\":1,\"solt\":1,\"exchangeCount\":" + exchanged + "}]}"));
            s.StepUntil(() => GameData.Instance.getStoreByType(eStoreType.Waken) != null && GameData.MainRole.WakenPiece == pieces);
        }

        /// <summary>
        /// The main view's store button opens the store; its awaken tab shows the awaken store, whose exchange button
        /// opens the awaken piece exchange.
        /// </summary>
        static UnityEngine.Transform AwakenPieceExchange(GameSession s)
        {
            AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnStore");
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIStoreView));
            UnityEngine.Transform tabs = ViewChild(ViewID.UIStoreView, "offset/Scroll View/ButtonList");
            UnityEngine.Transform awaken = tabs.Cast<UnityEngine.Transform>().Single(t => t.GetComponent<StoreButtonItem>().GetStoreType() == eStoreType.Waken);
            Assert.True(UICamera.Click(awaken.gameObject));
            Assert.True(UICamera.Click(ViewChild(ViewID.UIStoreView, "offset/Awaken/Bottem/Btn_Exchange").gameObject));
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.WakenPieceExchangeView));
            return UIManager.Instance.GetView(ViewID.WakenPieceExchangeView).transform;
        }

        // Awaken pieces: from the main view's store, the awaken store's exchange button opens the piece exchange
        // on the role's pieces and the store's goods (pills at 30 pieces, 3 exchanges left of 3); a good opens its buy
        // view, whose buy button sends the PLAYER_STORE exchange of the good and the count, and the success shows the
        // exchanged tip.
        [Fact]
        public void AwakenPiecesAreExchangedForAGoodFromTheAwakenStore()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncAwakenStore(s, 100, 0);
                UnityEngine.Transform exchange = AwakenPieceExchange(s);
                Assert.Equal("100", exchange.Find("offset/Speed/num").GetComponent<UILabel>().text);
                UnityEngine.Transform good = exchange.Find("offset/Scroll View/Grid").GetChild(0);
                Assert.Equal("30", good.Find("Speed/num").GetComponent<UILabel>().text);
                Assert.EndsWith("3/3", good.Find("count").GetComponent<UILabel>().text);

                Assert.True(UICamera.Click(good.gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FragmentBuy));
                Assert.True(UICamera.Click(ViewChild(ViewID.FragmentBuy, "offset/ChangeNum/BtnAdd").gameObject));
                Assert.Equal("60", ViewChild(ViewID.FragmentBuy, "offset/Buy/Cost").GetComponent<UILabel>().text);
                Store.StoreResponse done = new Store.StoreResponse();
                s.Reply(MsgDef.Command.PLAYER_STORE, done);
                Assert.True(UICamera.Click(ViewChild(ViewID.FragmentBuy, "offset/BtnBuy").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips) && s.Count(MsgDef.Command.PLAYER_STORE) == 1);

                Store.StoreRequest sent = s.Request<Store.StoreRequest>(MsgDef.Command.PLAYER_STORE);
                Assert.Equal(Store.eStoreRequestType.EST_EXCHANGE_COMMODITY, sent.requestType);
                Assert.Equal(2001, sent.commodity.id);
                Assert.Equal(2, sent.commodity.count);
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.FragmentBuy));
            }
        }
    
        // Equipment attach: the attach view (EquipAttachLogic.Show, on hero h1 wearing a green sword at attach
        // level 1) selects the sword; one attach stone (100 exp) finishes level 1 at its coin rate (2 a point); the
        // attach button sends the EQUIP attach request of the hero, the slot and the stones, and the reply refreshes
        // the view on the level the server has synced; the one-key upgrade to the top then goes for gold.
        [Fact]
        public void AnAttachStoneAttachesTheHerosSword()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncHeroes(s);
                SyncPurse(s, 5000, 100);
                // The hero privileges the server pushes: attach all (the one-key panel) and one-key operations.
                Privilege.AllPrivilege privileges = new Privilege.AllPrivilege();
                privileges.hero = new Privilege.PrivilegeProperty();
                privileges.hero.kv.Add(new Privilege.PrivilegeValue { name = "AttachAll", value = "1" });
                privileges.hero.kv.Add(new Privilege.PrivilegeValue { name = "eOneKey", value = "1" });
                s.Socket.Push(MsgDef.Command.SYS_PRIVILEGE, privileges);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.ItemBagData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"a1\",\"modelId\":801101,\"count\":3}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.EquipData, DataSyn.eSynOpType.UPDATE_LIST,
                    "{\"id\":\"e0\",\"ownerId\":\"h1\",\"modelId\":700011,\"level\":1,\"exp\":0,\"equipIndex\":0}"));
                s.StepUntil(() => GameData.Instance.GetItemCountByModelId(801101) == 3 && GameData.Instance.GetHeroByUUId("h1").GetEquipNum() == 1);

                EquipAttachLogic.Show("h1");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIEquipAttach));
                UnityEngine.Transform view = UIManager.Instance.GetView(ViewID.UIEquipAttach).transform;
                Assert.True(UICamera.Click(view.Find("offset/EquipList").GetChild(0).gameObject));
                Assert.Equal("Green Sword", view.Find("offset/EquipName").GetComponent<UILabel>().text);

                // Two stones: the first finishes level 1 at 2 coin a point, the second is priced at level 2's 3.
                UnityEngine.GameObject stone = view.Find("offset/Scroll View/Grid").GetChild(0).gameObject;
                Assert.True(UICamera.Click(stone));
                Assert.Equal("200", view.Find("offset/NeedCoin/Label").GetComponent<UILabel>().text);
                Assert.True(UICamera.Click(stone));
                Assert.Equal("500", view.Find("offset/NeedCoin/Label").GetComponent<UILabel>().text);

                s.Socket.SetReply(MsgDef.Command.EQUIP, request =>
                {
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.EquipData, DataSyn.eSynOpType.UPDATE_LIST,
                        "{\"id\":\"e0\",\"ownerId\":\"h1\",\"modelId\":700011,\"level\":2,\"exp\":100,\"equipIndex\":0}"));
                    EquipService.EquipResponse attached = new EquipService.EquipResponse();
                    attached.eventType = EquipService.EquipEventType.Equip_Attach;
                    attached.error = ErrorService.ErrorType.SUCCESS;
                    return attached;
                });
                Assert.True(UICamera.Click(view.Find("offset/StrengthBtn").gameObject));
                UILabel oneKeyGold = view.Find("offset/oneKey/NeedGold/Label").GetComponent<UILabel>();
                Assert.Equal("180", oneKeyGold.text);
                s.StepUntil(() => s.Count(MsgDef.Command.EQUIP) == 1 && oneKeyGold.text == "60");
                Assert.Equal("100/200", view.Find("offset/Progress Bar/value").GetComponent<UILabel>().text);

                EquipService.EquipRequest sent = s.Request<EquipService.EquipRequest>(MsgDef.Command.EQUIP);
                Assert.Equal(EquipService.EquipEventType.Equip_Attach, sent.eventType);
                Assert.Equal("h1", sent.roleId);
                Assert.Equal(0, sent.equipIndex);
                Assert.Equal("a1", sent.mate.Single().id);
                Assert.Equal(2, sent.mate.Single().count);

                // The one-key upgrade prices the points left to the top at 0.6 gold each (300 from level 1, 100 after the
                // attach) and, confirmed, sends the EQUIP one-key attach of the slot.
                s.Socket.SetReply(MsgDef.Command.EQUIP, request => new EquipService.EquipResponse { eventType = EquipService.EquipEventType.Equip_OnekeyAttach });
                Assert.True(UICamera.Click(view.Find("offset/oneKey/OneKeyStrengthBtn").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UIMsgBox).transform.Find("offset/RightButton").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.EQUIP) == 2);
                Assert.Equal(EquipService.EquipEventType.Equip_OnekeyAttach, s.Request<EquipService.EquipRequest>(MsgDef.Command.EQUIP).eventType);
                Assert.Equal(0, s.Request<EquipService.EquipRequest>(MsgDef.Command.EQUIP).equipIndex);
                Assert.True(UICamera.Click(view.Find("offset/BackBtn").gameObject));
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.UIEquipAttach));
            }
        }
    
        /// <summary>The attach view on hero h1's green sword (attach level 1), with three attach stones in the bag.</summary>
        static UnityEngine.Transform AttachViewOnTheSword(GameSession s)
        {
            SyncHeroes(s);
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.ItemBagData, DataSyn.eSynOpType.UPDATE,
                "{\"id\":\"a1\",\"modelId\":801101,\"count\":3}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.EquipData, DataSyn.eSynOpType.UPDATE_LIST,
                "{\"id\":\"e0\",\"ownerId\":\"h1\",\"modelId\":700011,\"level\":1,\"exp\":0,\"equipIndex\":0}"));
            s.StepUntil(() => GameData.Instance.GetItemCountByModelId(801101) == 3 && GameData.Instance.GetHeroByUUId("h1").GetEquipNum() == 1);
            EquipAttachLogic.Show("h1");
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIEquipAttach));
            UnityEngine.Transform view = UIManager.Instance.GetView(ViewID.UIEquipAttach).transform;
            Assert.True(UICamera.Click(view.Find("offset/EquipList").GetChild(0).gameObject));
            return view;
        }

        // Attach rules: the attach button with no stone chosen asks for a material, and with stones whose price (500)
        // is over the purse (300) it offers the recharge instead; neither asks the server.
        [Fact]
        public void AttachIsRefusedWithoutStonesAndForWantOfCoin()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncPurse(s, 300, 0);
                UnityEngine.Transform view = AttachViewOnTheSword(s);
                UnityEngine.GameObject attach = view.Find("offset/StrengthBtn").gameObject;
                Assert.True(UICamera.Click(attach));
                Assert.Equal("Choose the enchant materials", view.Find("offset/Tips").GetComponent<UILabel>().text);

                UnityEngine.GameObject stone = view.Find("offset/Scroll View/Grid").GetChild(0).gameObject;
                Assert.True(UICamera.Click(stone));
                Assert.True(UICamera.Click(stone));
                Assert.True(UICamera.Click(attach));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Assert.Contains(UIManager.Instance.GetView(ViewID.UIMsgBox).GetComponentsInChildren<UILabel>(true), l => l.text == "Not enough coins. Recharge?");
                s.Steps(3);
                Assert.Equal(0, s.Count(MsgDef.Command.EQUIP));
                UIManager.Instance.CloseView(ViewID.UIMsgBox);
                Assert.True(UICamera.Click(view.Find("offset/BackBtn").gameObject));
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.UIEquipAttach));
            }
        }

        // Fix equipment rules: at its quality's top level (3) the equipment is advanced, not upgraded: the advance
        // panel shows the quality row's cost (500) and its button sends FIX_NORM_EQUIP_ADVANCE, whose success shows
        // the advance result with the next quality's attack. Under a role of level 2 the same top is out of reach: the
        // equipment stops at the role's level with the finished mark and no advance.
        [Fact]
        public void FixEquipmentAdvancesAtItsQualityTopAndStopsAtTheRolesLevel()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                FixEquipOnTheHero(s, 3, 0);
                Assert.Equal("500", FixLabel("offset/Right/Strengthen/SpeciaAdvanced/SpeedGold/number"));
                Assert.True(FixView("offset/Right/Strengthen/SpeciaAdvanced").gameObject.activeSelf);
                Assert.False(FixView("offset/Right/Strengthen/Intensify").gameObject.activeSelf);
                s.Reply(MsgDef.Command.MSG_FIX_EQUIP_REQ, FixReply(fixEquip.RequestType.Norm_quality_up));
                Assert.True(UICamera.Click(FixView("offset/Right/Strengthen/SpeciaAdvanced/Btn_SpeciaAdvanced").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIFixAdvancePopupView));
                Assert.Equal(fixEquip.RequestType.Norm_quality_up, s.Request<fixEquip.CommonReqMsg>(MsgDef.Command.MSG_FIX_EQUIP_REQ).reqType);
                UILabel[] popup = UIManager.Instance.GetView(ViewID.UIFixAdvancePopupView).GetComponentsInChildren<UILabel>(true);
                Assert.Equal(new[] { "Attack:35", "45" }, popup.Where(l => l.name == "before" || l.name == "after").Take(2).Select(l => l.text));
                UIManager.Instance.CloseView(ViewID.UIFixAdvancePopupView);
                Assert.True(UICamera.Click(FixView("offset/Btn_back").gameObject));
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.UIFixEquip));

                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"r-player1\",\"careerType\":1,\"modeId\":1001,\"level\":2,\"starLevel\":1,\"qualityId\":\"1_1\"}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_FIX_NORM_EQUIP, DataSyn.eSynOpType.UPDATE, FixEquip("f1", 2, 1, 0)));
                s.StepUntil(() => GameData.MainRole.Level == 2 && FixNormEquipDataItemHolder.Instance.getItemList("h1")[0].Level == 2);
                s.Reply(MsgDef.Command.MSG_FIX_EQUIP_REQ, FixReply(fixEquip.RequestType.Open_main_view));
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.Role).transform.Find("offset/tabEquip/Fixeuip").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIFixEquip));
                Assert.True(FixView("offset/Right/Strengthen/Intensify/Tips").gameObject.activeSelf);
                Assert.False(FixView("offset/Right/Strengthen/Intensify/Btn_OneKey").gameObject.activeSelf);
                Assert.False(FixView("offset/Right/Strengthen/SpeciaAdvanced").gameObject.activeSelf);
            }
        }

        // Fix equipment, exp: the hero's exp fix equipment (the server's SYN_FIX_EXP_EQUIP) opens on its exp panel,
        // its exp against its level's need from the exp cost table. A slot of the panel, with no fix exp stone in the bag,
        // opens the stone's item sources (the public data row of the slot's consume type 19); with stones synced, it opens
        // the consume list on them. The picked stone fills the slot, and the upgrade button sends the equipment's
        // Exp_level_up with the stone and its count; on the success (the server has synced level 2) the panel shows level
        // 2's need.
        [Fact]
        public void ExpFixEquipmentLevelsUpWithTheStonesOfItsConsumeList()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                Func<int, string> tome = level => "{\"id\":\"e1\",\"ownerId\":\"h1\",\"cfgId\":\"2\",\"level\":" + level + ",\"quality\":1,\"star\":0,\"slot\":0,\"exp\":20}";
                UnityEngine.Transform role = RoleScreenOnTheHero(s);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_FIX_EXP_EQUIP, DataSyn.eSynOpType.FULL, tome(1)));
                s.StepUntil(() => FixExpEquipDataItemHolder.Instance.getItemList("h1").Count == 1);
                s.Reply(MsgDef.Command.MSG_FIX_EQUIP_REQ, FixReply(fixEquip.RequestType.Open_main_view));
                Assert.True(UICamera.Click(role.Find("offset/tabEquip/Fixeuip").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIFixEquip));
                Assert.Equal("20/100", FixLabel("offset/Right/Strengthen/SpeciaStrengthen/Exp_icon/exp"));
                UnityEngine.GameObject slot = FixView("offset/Right/Strengthen/SpeciaStrengthen/Grid").GetChild(0).gameObject;
                Assert.True(UICamera.Click(slot));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIItemGainWithIcon));
                Assert.EndsWith("Fix Exp Stone: where to get it", ViewChild(ViewID.UIItemGainWithIcon, "offset/part/TxtName").GetComponent<UILabel>().text);
                UIManager.Instance.CloseView(ViewID.UIItemGainWithIcon);

                HeroesGameTests.SyncItem(s, "i1", 801201, 3);
                Assert.True(UICamera.Click(slot));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIFixConsumeListView));
                UnityEngine.Transform stone = ViewChild(ViewID.UIFixConsumeListView, "offset/Scroll View/Grid").GetChild(0);
                Assert.Equal(new[] { "Fix Exp Stone", "+100", "3" }, new[] { "Expname", "Exp/num", "head/number" }.Select(l => stone.Find(l).GetComponent<UILabel>().text));
                Assert.True(UICamera.Click(stone.gameObject));
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.UIFixConsumeListView));

                s.Socket.SetReply(MsgDef.Command.MSG_FIX_EQUIP_REQ, request =>
                {
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYN_FIX_EXP_EQUIP, DataSyn.eSynOpType.UPDATE, tome(2)));
                    return FixReply(fixEquip.RequestType.Exp_level_up);
                });
                Assert.True(UICamera.Click(FixView("offset/Right/Strengthen/SpeciaStrengthen/bottem/Btn_Strengthen").gameObject));
                s.StepUntil(() => FixLabel("offset/Right/Strengthen/SpeciaStrengthen/Exp_icon/exp") == "20/150");
                fixEquip.CommonReqMsg sent = s.Request<fixEquip.CommonReqMsg>(MsgDef.Command.MSG_FIX_EQUIP_REQ);
                Assert.Equal(new object[] { fixEquip.RequestType.Exp_level_up, "h1", "e1" }, new object[] { sent.reqType, sent.ownerId, sent.equipId });
                Assert.Equal(801201, sent.expLevelUpReqParams.selectItem.Single().modelId);
                Assert.Equal(1, sent.expLevelUpReqParams.selectItem.Single().count);
            }
        }

        // Where to get a gear: the hero's second slot wants a white Helmet (700002) the bag lacks, so its info opens
        // on the where-to-get panel, which lists the helmet's stage (10101); the panel's Back closes it, and the info's
        // where-to-get button opens it again.
        [Fact]
        public void AWhiteGearsWhereToGetListsItsStageAndBackClosesIt()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                UnityEngine.Transform role = HeroesGameTests.RoleScreenOnTheHero(s);
                Assert.True(UICamera.Click(role.Find("offset/tabEquip/Equip").GetChild(1).gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.EquipInfo));
                EquipInfoView info = (EquipInfoView)UIManager.Instance.GetView(ViewID.EquipInfo);
                Func<UnityEngine.Transform> stages = () => info.components[EquipInfoLogic.ComponentType.ItemGain].transform.Find("offset/part/Scroll View/Grid");
                Assert.Equal(new[] { "10101" }, stages().Cast<UnityEngine.Transform>().Select(t => t.name));
                UnityEngine.GameObject gain = info.components[EquipInfoLogic.ComponentType.ItemGain];
                Assert.Equal("Helmet: where to get it", gain.transform.Find("offset/part/TxtName").GetComponent<UILabel>().text);

                Assert.True(UICamera.Click(gain.transform.Find("offset/BackBtn").gameObject));
                s.Steps(1);
                Assert.True(gain == null);
                Assert.True(UICamera.Click(info.transform.Find("offset/EquipBtn").gameObject));
                Assert.Equal(new[] { "10101" }, stages().Cast<UnityEngine.Transform>().Select(t => t.name));
            }
        }

        // Back from a where-to-get's stage: the white Helmet's where-to-get row opens stage 1-1's details over the role
        // screen; the details' back shows the gear's info over the role screen again, and the info's close leaves the
        // role screen shown and current.
        [Fact]
        public void AWhiteGearsWhereToGetStageGoesBackToTheRoleScreen()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                UnityEngine.Transform role = HeroesGameTests.RoleScreenOnTheHero(s);
                Assert.True(UICamera.Click(role.Find("offset/tabEquip/Equip").GetChild(1).gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.EquipInfo));
                EquipInfoView info = (EquipInfoView)UIManager.Instance.GetView(ViewID.EquipInfo);
                s.Steps(2); // the row's button is bound at its Start
                Assert.True(UICamera.Click(info.components[EquipInfoLogic.ComponentType.ItemGain].transform.Find("offset/part/Scroll View/Grid/10101/Btn").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.CopyLevelDetailsView));
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.Role));

                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.CopyLevelDetailsView).transform.Find("Intro_BackBt").gameObject));
                Assert.True(UIManager.Instance.IsOnShowing(ViewID.EquipInfo) && UIManager.Instance.IsOnShowing(ViewID.Role));
                Assert.True(UICamera.Click(info.transform.Find("offset/EquipCloseBtn").gameObject));
                Assert.Equal(ViewID.Role, UIManager.Instance.GetCurrentShownViewId());
            }
        }

        // Exchange limit: a good with 2 of its 3 exchanges used lets the buy view raise the count to 1 only, at one
        // piece price.
        [Fact]
        public void TheExchangeCountStopsAtTheExchangesLeft()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncAwakenStore(s, 100, 2);
                UnityEngine.Transform exchange = AwakenPieceExchange(s);
                UnityEngine.Transform good = exchange.Find("offset/Scroll View/Grid").GetChild(0);
                Assert.EndsWith("1/3", good.Find("count").GetComponent<UILabel>().text);
                Assert.True(UICamera.Click(good.gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FragmentBuy));
                Assert.True(UICamera.Click(ViewChild(ViewID.FragmentBuy, "offset/ChangeNum/BtnAdd").gameObject));
                Assert.Equal("1", ViewChild(ViewID.FragmentBuy, "offset/ChangeNum/num").GetComponent<UILabel>().text);
                Assert.Equal("30", ViewChild(ViewID.FragmentBuy, "offset/Buy/Cost").GetComponent<UILabel>().text);
            }
        }
    }
}
