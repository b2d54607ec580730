using System;
using System.Linq;
using GameFramework;
using NSGameData;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Rules of the heroes-and-gear part that the build holds today: the level formula of taoist
    /// magic (value and cost growth per level) and the bond (fetter) change tracking that decides
    /// which activations the role panel and the activation popup still show, and the gear each hero
    /// wears as the server's sync messages keep it.
    /// </summary>
    public class HeroesTests : IDisposable
    {
        [Fact]
        public void TaoistFormulaGrowsByStepAndStretchEveryFewLevels()
        {
            TaoistMagicFormula.ClearCache();
            TaoistMagicFormula f = TaoistMagicFormula.Create(10, 2, 1, 3);

            Assert.Equal(0, f.getValue(0));
            Assert.Equal(new[] { 10, 12, 14, 17, 20, 23, 27 },
                new[] { f.getValue(1), f.getValue(2), f.getValue(3), f.getValue(4), f.getValue(5), f.getValue(6), f.getValue(7) });

            // The per-level cache gives the same values as the plain recursion.
            f.cacheToLevel(50);
            TaoistMagicFormula.ClearCache();
            TaoistMagicFormula plain = TaoistMagicFormula.Create(10, 2, 1, 3);
            Assert.NotSame(f, plain);
            for (int level = 1; level <= 50; level++)
                Assert.Equal(plain.getValue(level), f.getValue(level));
        }

        [Fact]
        public void TaoistFormulaWithoutStretchIsLinearAndRefusesNegativeParameters()
        {
            TaoistMagicFormula.ClearCache();
            TaoistMagicFormula linear = TaoistMagicFormula.Create(5, 3, 100, 0);
            Assert.Equal(5 + 3 * 9, linear.getValue(10));
            Assert.Same(linear, TaoistMagicFormula.Create(5, 3, 100, 0));

            Assert.Throws<Exception>(() => TaoistMagicFormula.Create(5, -1, 0, 1));
        }

        [Fact]
        public void BondChangesTrackFirstActivationsUntilTheRolePanelShowsThem()
        {
            var mgr = new FetterIdChangeMgr();
            mgr.AddFetterChange(new FetterIdChangeInfo(301, FetterType.HeroAndMagic, 0));
            mgr.AddFetterChange(new FetterIdChangeInfo(402, FetterType.HeroAndFixEquip, 401));

            Assert.True(mgr.IsFirstActiveFetter(301));
            Assert.False(mgr.IsFirstActiveFetter(402));
            Assert.False(mgr.IsFirstActiveFetter(999));

            // Upgrades never reach the activation popup; a first activation does, once.
            Assert.False(mgr.GetChangeInfo()[1].CanShowInActiveView());
            Assert.True(mgr.GetChangeInfo()[0].CanShowInActiveView());
            mgr.ShowedInActiveView(301);
            Assert.False(mgr.GetChangeInfo()[0].CanShowInActiveView());

            Assert.True(mgr.IsActiveOrUpgradeByNotShowEffect(402));
            mgr.ShowedEffectInRolePanel(402);
            Assert.False(mgr.IsActiveOrUpgradeByNotShowEffect(402));
            Assert.Single(mgr.GetChangeInfo());
        }

        private static DataSyn.MsgDataSyn GearSync(DataSyn.eSynOpType op, params string[] items)
        {
            var msg = new DataSyn.MsgDataSyn();
            msg.synOpType = op;
            msg.version = 7;
            foreach (string json in items)
                msg.SynData.Add(new DataSyn.SynData { jsonData = json });
            return msg;
        }

        [Fact]
        public void GearSyncKeepsEachHerosEquipmentAndRefusesAnUpdateWithoutItems()
        {
            var holder = new EquipDataHolder();
            Assert.True(holder.SynData(GearSync(DataSyn.eSynOpType.UPDATE_LIST,
                "{\"id\":\"e1\",\"ownerId\":\"h1\",\"modelId\":1001,\"level\":1}",
                "{\"id\":\"e2\",\"ownerId\":\"h1\",\"modelId\":1002,\"level\":3}")));
            Assert.Equal(2, holder.GetEquipNumByUUID("h1"));
            Assert.True(holder.IsHaveEquip("h1", 1002));
            Assert.False(holder.IsHaveEquip("h2", 1002));
            Assert.Equal(0, holder.GetEquipNumByUUID("h2"));

            // Adding an item the hero already wears replaces it instead of wearing it twice.
            Assert.True(holder.SynData(GearSync(DataSyn.eSynOpType.ADD_SINGLE,
                "{\"id\":\"e1\",\"ownerId\":\"h1\",\"modelId\":1001,\"level\":5}")));
            Assert.Equal(2, holder.GetEquipNumByUUID("h1"));
            Assert.Equal(5, holder.GetEquipCopyByUUIDAndModelID("h1", 1001).Level);

            Assert.True(holder.SynData(GearSync(DataSyn.eSynOpType.REMOVE_SINGLE,
                "{\"id\":\"e2\",\"ownerId\":\"h1\",\"modelId\":1002}")));
            Assert.False(holder.IsHaveEquip("h1", 1002));
            Assert.Equal(1, holder.GetEquipNumByUUID("h1"));

            // A single-item update that carries no item is refused and changes nothing.
            Assert.False(holder.SynData(GearSync(DataSyn.eSynOpType.UPDATE_SINGLE)));
            Assert.Equal(1, holder.GetEquipNumByUUID("h1"));
        }

        // The purse the main role holds is what the server's sync messages last set; a cost is
        // refused when the purse falls short, and a currency the rule does not know is refused.
        [Fact]
        public void CostIsRefusedWhenThePurseFallsShort()
        {
            NSGameData.GameData game = NSGameData.GameData.Instance;
            game.MajorDataSynAction(GearSync(DataSyn.eSynOpType.SynOp_Update, "{\"id\":\"u1\",\"coin\":5000,\"gold\":120}"));
            game.UserGameDataSynAction(GearSync(DataSyn.eSynOpType.SynOp_Update, "{\"userId\":\"u1\",\"power\":30}"));

            Assert.True(ItemUtils.IsEnoughMoney(eSpecialItemId.Gold, 120));
            Assert.False(ItemUtils.IsEnoughMoney(eSpecialItemId.Gold, 121));
            Assert.True(ItemUtils.IsEnoughMoney(eSpecialItemId.Coin, 5000));
            Assert.False(ItemUtils.IsEnoughMoney(eSpecialItemId.Coin, 5001));
            Assert.True(ItemUtils.IsEnoughMoney(eSpecialItemId.Power, 30));
            Assert.False(ItemUtils.IsEnoughMoney(eSpecialItemId.Power, 31));
            Assert.False(ItemUtils.IsEnoughMoney(eSpecialItemId.ArenaCoin, 0));
        }

        // Reward text "id~count,...": ids below the special-item range are currencies, the rest
        // items; an entry without a count is skipped.
        [Fact]
        public void RewardTextSplitsIntoCurrenciesAndItems()
        {
            RewardData reward = ItemUtils.GetRewardData("1~1000,2~20,50001~3,7");

            Assert.Equal(new[] { eSpecialItemId.Coin, eSpecialItemId.Gold }, reward.resourceList.ConvertAll(r => r.type));
            Assert.Equal(new[] { 1000, 20 }, reward.resourceList.ConvertAll(r => r.count));
            Assert.Single(reward.itemList);
            Assert.Equal(50001, reward.itemList[0].itemId);
            Assert.Equal(3, reward.itemList[0].count);
        }

        // ---- Jobs from the main city (server stand-in, DataSyn pushes, the game's screens) ----

        /// <summary>
        /// GameSession.InMainCity for a start after another in the same process (FreshProcess first), and
        /// FreshProcess again when the test ends, for the starts of the tests after it.
        /// </summary>
        static GameSession InMainCity()
        {
            FreshProcess();
            s_Started = true;
            return GameSession.InMainCity();
        }

        static bool s_Started;

        public void Dispose()
        {
            if (s_Started) FreshProcess();
            s_Started = false;
        }

        /// <summary>
        /// What the end of the process would clear, as the game starts once a process: the requests the
        /// last session left waiting (their timeout raises the reconnect dialog) and its connection; its
        /// scene and the framework's managers (FrameLoop.Reset forgets them without destroying them, so the
        /// old managers keep their place and no longer update); the UI-thread pump, which initialises once
        /// and keeps the first Main's coroutine; the SDK's init, done once, which the login waits for; the
        /// login server's address, resolved once from the first version reply; and the role's data.
        /// </summary>
        static void FreshProcess()
        {
            NetworkTaskMgr.Instance.CleanTaskList();
            if (AppFacade.Instance.GetManager<NetworkManager>("NetworkManager") != null) NetworkManager.Instance.CloseConnnect();
            foreach (UnityEngine.GameObject go in UnityEngine.Object.FindObjectsOfType<UnityEngine.GameObject>())
                if (go && go.transform.parent == null) UnityEngine.Object.DestroyImmediate(go);
            const System.Reflection.BindingFlags statics = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic;
            Type pump = typeof(MultiTasks.UIThreadEventMgr);
            pump.GetField("cor", statics).SetValue(null, null);
            pump.GetField("initDelegate", statics).SetValue(null, pump.GetField("defaultDelegate", statics).GetValue(null));
            typeof(SDKMgr).GetField("initSDKStatus", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(SDKMgr.GetInstance(), (byte)0);
            LoginServerAddressInfo.GetInstance().Host = string.Empty;
            GameData.Instance.ResetData();
        }

        /// <summary>
        /// The role's own game data, its base info and one hero's, as the game server syncs them
        /// (RoleGameData, RoleBaseData), and runs until the hero is in the game's hero list.
        /// </summary>
        static void SyncHeroes(GameSession s)
        {
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleGameData, DataSyn.eSynOpType.SynOp_Update,
                "{\"userId\":\"r-player1\",\"power\":30}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                "{\"id\":\"r-player1\",\"modeId\":1001,\"level\":10,\"starLevel\":1,\"qualityId\":\"1\"}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                "{\"id\":\"h1\",\"modeId\":2001,\"level\":5,\"starLevel\":1,\"qualityId\":\"1\"}"));
            s.StepUntil(() => GameData.Instance.GetHeroByUUId("h1") != null && GameData.MainRole.TemplateId == "1001_1");
        }

        static void SyncItem(GameSession s, string id, int modelId, int count)
        {
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.ItemBagData, DataSyn.eSynOpType.UPDATE,
                string.Format("{{\"id\":\"{0}\",\"modelId\":{1},\"count\":{2}}}", id, modelId, count)));
            s.StepUntil(() => GameData.Instance.GetItemCountByModelId(modelId) == count);
        }

        // Job 1, heroes: the role button's list (RoleListLogic.Show) lists the main role first, then
        // the synced hero by its table name; a hero whose soul stones reach the summon number is
        // summoned with a HeroCmd request of its model id.
        [Fact]
        public void HeroListShowsTheSyncedHeroesAndSummonsOneFromItsSoulStones()
        {
            using (GameSession s = InMainCity())
            {
                SyncHeroes(s);
                SyncItem(s, "i1", 704002, 10);

                RoleListLogic.Show();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.RoleList) && RoleListLogic.curRoleList.Count == 2);
                Assert.Equal(new[] { "r-player1", "h1" }, RoleListLogic.curRoleList.Select(r => r.UUID));
                Assert.Equal("Spearman", RoleListLogic.curRoleList[1].Name);

                HeroService.MsgHeroResponse reply = new HeroService.MsgHeroResponse();
                reply.eHeroResultType = HeroService.eHeroResultType.eSucceed;
                reply.eventType = HeroService.eHeroType.eSummonHero;
                reply.moderId = "2002";
                s.Reply(MsgDef.Command.HeroCmd, reply);
                // The summon row's click (RoleListLogic.RoleOnClick, Summon) sends what HeroSummon sends.
                RoleListLogic.HeroSummon("2002");
                s.StepUntil(() => s.Count(MsgDef.Command.HeroCmd) == 1);

                HeroService.MsgHeroRequest sent = s.Request<HeroService.MsgHeroRequest>(MsgDef.Command.HeroCmd);
                Assert.Equal(HeroService.eHeroType.eSummonHero, sent.heroType);
                Assert.Equal("2002", sent.heroModelId);
            }
        }

        static string TipText()
        {
            return UIManager.Instance.GetView(ViewID.MsgTips).transform.Find("LblContent").GetComponent<UILabel>().text;
        }

        // Job 3, items and bag: the main view's bag button (MainViewNewCommand "OnClickBtnBackPack",
        // open from level 1) shows the bag over the synced items, each kind from its table's id
        // range; selling sends an ItemBagCmd sell request of the slot and count, and its reply
        // shows the sold tip.
        [Fact]
        public void BagOpensFromTheMainViewKeepsItemsByKindAndSellsOne()
        {
            using (GameSession s = InMainCity())
            {
                SyncHeroes(s);
                SyncItem(s, "i1", 801001, 5);
                SyncItem(s, "i2", 704002, 3);

                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnBackPack");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIItemBag));
                Assert.Equal(new[] { 801001 }, GameData.Instance.GetItemDataByType(ItemBag.EItemTypeDef.ITEM_TYPE_CONSUMABLE).Select(i => i.modelId));
                Assert.Equal(new[] { 704002 }, GameData.Instance.GetItemDataByType(ItemBag.EItemTypeDef.ITEM_TYPE_SOUL_STONE).Select(i => i.modelId));

                ItemBag.MsgItemBagResponse sold = new ItemBag.MsgItemBagResponse();
                sold.eventType = ItemBag.EItemBagEventType.eSellItem;
                s.Reply(MsgDef.Command.ItemBagCmd, sold);
                NetMsg_ItemBag.SellItemRequest(801001, 2, "i1");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips));

                Assert.Equal("Sold", TipText());
                ItemBag.MsgItemBagRequest sent = s.Request<ItemBag.MsgItemBagRequest>(MsgDef.Command.ItemBagCmd);
                Assert.Equal(ItemBag.EItemBagEventType.eSellItem, sent.requestType);
                Assert.Equal("i1", sent.itemUpdateData.Single().dbId);
                Assert.Equal(2, sent.itemUpdateData.Single().count);
            }
        }
    }
}
