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
    [Collection("Game")]
    public class HeroesTests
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
    }

    /// <summary>
    /// The heroes-and-gear jobs in the running game, from the main city: each screen opened as the main view's
    /// button or the role menu opens it, the role's data pushed as the server syncs it, and the requests
    /// answered by the server stand-in.
    /// </summary>
    [Collection("Game")]
    public class HeroesGameTests
    {
        /// <summary>
        /// The role's own game data, its base info and one hero's, as the game server syncs them
        /// (RoleGameData, RoleBaseData), and runs until the hero is in the game's hero list.
        /// </summary>
        internal static void SyncHeroes(GameSession s)
        {
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleGameData, DataSyn.eSynOpType.SynOp_Update,
                "{\"userId\":\"r-player1\",\"power\":30}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                "{\"id\":\"r-player1\",\"careerType\":1,\"modeId\":1001,\"level\":10,\"starLevel\":1,\"qualityId\":\"1_1\"}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                "{\"id\":\"h1\",\"modeId\":2001,\"level\":5,\"starLevel\":1,\"qualityId\":\"1_1\"}"));
            s.StepUntil(() => GameData.Instance.GetHeroByUUId("h1") != null && GameData.MainRole.TemplateId == "1001_1");
        }

        internal static void SyncItem(GameSession s, string id, int modelId, int count)
        {
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.ItemBagData, DataSyn.eSynOpType.UPDATE,
                string.Format("{{\"id\":\"{0}\",\"modelId\":{1},\"count\":{2}}}", id, modelId, count)));
            s.StepUntil(() => GameData.Instance.GetItemCountByModelId(modelId) == count);
        }

        // Heroes: the main view's role button (MainViewNewCommand "OnClickBtnRole") lists the main role first, then
        // the synced hero by its table name; the hero not owned (the Archer) opens the preview on its row (2002_1): its
        // four skills, each one's tip its text, and its growths. A hero whose soul stones reach the summon number is
        // summoned with a HeroCmd request of its model id. The reply opens the gained-hero screen on the hero, its name, first
        // skill with its text and position from its summon row (2002_1); it plays the show skill of the hero's two-star row
        // (2002_2) and then shows its confirm button; the confirm closes the screen.
        [Fact]
        public void HeroListShowsTheSyncedHeroesAndSummonsOneFromItsSoulStones()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncHeroes(s);

                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnRole");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.RoleList) && RoleListLogic.curRoleList.Count == 2);
                Assert.Equal(new[] { "r-player1", "h1" }, RoleListLogic.curRoleList.Select(r => r.UUID));
                Assert.Equal("Spearman", RoleListLogic.curRoleList[1].Name);

                s.Steps(2);
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.RoleList).GetComponentsInChildren<PartRoleListItem>().Single(i => i.name == "roleitem_2002").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.HeroPreview));
                UnityEngine.Transform preview = UIManager.Instance.GetView(ViewID.HeroPreview).transform;
                PartSkillIcon[] skills = preview.Find("offset/JiNeng/Grid").GetComponentsInChildren<PartSkillIcon>();
                Assert.Equal(new[] { "100201_1", "200101_1", "100102_1", "100103_1" }, skills.Select(k => k.Data.SkillId));
                // Each skill's tip, shown while its icon is pressed, gives the skill's text.
                Assert.Equal(new[] { "Shoots an arrow at an enemy far away.", "Rakes an enemy with its claws.", "Spins and hits every enemy around.",
                    "A storm of blades hits every enemy around." }, skills.Select(k =>
                {
                    UICamera.Notify(k.gameObject, "OnPress", true);
                    string text = preview.Find("offset/JiNeng").GetComponentsInChildren<UILabel>().Single(l => l.name == "text1").text;
                    UICamera.Notify(k.gameObject, "OnPress", false);
                    s.Steps(1);
                    return text;
                }).ToArray());
                Assert.Equal(new[] { "HP Growth: [fe7200]2[-] ", "MATK Growth: [fe7200]1.8[-] ", "MDEF Growth: [fe7200]0.8[-] " },
                    preview.Find("offset/ShuXing/Grid").GetComponentsInChildren<UILabel>().Select(l => l.text));
                Assert.True(UICamera.Click(preview.Find("offset/CloseBtn").gameObject));
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.HeroPreview));
                SyncItem(s, "i1", 704002, 10);

                HeroService.MsgHeroResponse reply = new HeroService.MsgHeroResponse();
                reply.eHeroResultType = HeroService.eHeroResultType.SUCCESS;
                reply.eventType = HeroService.eHeroType.SUMMON_HERO;
                reply.moderId = "2002";
                s.Reply(MsgDef.Command.HeroCmd, reply);
                // The summon row's click (RoleListLogic.RoleOnClick, Summon) sends what HeroSummon sends.
                RoleListLogic.HeroSummon("2002");
                s.StepUntil(() => s.Count(MsgDef.Command.HeroCmd) == 1);

                HeroService.MsgHeroRequest sent = s.Request<HeroService.MsgHeroRequest>(MsgDef.Command.HeroCmd);
                Assert.Equal(HeroService.eHeroType.SUMMON_HERO, sent.heroType);
                Assert.Equal("2002", sent.heroModelId);

                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIGainHeroScene));
                UnityEngine.Transform gained = UIManager.Instance.GetView(ViewID.UIGainHeroScene).transform;
                UnityEngine.GameObject sure = gained.Find("SureButton").gameObject;
                Assert.Equal(new[] { "Archer", "Shot", "Shoots an arrow at an enemy far away.", "Back row" }, new[] { "titleLabel",
                    "Container_Right/Discrib_Right/Skill", "Container_Right/Discrib_Right/UniqueSkill", "Container_Left/Discrib_left/Psition/Psitions" }
                    .Select(l => gained.Find(l).GetComponent<UILabel>().text));
                s.StepUntil(() => sure.activeInHierarchy);
                Assert.True(UICamera.Click(sure));
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.UIGainHeroScene));
            }
        }

        // PVE, the spearman's first skill: in stage 1-1 the spearman (hero 2001), its army listing its Spear Thrust
        // (200201_1) alone, so that every blow is the thrust's, releases the skill (effect row 200201, an auto skill) and hits a wolf.
        [Fact]
        public void TheSpearmanReleasesItsSpearThrustInACopyFightAndHitsAWolf()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleGameData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"userId\":\"r-player1\",\"power\":30}"));
                s.StepUntil(() => GameData.MainRole.Power == 30);
                PveBattleGameTests.ChallengeStage(s, "{\"heroList\":[" + PveBattleGameTests.Hero("h1", 2001, 300, "200201_1") + "]}");
                battle.Character spearman = null;
                bool released = false;
                s.StepUntil(() =>
                {
                    spearman = spearman ?? battle.PlayerMgr.Instance.GetPlayerList().Find(u => u.ModelId == 2001);
                    released |= spearman != null && spearman.skillControl.GetCurrent() != null && spearman.skillControl.GetCurrent().GetEffectCfg().Id == 200201;
                    return released && battle.PlayerMgr.Instance.GetMonsterList().Exists(w => w.fightForceControl.Data.curLife < w.fightForceControl.Data.life);
                }, 60);
                BattleRun.Leave(s);
            }
        }

        static string TipText()
        {
            return UIManager.Instance.GetView(ViewID.MsgTips).transform.Find("LblContent").GetComponent<UILabel>().text;
        }

        // Items and bag: the side menu's bag button (open from level 1) shows the bag on its All
        // page, its tab lit, listing the synced items, each kind from its table's id range, each once again
        // after the Consume tab and back; selling
        // sends an ItemBagCmd sell request of the slot and count, and its reply shows the sold tip.
        [Fact]
        public void BagOpensFromTheSideMenuOnTheAllPageAndSellsOne()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncHeroes(s);
                SyncItem(s, "i1", 801003, 5);
                SyncItem(s, "i2", 801004, 1);
                SyncItem(s, "i3", 704001, 3);
                SyncItem(s, "i4", 702001, 1);
                SyncItem(s, "i5", 800001, 1);

                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FixLayerView));
                UnityEngine.Transform menu = UIManager.Instance.GetView(ViewID.FixLayerView).transform.Find("PART_SlideMenu");
                Assert.True(UICamera.Click(menu.Find("PullDown/pulldown").gameObject));
                Assert.True(UICamera.Click(menu.Find("RightMainMenu/backPack").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIItemBag));
                UnityEngine.Transform bag = UIManager.Instance.GetView(ViewID.UIItemBag).transform;
                Assert.Equal("lable_01_h_01", bag.Find("offset/ButtonList/AllBtn").GetComponent<UIButton>().normalSprite);
                System.Func<string[]> cells = () => bag.GetComponentsInChildren<UnityEngine.Transform>()
                    .Select(t => t.name).Where(n => n.StartsWith("Cell_")).OrderBy(n => n).ToArray();
                string[] all = { "Cell_702001", "Cell_704001", "Cell_800001", "Cell_801003", "Cell_801004" };
                Assert.Equal(all, cells());
                Assert.True(UICamera.Click(bag.Find("offset/ButtonList/ConsumeBtn").gameObject));
                Assert.True(UICamera.Click(bag.Find("offset/ButtonList/AllBtn").gameObject));
                Assert.Equal(all, cells());
                Assert.Equal(new[] { 801003, 801004 }, GameData.Instance.GetItemDataByType(ItemBag.EItemTypeDef.ITEM_TYPE_CONSUMABLE).Select(i => i.modelId).OrderBy(i => i));
                Assert.Equal(new[] { 704001 }, GameData.Instance.GetItemDataByType(ItemBag.EItemTypeDef.ITEM_TYPE_SOUL_STONE).Select(i => i.modelId));

                ItemBag.MsgItemBagResponse sold = new ItemBag.MsgItemBagResponse();
                sold.eventType = ItemBag.EItemBagEventType.ItemBag_Sell;
                s.Reply(MsgDef.Command.ItemBagCmd, sold);
                NetMsg_ItemBag.SellItemRequest(801003, 2, "i1");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips));

                Assert.Equal("Sold", TipText());
                CloseTheBag(s);
                ItemBag.MsgItemBagRequest sent = s.Request<ItemBag.MsgItemBagRequest>(MsgDef.Command.ItemBagCmd);
                Assert.Equal(ItemBag.EItemBagEventType.ItemBag_Sell, sent.requestType);
                Assert.Equal("i1", sent.itemUpdateData.Single().dbId);
                Assert.Equal(2, sent.itemUpdateData.Single().count);
            }
        }

        static FightGrowth.UserFightingGrowthSynData Growth(uint fightingRequired, bool hasNextTitle)
        {
            FightGrowth.UserFightingGrowthSynData growth = new FightGrowth.UserFightingGrowthSynData();
            growth.userId = "r-player1";
            growth.currentTitle = "1";
            growth.titleIcon = string.Empty;
            growth.fightingRequired = fightingRequired;
            growth.hasNextTitle = hasNextTitle;
            growth.currentUpKey = "1";
            return growth;
        }

        // Fight growth: the main view's strength button (MainViewNewCommand "OnClickBtn_Strong")
        // asks the server for the growth data and opens the growth view on its reply, which shows the
        // role's fight power (its copy lineup: the role alone) against the next title's requirement. Closed by
        // its close button and opened again, one click of its advance button (its checks passed) sends one
        // title upgrade, and the successful reply opens the reward view with the title's privilege. Its title tab
        // previews the title to reach.
        [Fact]
        public void FightGrowthOpensOnTheServersDataAndUpgradesTheTitle()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncHeroes(s);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleAttrData, DataSyn.eSynOpType.UpdateSingle,
                    "{\"heroId\":\"r-player1\",\"fighting\":1200}"));
                s.StepUntil(() => GameData.GetAttrDatabyDataHolder("r-player1") != null);
                s.Reply(MsgDef.Command.MSG_USER_FIGHTING_GROWTH_DATA, Growth(500, true));
                int upgrades = 0;
                s.Socket.SetReply(MsgDef.Command.MSG_UPGRADE_FIGHTING_TITLE, req =>
                {
                    System.Threading.Interlocked.Increment(ref upgrades);
                    FightGrowth.UpgradeFightingTitleResponse upgraded = new FightGrowth.UpgradeFightingTitleResponse();
                    upgraded.success = true;
                    upgraded.tips = string.Empty;
                    return upgraded;
                });

                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtn_Strong");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FightUpMain));
                UnityEngine.Transform view = UIManager.Instance.GetView(ViewID.FightUpMain).transform;
                Assert.Equal("1200/500", view.Find("offset/FightTab/PromotionCost/Progress/Num").GetComponent<UILabel>().text);
                Assert.True(UICamera.Click(view.Find("offset/CloseBtn").gameObject));
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.FightUpMain));
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtn_Strong");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FightUpMain));

                view = UIManager.Instance.GetView(ViewID.FightUpMain).transform;
                // The title tab previews the title to reach (the growth table's row 1): its privilege, and the arrow to
                // the next title (row 2).
                Assert.True(UICamera.Click(view.Find("offset/ButtonList/BtnTitle").gameObject));
                s.Steps(3);
                Assert.Contains("[000000]Power regained faster[-]", view.Find("offset/TitleTab/PrivilegeScrollView/grid").GetComponentsInChildren<UILabel>().Select(l => l.text));
                Assert.True(view.Find("offset/TitleTab/Rbtn").gameObject.activeSelf);
                Assert.False(view.Find("offset/TitleTab/Lbtn").gameObject.activeSelf);
                Assert.True(UICamera.Click(view.Find("offset/ButtonList/BtnFight").gameObject));
                s.Steps(3);
                Assert.True(UICamera.Click(view.Find("offset/FightTab/PromotionCost/Advance").gameObject));
                // Every request sent is answered before the count is read.
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FightUpAdward) && NetworkTaskMgr.Instance.getLastNetworkTask() == null);
                Assert.Equal(1, upgrades);
                // The reward view shows the title's privilege (its row's).
                Assert.Contains("[00CD00]Power regained faster[-]", UIManager.Instance.GetView(ViewID.FightUpAdward).transform.Find("offset/PrivilegeScroll View/Grid").GetComponentsInChildren<UILabel>(true).Select(l => l.text));
            }
        }

        static FashionService.FashionResponse FashionReply(ErrorService.ErrorType error, int wornSuit)
        {
            FashionService.FashionResponse reply = new FashionService.FashionResponse();
            reply.eventType = FashionService.FashionEventType.buy;
            reply.error = error;
            if (wornSuit != 0)
            {
                reply.fashionCommon = new FashionService.FashionCommon();
                reply.fashionCommon.usedFashion = new FashionService.FashionUsed();
                reply.fashionCommon.usedFashion.SuitId = wornSuit;
            }
            return reply;
        }

        /// <summary>
        /// GameSession.InMainCity with the server's answer to the fashion data the game asks for as it logs in
        /// (FASHION GET: the outfit worn, none), which the fashion view starts from.
        /// </summary>
        internal static GameSession InMainCityWearing(int level = 10)
        {
            GameSession s = GameSession.AtLoginScreen();
            FashionService.FashionResponse worn = FashionReply(ErrorService.ErrorType.SUCCESS, 0);
            worn.fashionCommon = new FashionService.FashionCommon();
            worn.fashionCommon.usedFashion = new FashionService.FashionUsed();
            s.Reply(MsgDef.Command.FASHION, worn);
            s.LogIn("player1", "secret", 7);
            s.AnswerGameLoginWithRole("player1", "Hero1", level, 7);
            s.ClickLoadGame();
            s.StepUntilMainCity();
            return s;
        }

        // Fashion: the main view's fashion button (MainViewNewCommand "OnClickBtnFashion", open
        // from its level and for a role with a career) opens the fashion view; buying a suit to wear at
        // once sends a FASHION buy request, and the reply's worn outfit reaches the fashion usage stream
        // and its success shows the bought tip.
        [Fact]
        public void FashionOpensFromTheMainViewAndBuysASuitToWear()
        {
            using (GameSession s = InMainCityWearing())
            {
                SyncHeroes(s);
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnFashion");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Fashion));

                s.Reply(MsgDef.Command.FASHION, FashionReply(ErrorService.ErrorType.SUCCESS, 101));
                NetMsg_Fashion.SendBuy(101, "7d", null, true);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips));

                Assert.Equal("Bought", TipText());
                Assert.Equal(101, NetMsg_Fashion.FashionUsage.Sample().SuitId);
                FashionService.FashionRequest sent = s.Request<FashionService.FashionRequest>(MsgDef.Command.FASHION);
                Assert.Equal(FashionService.FashionEventType.buy, sent.eventType);
                Assert.Equal(101, sent.fashionId);
                Assert.Equal("7d", sent.buyRenewPlanId);
                Assert.True(sent.wearNow);
            }
        }

        // The fashion view's tabs are one group: after the Wings tab, one click on the Suit tab lists the suits again.
        [Fact]
        public void FashionSuitTabAfterTheWingsTabListsTheSuits()
        {
            using (GameSession s = InMainCityWearing())
            {
                SyncHeroes(s);
                // The role's fashions as the server syncs them: none owned.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.FASHION, DataSyn.eSynOpType.UpdateList));
                s.StepUntil(() => FashionMgr.FashData.FashViewData.WingItemSet(out _, FashionItem.FashSorter).Any());
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnFashion");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Fashion));
                s.Steps(3);
                UnityEngine.Transform view = UIManager.Instance.GetView(ViewID.Fashion).transform;
                Func<string[]> listed = () => view.Find("scrollView/Grid").Cast<UnityEngine.Transform>().Where(c => c.gameObject.activeSelf)
                    .Select(c => System.Text.RegularExpressions.Regex.Replace(c.Find("offset/Name").GetComponent<UILabel>().text, @"\[[^\]]*\]", "")).OrderBy(n => n).ToArray();

                Assert.True(UICamera.Click(view.Find("Tabs/Wings").gameObject));
                s.Steps(3);
                Assert.Equal(new[] { "Plain wings" }, listed());
                Assert.True(UICamera.Click(view.Find("Tabs/Suit").gameObject));
                s.Steps(3);
                Assert.Equal(new[] { "Plain suit", "Red suit" }, listed());
                Assert.True(view.Find("Tabs/Suit").GetComponent<UIToggle>().value);
                Assert.False(view.Find("Tabs/Wings").GetComponent<UIToggle>().value);
            }
        }

        // A purchase the server refuses for want of gold shows the error table's text for its code,
        // and the outfit worn stays as it was.
        [Fact]
        public void FashionBuyRefusedForGoldShowsTheErrorsText()
        {
            using (GameSession s = InMainCityWearing())
            {
                SyncHeroes(s);
                FashionService.FashionUsed worn = NetMsg_Fashion.FashionUsage.Sample();
                s.Reply(MsgDef.Command.FASHION, FashionReply(ErrorService.ErrorType.NOT_ENOUGH_GOLD, 0));
                NetMsg_Fashion.SendBuy(102, "7d", null);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips));

                Assert.Equal("Not enough gold", TipText());
                Assert.Same(worn, NetMsg_Fashion.FashionUsage.Sample());
            }
        }

        // Experience items used on a hero the server holds at the highest level: the HeroCmd request names
        // the hero and the item, and the refusal shows the max-level text instead of the upgrade.
        [Fact]
        public void ExperienceRefusedAtTheHighestLevelShowsTheMaxLevelText()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncHeroes(s);
                HeroService.MsgHeroResponse refused = new HeroService.MsgHeroResponse();
                refused.eHeroResultType = HeroService.eHeroResultType.eMaxLevel;
                refused.eventType = HeroService.eHeroType.USE_EXP;
                s.Reply(MsgDef.Command.HeroCmd, refused);
                HeroService.TagUseItem pill = new HeroService.TagUseItem();
                pill.soltId = 3;
                pill.number = 2;
                NetMsg_Hero.UseExp("h1", pill);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips));

                Assert.Equal("The hero is at the highest level", TipText());
                HeroService.MsgHeroRequest sent = s.Request<HeroService.MsgHeroRequest>(MsgDef.Command.HeroCmd);
                Assert.Equal(HeroService.eHeroType.USE_EXP, sent.heroType);
                Assert.Equal("h1", sent.heroId);
                Assert.Equal(3, sent.tagUseItem.Single().soltId);
                Assert.Equal(2, sent.tagUseItem.Single().number);
            }
        }

        // A hero reply that does not decode as MsgHeroResponse (its result field sent as text) reaches the
        // handlers as null (ProtobufHelper logs the decode error): the use-exp answer and the hero-data push
        // then do nothing more, and the decode's error is the only one logged.
        [ProtoBuf.ProtoContract]
        class HeroReplyOfAnUnknownResult : ProtoBuf.Extensible
        {
            [ProtoBuf.ProtoMember(2)]
            public string eHeroResultType = "99";
        }

        [Fact]
        public void AHeroReplyThatDoesNotDecodeIsLeftAlone()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncHeroes(s);
                int errors = UnityEngine.Debug.ErrorCount;
                s.Reply(MsgDef.Command.HeroCmd, new HeroReplyOfAnUnknownResult());
                NetMsg_Hero.UseExp("h1", new HeroService.TagUseItem { soltId = 3, number = 1 });
                s.StepUntil(() => UnityEngine.Debug.ErrorCount > errors);
                Assert.Equal(errors + 1, UnityEngine.Debug.ErrorCount);

                s.Socket.Push(MsgDef.Command.HeroData, new HeroReplyOfAnUnknownResult());
                s.StepUntil(() => UnityEngine.Debug.ErrorCount > errors + 1);
                Assert.Equal(errors + 2, UnityEngine.Debug.ErrorCount);
            }
        }

        // Sprite attach: the strengthen way's view (SpriteAttachMainLogic.ShowView, as GotoUtil's
        // TO_STRENGTHEN and the role view open it) opens on the main role and its first sprite; a sprite the
        // server has not synced as unlocked shows level 1 against its cost table row and its unlock
        // conditions (the role's level and quality against the sprite's, met in green). The unlock the
        // sprite's display raises sends the SpriteAttachRequest of the role's model and the sprite.
        [Fact]
        public void SpriteAttachShowsALockedSpritesConditionsAndSendsItsUnlock()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncHeroes(s);
                SpriteAttachMainLogic.Instance.ShowView(null);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_SpriteAttach));
                UILabel[] labels = UIManager.Instance.GetView(ViewID.UI_SpriteAttach).GetComponentsInChildren<UILabel>(true);
                Assert.Equal("0/120", labels.First(label => label.name == "num" && label.transform.parent.name == "Progress").text);
                Assert.Equal(new[] { "1: [25ae00]Role level 1[-]", "2: [25ae00]Quality White[-]" },
                    labels.Where(label => label.name == "Att" && label.gameObject.activeInHierarchy).Select(label => label.text));

                SpriteAttach.SpriteAttachResponse unlocked = new SpriteAttach.SpriteAttachResponse();
                unlocked.reslutType = SpriteAttach.eSpriteAttachResultType.Success;
                s.Reply(MsgDef.Command.SpriteAttachRequest, unlocked);
                UIEventSystem.UIEventMgr.Raise(SpriteAttachToLogicEvent.SendUnlock.ToString(), 1);
                s.StepUntil(() => s.Count(MsgDef.Command.SpriteAttachRequest) == 1);
                SpriteAttach.SpriteAttachRequest sent = s.Request<SpriteAttach.SpriteAttachRequest>(MsgDef.Command.SpriteAttachRequest);
                Assert.Equal(SpriteAttach.eSpriteAttachRequestType.Unlock, sent.requestType);
                Assert.Equal(1001, sent.heroModelId);
                Assert.Equal(1, sent.spriteAttachId);
            }
        }

        // Equipment (the rule its wear rests on): wearing the equipment of a hero's slot sends the
        // EQUIP wear request of the hero and the slot; a wear the server refuses for want of gold shows the
        // error table's text for its code.
        [Fact]
        public void EquipmentWearRefusedForGoldShowsTheErrorsText()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncHeroes(s);
                EquipService.EquipResponse refused = new EquipService.EquipResponse();
                refused.eventType = EquipService.EquipEventType.Wear_Equip;
                refused.error = ErrorService.ErrorType.NOT_ENOUGH_GOLD;
                s.Reply(MsgDef.Command.EQUIP, refused);
                NetMsg_Equip.SendWearEquipment("h1", 2);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips));

                Assert.Equal("Not enough gold", TipText());
                EquipService.EquipRequest sent = s.Request<EquipService.EquipRequest>(MsgDef.Command.EQUIP);
                Assert.Equal(EquipService.EquipEventType.Wear_Equip, sent.eventType);
                Assert.Equal("h1", sent.roleId);
                Assert.Equal(2, sent.equipIndex);
            }
        }

        /// <summary>
        /// The team's totals the game server syncs as the role logs in (Comm_USER_FIGHT_INFO), which the role screen reads.
        /// </summary>
        internal static void SyncTeamTotals(GameSession s)
        {
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.Comm_USER_FIGHT_INFO, DataSyn.eSynOpType.SOT_UpdateSingle,
                "{\"fightingTeam\":300,\"fightingAll\":300,\"startAll\":2,\"openCardEvaluation\":false}"));
            foreach (string hero in new[] { "r-player1", "h1" })
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleAttrData, DataSyn.eSynOpType.UpdateSingle,
                    "{\"heroId\":\"" + hero + "\",\"fighting\":150,\"roleBaseTotalData\":{\"life\":1000},\"totalData\":{\"life\":1000}}"));
            s.StepUntil(() => FSUserHeroGlobalDataHolder.Instance.Get() != null && GameData.GetAttrDatabyDataHolder("h1") != null);
        }

        /// <summary>
        /// The hero menu's way to a hero (GotoUtil TO_HERO opens the role screen on the main role, its next button
        /// turns to the next hero of the list): the role screen showing the synced hero h1.
        /// </summary>
        internal static UnityEngine.Transform RoleScreenOnTheHero(GameSession s)
        {
            SyncHeroes(s);
            SyncTeamTotals(s);
            GotoUtil.GoToView(GoToType.TO_HERO);
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Role));
            UnityEngine.Transform role = UIManager.Instance.GetView(ViewID.Role).transform;
            UICamera.Click(role.Find("offset/NextBtn").gameObject);
            s.StepUntil(() => role.Find("offset/name/MercName/Label").GetComponent<UILabel>().text.Contains("Spearman"));
            return role;
        }

        static HeroService.MsgHeroResponse HeroReply(HeroService.eHeroType type, HeroService.eHeroResultType result)
        {
            HeroService.MsgHeroResponse reply = new HeroService.MsgHeroResponse();
            reply.eventType = type;
            reply.eHeroResultType = result;
            return reply;
        }

        // Heroes, experience: the hero menu (GotoUtil TO_HERO) opens the role screen on the main role, its
        // next button turns to the hero, and its exp button opens the fast upgrade on that hero; a click on the exp
        // pill sends the HeroCmd use-exp request of the hero and one pill, and the success reply shows the level and
        // exp the server has synced. The one-key upgrade asks HERO_C for the experience all the pills give.
        [Fact]
        public void ExperiencePillsRaiseTheHerosLevelOnTheFastUpgrade()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncItem(s, "i1", 801001, 5);
                UnityEngine.Transform role = RoleScreenOnTheHero(s);
                UICamera.Click(role.Find("offset/name/exp/Button").gameObject);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FastUpgrade));
                FastUpgradeView view = (FastUpgradeView)UIManager.Instance.GetView(ViewID.FastUpgrade);
                Assert.Equal("h1", view.selectedRoleItem.role.UUID);

                // The server syncs the hero's new level and experience, then answers.
                s.Socket.SetReply(MsgDef.Command.HeroCmd, request =>
                {
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                        "{\"id\":\"h1\",\"modeId\":2001,\"level\":6,\"exp\":100,\"starLevel\":1,\"qualityId\":\"1_1\"}"));
                    HeroService.MsgHeroResponse used = HeroReply(HeroService.eHeroType.USE_EXP, HeroService.eHeroResultType.SUCCESS);
                    used.moderId = "h1";
                    return used;
                });
                UICamera.Click(view.transform.Find("offset/Baoshi").GetChild(0).Find("bg").gameObject);
                UnityEngine.Transform row = view.selectedRoleItem.transform;
                s.StepUntil(() => s.Count(MsgDef.Command.HeroCmd) == 1 && row.Find("bg/Lv_bg/99").GetComponent<UILabel>().text == "6");

                HeroService.MsgHeroRequest sent = s.Request<HeroService.MsgHeroRequest>(MsgDef.Command.HeroCmd);
                Assert.Equal(HeroService.eHeroType.USE_EXP, sent.heroType);
                Assert.Equal("h1", sent.heroId);
                Assert.Equal(801001, sent.tagUseItem.Single().soltId);
                Assert.Equal(1, sent.tagUseItem.Single().number);
                Assert.Equal("100/480", row.Find("Jindutiao/Label").GetComponent<UILabel>().text);

                HeroService.MsgHeroResponse all = HeroReply(HeroService.eHeroType.GET_EXP, HeroService.eHeroResultType.SUCCESS);
                all.maxUseExp = new HeroService.MaxUseExpRes { level = 8, incrExp = 50, costNum = 4 };
                s.Reply(MsgDef.Command.HERO_C, all);
                UICamera.Click(view.transform.Find("offset/Btn_OneKeyGrowUp").gameObject);
                s.StepUntil(() => s.Count(MsgDef.Command.HERO_C) == 1);
                Assert.Equal(HeroService.eHeroType.GET_EXP, s.Request<HeroService.MsgHeroRequest>(MsgDef.Command.HERO_C).heroType);
                Assert.Equal("h1", s.Request<HeroService.MsgHeroRequest>(MsgDef.Command.HERO_C).heroId);
            }
        }

        // Heroes, experience preview: a hero with no exp yet in its level 5 (the player is level 10) is far from the
        // cap; a click on the exp pill previews it on the hero's row and sends the pill without the cap tip.
        [Fact]
        public void APillOnAHeroWithNoExpInItsLevelShowsNoCapTip()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncItem(s, "i1", 801001, 5);
                UnityEngine.Transform role = RoleScreenOnTheHero(s);
                UICamera.Click(role.Find("offset/name/exp/Button").gameObject);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FastUpgrade));
                FastUpgradeView view = (FastUpgradeView)UIManager.Instance.GetView(ViewID.FastUpgrade);
                s.Socket.SetReply(MsgDef.Command.HeroCmd, request =>
                {
                    HeroService.MsgHeroResponse used = HeroReply(HeroService.eHeroType.USE_EXP, HeroService.eHeroResultType.SUCCESS);
                    used.moderId = "h1";
                    return used;
                });

                UICamera.Click(view.transform.Find("offset/Baoshi").GetChild(0).Find("bg").gameObject);
                s.StepUntil(() => s.Count(MsgDef.Command.HeroCmd) == 1);
                s.Steps(5);
                Assert.Equal("5", view.selectedRoleItem.transform.Find("bg/Lv_bg/99").GetComponent<UILabel>().text);
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.MsgTips));
            }
        }

        static void SyncHeroAttributes(GameSession s, string hero, int fighting, int life)
        {
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleAttrData, DataSyn.eSynOpType.UpdateSingle,
                string.Format("{{\"heroId\":\"{0}\",\"fighting\":{1},\"roleBaseTotalData\":{{\"life\":{2}}},\"totalData\":{{\"life\":{2}}}}}", hero, fighting, life)));
        }

        // Heroes, advance: a hero wearing the six pieces of its quality advances from the role screen's advance
        // button with an EQUIP advance request; on its success (the server has synced the next quality and the new
        // attributes) the pieces fly off and the advance result shows life and fight power before and after.
        [Fact]
        public void AHeroWearingItsSixPiecesAdvancesAndTheResultShowsItsGain()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                UnityEngine.Transform role = RoleScreenOnTheHero(s);
                string[] worn = Enumerable.Range(0, 6).Select(i => string.Format(
                    "{{\"id\":\"e{0}\",\"ownerId\":\"h1\",\"modelId\":{1},\"level\":1}}", i, 700001 + i)).ToArray();
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.EquipData, DataSyn.eSynOpType.UPDATE_LIST, worn));
                s.StepUntil(() => GameData.Instance.GetHeroByUUId("h1").GetEquipNum() == 6);

                s.Socket.SetReply(MsgDef.Command.EQUIP, request =>
                {
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                        "{\"id\":\"h1\",\"modeId\":2001,\"level\":5,\"starLevel\":1,\"qualityId\":\"1_2\"}"));
                    SyncHeroAttributes(s, "h1", 200, 1400);
                    EquipService.EquipResponse advanced = new EquipService.EquipResponse();
                    advanced.eventType = EquipService.EquipEventType.Advance;
                    advanced.error = ErrorService.ErrorType.SUCCESS;
                    return advanced;
                });
                UICamera.Click(role.Find("offset/tabEquip/SmeltingBtn").gameObject);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_AdvancedSuccess));

                EquipService.EquipRequest sent = s.Request<EquipService.EquipRequest>(MsgDef.Command.EQUIP);
                Assert.Equal(EquipService.EquipEventType.Advance, sent.eventType);
                Assert.Equal("h1", sent.roleId);
                UnityEngine.Transform grid = UIManager.Instance.GetView(ViewID.UI_AdvancedSuccess).transform.Find("offset/table/Grid");
                Assert.Equal(new[] { "1000>1400", "150>200" }, Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i))
                    .Select(row => row.Find("BeforeAttri").GetComponent<UILabel>().text + ">" + row.Find("AfterAttri").GetComponent<UILabel>().text));
            }
        }

        static SkillService.SkillResponse SkillPoints(SkillService.SkillEventType type, int points)
        {
            SkillService.SkillResponse reply = new SkillService.SkillResponse();
            reply.eventType = type;
            reply.remainSkillPoints = points;
            reply.remainSeconds = 60;
            reply.recoverSkillPoints = 1;
            return reply;
        }

        // Heroes, skills: the role screen asks for the skill points as it opens (SKILL_GENERAL_REQUEST query,
        // capped by the hero privileges the server pushes); on the skill tab the upgrade button of the hero's synced
        // skill spends the last point, which sends the SKILL_GENERAL_REQUEST add of the hero and the skill at once, and
        // the row floats the skill's gain over its level-1 row and shows the skill a level up (the server syncs the upgraded
        // skill before its reply, which redraws the row) and the next level's fee from its table; the upgraded skill's tip
        // gives what its level gives.
        [Fact]
        public void ASkillUpgradeSpendsThePointAndSendsTheUpgrade()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Reply(MsgDef.Command.SKILL_GENERAL_REQUEST, SkillPoints(SkillService.SkillEventType.QUERY, 1));
                Privilege.AllPrivilege privileges = new Privilege.AllPrivilege();
                privileges.hero = new Privilege.PrivilegeProperty();
                privileges.hero.kv.Add(new Privilege.PrivilegeValue { name = "SKILL_POINT_MAX", value = "10" });
                s.Socket.Push(MsgDef.Command.SYS_PRIVILEGE, privileges);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"coin\":5000,\"gold\":100}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.ItemSkillData, DataSyn.eSynOpType.SynList,
                    "{\"id\":\"s1\",\"ownerId\":\"h1\",\"skillId\":\"200201_1\",\"level\":1,\"order\":0}"));
                UnityEngine.Transform role = RoleScreenOnTheHero(s);
                UILabel points = role.Find("offset/tabSkill/SkillPointInfo/SkillPoint").GetComponent<UILabel>();
                PartSkillCell cell = role.Find("offset/tabSkill/ScrollView/SkillList").GetChild(0).GetComponent<PartSkillCell>();
                s.StepUntil(() => points.text == "1" && cell.skill != null && cell.skill.OwnerId == "h1");

                Assert.True(UICamera.Click(role.Find("offset/skillBtn").gameObject));
                s.StepUntil(() => role.Find("offset/tabSkill").gameObject.activeInHierarchy);
                s.Socket.SetReply(MsgDef.Command.SKILL_GENERAL_REQUEST, req =>
                {
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.ItemSkillData, DataSyn.eSynOpType.SynSingleUpdate,
                        "{\"id\":\"s1\",\"ownerId\":\"h1\",\"skillId\":\"200201_2\",\"level\":2,\"order\":0}"));
                    return SkillPoints(SkillService.SkillEventType.ADD, 0);
                });
                Assert.True(UICamera.Click(cell.transform.Find("upgradeHeroBtn").gameObject));
                // The row floats the level-2 row's gain over the level-1 row's (skill 200201_2 over 200201_1).
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FloatTips)
                    && UIManager.Instance.GetView(ViewID.FloatTips).GetComponentsInChildren<UILabel>().Any(l => l.text == "Life +100"));
                // The upgrade sent and the server's answer read (no request left waiting).
                s.StepUntil(() => s.Request<SkillService.SkillRequest>(MsgDef.Command.SKILL_GENERAL_REQUEST).eventType == SkillService.SkillEventType.ADD
                    && NetworkTaskMgr.Instance.getLastNetworkTask() == null);

                SkillService.SkillRequest sent = s.Request<SkillService.SkillRequest>(MsgDef.Command.SKILL_GENERAL_REQUEST);
                Assert.Equal(SkillService.SkillEventType.ADD, sent.eventType);
                Assert.Equal("h1", sent.heroId);
                Assert.Equal(200201, sent.updateSkillList.Single().skillId);
                Assert.Equal(1, sent.updateSkillList.Single().additiveLevel);
                Assert.Equal("Lv.2", cell.transform.Find("skillLevel").GetComponent<UILabel>().text);
                Assert.Equal("0", points.text);
                Assert.Equal("200", cell.transform.Find("Label").GetComponent<UILabel>().text);
                // The upgraded skill's tip, shown while its icon is pressed, gives on its second line what the level gives.
                UICamera.Notify(cell.Icon.gameObject, "OnPress", true);
                Assert.Equal("Life +100", cell.Icon.GetComponentsInChildren<UILabel>().Single(l => l.name == "text2").text);
                UICamera.Notify(cell.Icon.gameObject, "OnPress", false);
            }
        }

        // The main role's skill upgrade (the role screen opens on the main role) reserves the fee of the
        // main player's fee row (1_0_1: 300), not the heroes' row (0_0_1: 100).
        [Fact]
        public void TheMainRolesSkillUpgradeReservesThePlayersFee()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Reply(MsgDef.Command.SKILL_GENERAL_REQUEST, SkillPoints(SkillService.SkillEventType.QUERY, 2));
                Privilege.AllPrivilege privileges = new Privilege.AllPrivilege();
                privileges.hero = new Privilege.PrivilegeProperty();
                privileges.hero.kv.Add(new Privilege.PrivilegeValue { name = "SKILL_POINT_MAX", value = "10" });
                s.Socket.Push(MsgDef.Command.SYS_PRIVILEGE, privileges);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"coin\":5000,\"gold\":100}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.ItemSkillData, DataSyn.eSynOpType.SynList,
                    "{\"id\":\"s0\",\"ownerId\":\"r-player1\",\"skillId\":\"200201_1\",\"level\":1,\"order\":0}"));
                SyncHeroes(s);
                SyncTeamTotals(s);
                GotoUtil.GoToView(GoToType.TO_HERO);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Role));
                UnityEngine.Transform role = UIManager.Instance.GetView(ViewID.Role).transform;
                UILabel points = role.Find("offset/tabSkill/SkillPointInfo/SkillPoint").GetComponent<UILabel>();
                PartSkillCell cell = role.Find("offset/tabSkill/ScrollView/SkillList").GetChild(0).GetComponent<PartSkillCell>();
                s.StepUntil(() => points.text == "2" && cell.skill != null && cell.skill.OwnerId == "r-player1");

                Assert.True(UICamera.Click(role.Find("offset/skillBtn").gameObject));
                s.StepUntil(() => role.Find("offset/tabSkill").gameObject.activeInHierarchy);
                Assert.True(UICamera.Click(cell.transform.Find("upgradeHeroBtn").gameObject));
                s.StepUntil(() => points.text == "1");
                Assert.Equal(300, UpgradeSkillBufferData.instance.GetSkillCost());
                Assert.Equal(4700, UpgradeSkillBufferData.instance.GetRestCoin());
            }
        }

        // The Archer (hero 2002, opened from the role list's row) has learned its Shot (100201_1, of
        // property 1); pressed in the Skill tab, its tip's third line names the property from the magic property table.
        [Fact]
        public void TheArchersLearnedShotTipNamesItsProperty()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncHeroes(s);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"h2\",\"modeId\":2002,\"level\":5,\"starLevel\":1,\"qualityId\":\"1_1\"}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.ItemSkillData, DataSyn.eSynOpType.SynList,
                    "{\"id\":\"s2\",\"ownerId\":\"h2\",\"skillId\":\"100201_1\",\"level\":1,\"order\":0}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleAttrData, DataSyn.eSynOpType.UpdateSingle,
                    "{\"heroId\":\"h2\",\"fighting\":100,\"roleBaseTotalData\":{\"life\":800},\"totalData\":{\"life\":800}}"));
                SyncTeamTotals(s);
                s.StepUntil(() => GameData.GetAttrDatabyDataHolder("h2") != null && GameData.Instance.GetHeroSkillList("h2").Count == 1);
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnRole");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.RoleList) && RoleListLogic.curRoleList.Count == 3);
                s.Steps(2);
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.RoleList).GetComponentsInChildren<PartRoleListItem>().Single(i => i.name == "roleitem_2002").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Role));
                UnityEngine.Transform role = UIManager.Instance.GetView(ViewID.Role).transform;
                Assert.True(UICamera.Click(role.Find("offset/skillBtn").gameObject));
                PartSkillCell cell = role.Find("offset/tabSkill/ScrollView/SkillList").GetChild(0).GetComponent<PartSkillCell>();
                s.StepUntil(() => role.Find("offset/tabSkill").gameObject.activeInHierarchy && cell.skill != null && cell.skill.OwnerId == "h2");

                UICamera.Notify(cell.Icon.gameObject, "OnPress", true);
                UILabel third = cell.Icon.GetComponentsInChildren<UILabel>().Single(l => l.name == "text3");
                Assert.Equal("Sharp", third.transform.Find("Sprite/text").GetComponent<UILabel>().text);
                UICamera.Notify(cell.Icon.gameObject, "OnPress", false);
            }
        }

        // With no skill points left (and the hero privilege SKILL_POINT_NUM on), the Skill tab's buy
        // button asks with the skill point table's first purchase (10 points for 20 gold); yes sends the
        // SKILL_GENERAL_REQUEST buy, and the server's answer (gold and purchases synced first) gives the points.
        [Fact]
        public void WithNoSkillPointsTheBuyButtonAsksTheTablesPriceAndSendsTheBuy()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Reply(MsgDef.Command.SKILL_GENERAL_REQUEST, SkillPoints(SkillService.SkillEventType.QUERY, 0));
                Privilege.AllPrivilege privileges = new Privilege.AllPrivilege { hero = new Privilege.PrivilegeProperty() };
                privileges.hero.kv.Add(new Privilege.PrivilegeValue { name = "SKILL_POINT_MAX", value = "10" });
                privileges.hero.kv.Add(new Privilege.PrivilegeValue { name = "SKILL_POINT_NUM", value = "10" });
                s.Socket.Push(MsgDef.Command.SYS_PRIVILEGE, privileges);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"coin\":5000,\"gold\":100}"));
                UnityEngine.Transform role = RoleScreenOnTheHero(s);
                Assert.True(UICamera.Click(role.Find("offset/skillBtn").gameObject));
                UILabel points = role.Find("offset/tabSkill/SkillPointInfo/SkillPoint").GetComponent<UILabel>();
                UnityEngine.GameObject buy = role.Find("offset/tabSkill/buySkillBtn").gameObject;
                s.StepUntil(() => points.text == "0" && buy.activeInHierarchy && GameData.MainRole.Gold == 100
                    && Privilege.PrivilegeDataMgr.CheckIsEnable(Privilege.HeroPrivilegeNames.SKILL_POINT_NUM, false));

                Assert.True(UICamera.Click(buy));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                UnityEngine.Transform box = UIManager.Instance.GetView(ViewID.UIMsgBox).transform;
                Assert.Equal("Buy [caa787]10[-] skill points for [caa787]20[-] gold?", box.Find("offset/content").GetComponent<UILabel>().text);
                s.Socket.SetReply(MsgDef.Command.SKILL_GENERAL_REQUEST, req =>
                {
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                        "{\"id\":\"r-player1\",\"coin\":5000,\"gold\":80}"));
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleGameData, DataSyn.eSynOpType.SynOp_Update,
                        "{\"userId\":\"r-player1\",\"power\":30,\"buySkillTimes\":1}"));
                    return SkillPoints(SkillService.SkillEventType.BUY_POINT, 10);
                });
                Assert.True(UICamera.Click(box.Find("offset/RightButton").gameObject));
                s.StepUntil(() => points.text == "10");

                Assert.Equal(SkillService.SkillEventType.BUY_POINT, s.Request<SkillService.SkillRequest>(MsgDef.Command.SKILL_GENERAL_REQUEST).eventType);
                Assert.Equal(1, GameData.MainRole.BuyHeroSkillTimes);
            }
        }

        /// <summary>
        /// The bag's close button, as a player leaves the bag: the bag drops what it listens to (item use and sale
        /// events), which a later game in this process would otherwise still call.
        /// </summary>
        internal static void CloseTheBag(GameSession s)
        {
            Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UIItemBag).transform.Find("offset/FanHui").gameObject));
            s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.UIItemBag));
        }

        internal static UnityEngine.GameObject BagButton(string name)
        {
            return UIManager.Instance.GetView(ViewID.UIItemBag).GetComponentsInChildren<UIButton>(true).First(b => b.name == name).gameObject;
        }

        // Items, use: the bag opens on its one item, a gift pack, selected; its use button (the detail button a
        // usable pack labels) sends the ItemBagCmd use request of the pack's slot and one pack, and the pack the server
        // then syncs as spent leaves the bag.
        [Fact]
        public void AGiftPackIsUsedFromTheBag()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncHeroes(s);
                SyncItem(s, "g1", 801002, 2);
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnBackPack");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIItemBag));

                s.Socket.SetReply(MsgDef.Command.ItemBagCmd, request =>
                {
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.ItemBagData, DataSyn.eSynOpType.UPDATE,
                        "{\"id\":\"g1\",\"modelId\":801002,\"count\":1}"));
                    ItemBag.MsgItemBagResponse used = new ItemBag.MsgItemBagResponse();
                    used.eventType = ItemBag.EItemBagEventType.UseItem;
                    return used;
                });
                Assert.True(UICamera.Click(BagButton("EquipDetailComposeBtn")));
                s.StepUntil(() => s.Count(MsgDef.Command.ItemBagCmd) == 1 && GameData.Instance.GetItemCountByModelId(801002) == 1);

                ItemBag.MsgItemBagRequest sent = s.Request<ItemBag.MsgItemBagRequest>(MsgDef.Command.ItemBagCmd);
                Assert.Equal(ItemBag.EItemBagEventType.UseItem, sent.requestType);
                Assert.Equal("g1", sent.useItemInfo.dbId);
                Assert.Equal(1, sent.useItemInfo.count);
                CloseTheBag(s);
            }
        }

        // Items, compose: the bag opens on its one item, an attack gem, whose detail button composes; the compose
        // view shows what three gems make and its coin cost, and its compose button sends the ItemBagCmd compose
        // request of one compose from that gem; the success closes the view with the composed tip.
        [Fact]
        public void ThreeGemsComposeIntoTheNextFromTheBag()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncHeroes(s);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"coin\":5000,\"gold\":100}"));
                SyncItem(s, "m1", 800001, 3);
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnBackPack");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIItemBag));

                Assert.True(UICamera.Click(BagButton("EquipDetailComposeBtn")));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIItemCompose));
                UnityEngine.Transform compose = UIManager.Instance.GetView(ViewID.UIItemCompose).transform;
                Assert.Equal("100", compose.Find("offset/Cost").GetComponent<UILabel>().text);

                ItemBag.MsgItemBagResponse composed = new ItemBag.MsgItemBagResponse();
                composed.eventType = ItemBag.EItemBagEventType.ItemBag_Compose;
                s.Reply(MsgDef.Command.ItemBagCmd, composed);
                Assert.True(UICamera.Click(compose.Find("offset/ComposeBtn").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips) && !UIManager.Instance.IsOnShowing(ViewID.UIItemCompose));

                Assert.Equal("Composed", TipText());
                ItemBag.MsgItemBagRequest sent = s.Request<ItemBag.MsgItemBagRequest>(MsgDef.Command.ItemBagCmd);
                Assert.Equal(ItemBag.EItemBagEventType.ItemBag_Compose, sent.requestType);
                Assert.Equal(800001, sent.compose.Single().mateId);
                Assert.Equal(1, sent.compose.Single().composeCount);
                CloseTheBag(s);
            }
        }

        // Items, gain ways: the bag opens on its one item, ore that is not for use, whose detail button opens the
        // item's gain ways: its name and, with no copy, trial or shop to list, the gain text of its table row.
        [Fact]
        public void AnItemNotForUseShowsItsGainWaysFromTheBag()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncHeroes(s);
                SyncItem(s, "o1", 801003, 4);
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnBackPack");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIItemBag));

                Assert.True(UICamera.Click(BagButton("EquipDetailComposeBtn")));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIItemGainWithIcon));
                UnityEngine.Transform part = UIManager.Instance.GetView(ViewID.UIItemGainWithIcon).transform.Find("offset/part");
                Assert.EndsWith("Iron Ore: where to get it", part.Find("TxtName").GetComponent<UILabel>().text);
                Assert.Equal("Mined in the hills", part.Find("Label_Gain").GetComponent<UILabel>().text);
                UIManager.Instance.CloseView(ViewID.UIItemGainWithIcon);
                CloseTheBag(s);
            }
        }

        // Items, treasure box: the bag opens on its chests, and the silver keys the server then syncs decide how
        // many the treasure box view offers to open at once (one key a chest, by the item use table); that button
        // sends the ItemBagCmd use request of the chests' slot and that count.
        [Fact]
        public void ChestsOpenAsManyAsTheKeysAllow()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncHeroes(s);
                SyncItem(s, "c1", 801004, 3);
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnBackPack");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIItemBag));
                SyncItem(s, "k1", 801005, 2);

                Assert.True(UICamera.Click(BagButton("EquipDetailComposeBtn")));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_UseTreasureBox));
                UnityEngine.Transform box = UIManager.Instance.GetView(ViewID.UI_UseTreasureBox).transform;
                Assert.Equal("Open 2", box.Find("offset/Btn_OneKey/Label").GetComponent<UILabel>().text);

                ItemBag.MsgItemBagResponse opened = new ItemBag.MsgItemBagResponse();
                opened.eventType = ItemBag.EItemBagEventType.UseItem;
                s.Reply(MsgDef.Command.ItemBagCmd, opened);
                Assert.True(UICamera.Click(box.Find("offset/Btn_OneKey").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.ItemBagCmd) == 1);

                ItemBag.MsgItemBagRequest sent = s.Request<ItemBag.MsgItemBagRequest>(MsgDef.Command.ItemBagCmd);
                Assert.Equal(ItemBag.EItemBagEventType.UseItem, sent.requestType);
                Assert.Equal("c1", sent.useItemInfo.dbId);
                Assert.Equal(2, sent.useItemInfo.count);
                UIManager.Instance.CloseView(ViewID.UI_UseTreasureBox);
                CloseTheBag(s);
            }
        }

        // Equipment, inlay: the role screen's gem button opens the hero's inlay view on the bag's first gem; its
        // inlay button sends the InlayCmd inlay-one request of the hero and that gem, and the success shows the gem
        // inlaid with its bonus.
        [Fact]
        public void AGemIsInlaidOnTheHeroFromTheRoleScreen()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncItem(s, "m1", 800001, 2);
                UnityEngine.Transform role = RoleScreenOnTheHero(s);
                Assert.True(UICamera.Click(role.Find("offset/tabEquip/BaoShi").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIInlay));

                Inlay.MsgInlayResponse inlaid = new Inlay.MsgInlayResponse();
                inlaid.result = Inlay.InlayResult.InlaySuccess;
                s.Reply(MsgDef.Command.InlayCmd, inlaid);
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UIInlay).transform.Find("offset/ShuXing/XiangQian").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips));

                Assert.Equal("Inlaid Attack Gem\n[00ff00]Attack +10[-]", TipText());
                Inlay.MsgInlayRequest sent = s.Request<Inlay.MsgInlayRequest>(MsgDef.Command.InlayCmd);
                Assert.Equal(Inlay.EInlayType.Inlay_One, sent.type);
                Assert.Equal("h1", sent.roleId);
                Assert.Equal(800001, sent.GemId);
            }
        }

        // Items, the rules their use and compose rest on: a chest with no key offers to find the key instead of
        // opening (the item use table asks one key a chest), and two gems where the recipe asks three are refused
        // with the materials tip and the compose view closes; neither asks the server.
        [Fact]
        public void ChestsWantTheirKeyAndACompositionItsMaterials()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncHeroes(s);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"coin\":5000,\"gold\":100}"));
                SyncItem(s, "c1", 801004, 3);
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnBackPack");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIItemBag));
                Assert.True(UICamera.Click(BagButton("EquipDetailComposeBtn")));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_UseTreasureBox));
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UI_UseTreasureBox).transform.Find("offset/Btn_Open").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Assert.Contains(UIManager.Instance.GetView(ViewID.UIMsgBox).GetComponentsInChildren<UILabel>(true), l => l.text == "You have no Silver Key. Find one?");
                UIManager.Instance.CloseView(ViewID.UIMsgBox);
                UIManager.Instance.CloseView(ViewID.UI_UseTreasureBox);
                CloseTheBag(s);

                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.ItemBagData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"c1\",\"modelId\":801004,\"count\":0}"));
                SyncItem(s, "m1", 800001, 2);
                s.StepUntil(() => GameData.Instance.GetItemCountByModelId(801004) == 0);
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnBackPack");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIItemBag));
                Assert.True(UICamera.Click(BagButton("EquipDetailComposeBtn")));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIItemCompose));
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UIItemCompose).transform.Find("offset/ComposeBtn").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips) && !UIManager.Instance.IsOnShowing(ViewID.UIItemCompose));
                Assert.Equal("Not enough materials to compose", TipText());
                Assert.Equal(0, s.Count(MsgDef.Command.ItemBagCmd));
                CloseTheBag(s);
            }
        }

        // Heroes, the level cap the fast upgrade rests on: a hero at the player's level is refused the one-key upgrade
        // with its tip, and the server is not asked.
        [Fact]
        public void AHeroAtThePlayersLevelIsRefusedTheFastUpgrade()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncItem(s, "i1", 801001, 5);
                UnityEngine.Transform role = RoleScreenOnTheHero(s);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"h1\",\"modeId\":2001,\"level\":10,\"exp\":0,\"starLevel\":1,\"qualityId\":\"1_1\"}"));
                s.StepUntil(() => GameData.Instance.GetHeroByUUId("h1").Level == 10);
                UICamera.Click(role.Find("offset/name/exp/Button").gameObject);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FastUpgrade));

                UICamera.Click(UIManager.Instance.GetView(ViewID.FastUpgrade).transform.Find("offset/Btn_OneKeyGrowUp").gameObject);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips));
                Assert.Equal("The hero is at the player's level", TipText());
                Assert.Equal(0, s.Count(MsgDef.Command.HERO_C));
            }
        }

        // Equipment, compose: the hero's first slot wants a sword it does not wear, and the bag holds the five
        // pieces its recipe asks; the slot opens the equipment info on the compose panel, whose compose button sends
        // the EQUIP compose request of the sword.
        [Fact]
        public void ASwordIsComposedFromItsPiecesForTheHerosSlot()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"coin\":5000,\"gold\":100}"));
                SyncItem(s, "p1", 702001, 5);
                UnityEngine.Transform role = RoleScreenOnTheHero(s);
                Assert.True(UICamera.Click(role.Find("offset/tabEquip/Equip").GetChild(0).gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.EquipInfo));

                EquipService.EquipResponse composed = new EquipService.EquipResponse();
                composed.eventType = EquipService.EquipEventType.Equip_Compose;
                composed.error = ErrorService.ErrorType.SUCCESS;
                s.Reply(MsgDef.Command.EQUIP, composed);
                UnityEngine.GameObject compose = UIManager.Instance.GetView(ViewID.EquipInfo).GetComponentsInChildren<UIButton>(true).First(b => b.name == "BtnCompose").gameObject;
                Assert.True(UICamera.Click(compose));
                s.StepUntil(() => s.Count(MsgDef.Command.EQUIP) == 1);

                EquipService.EquipRequest sent = s.Request<EquipService.EquipRequest>(MsgDef.Command.EQUIP);
                Assert.Equal(EquipService.EquipEventType.Equip_Compose, sent.eventType);
                Assert.Equal(700001, sent.equipId);
            }
        }

        // Equipment, fix-equip (the rule its opening rests on): the role screen's fix-equip button asks the
        // server for the fix-equip data (MSG_FIX_EQUIP_REQ fetch) before the fix-equip view opens; a fetch the server
        // refuses shows its tip and opens no view.
        [Fact]
        public void FixEquipOpensOnlyOnTheServersData()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                UnityEngine.Transform role = RoleScreenOnTheHero(s);
                fixEquip.CommonRspMsg refused = new fixEquip.CommonRspMsg();
                refused.reqType = fixEquip.RequestType.Open_main_view;
                refused.isSuccess = false;
                refused.tipMsg = "Fix equipment is closed";
                s.Reply(MsgDef.Command.MSG_FIX_EQUIP_REQ, refused);
                Assert.True(UICamera.Click(role.Find("offset/tabEquip/Fixeuip").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips));

                Assert.Equal("Fix equipment is closed", TipText());
                Assert.Equal(fixEquip.RequestType.Open_main_view, s.Request<fixEquip.CommonReqMsg>(MsgDef.Command.MSG_FIX_EQUIP_REQ).reqType);
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UIFixEquip));
            }
        }

        // Fetters: the server syncs the role's magic/equip fetters (MagicEquipFetters), first as it
        // logs in and then with a newly activated fetter id, and pushes the activation
        // (ADVENTURER_MAGICEQUIP_FETTER, HeroFetterNotify); the activation popup lists the fetter by its
        // table name and level, its bonus and the full-level text, and marks it shown.
        [Fact]
        public void FetterActivationPushShowsTheActivatedFetter()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncHeroes(s);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.MagicEquipFetters, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"r-player1\",\"fetterIDs\":[]}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.MagicEquipFetters, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"r-player1\",\"fetterIDs\":[301]}"));
                s.StepUntil(() => FetterIdChangeMgr.Instance.IsFirstActiveFetter(301));

                HeroFetter.HeroFetterNotify notify = new HeroFetter.HeroFetterNotify();
                notify.fetterInfo.Add(new HeroFetter.HeroFetterInfo { fetterId = 301, type = HeroFetter.HeroFetterType.MagicFetter });
                s.Socket.Push((MsgDef.Command)MagicEquipFetterService.ADVENTURER_MAGICEQUIP_FETTER, notify);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_FetterActive));
                UnityEngine.Transform grid = UIManager.Instance.GetView(ViewID.UI_FetterActive).transform.Find("Scroll View/Grid");
                s.StepUntil(() => grid.childCount == 1);

                UnityEngine.Transform row = grid.GetChild(0);
                Assert.Equal("Sword Bond Lv.1", row.Find("Label").GetComponent<UILabel>().text);
                Assert.Equal("[FF7200]Wield the sword：Attack +10[-]", row.Find("Bg/table/Label1").GetComponent<UILabel>().text);
                Assert.Equal("[898989]Full level[-]", row.Find("Bg/table/Label2").GetComponent<UILabel>().text);
                Assert.True(new FetterHeroAndMagic(301).IsActive());
                Assert.All(FetterIdChangeMgr.Instance.GetChangeInfo(), change => Assert.False(change.CanShowInActiveView()));
            }
        }

        // Fetters: the role screen's fetter toggle on the hero lists the hero's bond from the bond tables, not yet
        // active: its name, its bonus, and the two heroes it joins, the Archer (not owned) greyed; on the main role, its
        // bond with the sword, its condition and its bonus.
        [Fact]
        public void TheFetterToggleListsTheHerosBond()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                UnityEngine.Transform role = RoleScreenOnTheHero(s);
                s.Steps(1);
                Assert.True(UICamera.Click(role.Find("offset/fetterBtn").gameObject));
                s.Steps(1);
                PartFettersItem[] bonds = role.Find("offset/tabXianYuan/Scroll View/Table").GetComponentsInChildren<PartFettersItem>();
                Assert.Single(bonds);
                Assert.Equal("[898989]Brothers in Arms (inactive)[-]", bonds[0].fName.text);
                Assert.Equal("[898989]       Attack +10[-]", bonds[0].fDescAttr.text);
                Assert.Equal(new[] { "[FF7200]Spearman[-]", "[898989]Archer[-]" },
                    bonds[0].fTabel.transform.Cast<UnityEngine.Transform>().Select(h => h.Find("Label").GetComponent<UILabel>().text));

                // Back on the main role, its bond with the sword: the condition and, apart, the bonus.
                Assert.True(UICamera.Click(role.Find("offset/PreBtn").gameObject));
                s.Steps(2);
                bonds = role.Find("offset/tabXianYuan/Scroll View/Table").GetComponentsInChildren<PartFettersItem>();
                Assert.Equal(new[] { "[898989]Sword Bond (inactive)[-]", "[898989]Wield the sword[-]", "[898989]       Attack +10[-]" },
                    new[] { bonds[0].fName.text, bonds[0].fDesc.text, bonds[0].fDescAttr.text });
            }
        }

        // Heroes, star up: with the soul stones (20) and the coins (1000) the hero's star row asks, the role screen's
        // star button asks to pay its coins, and YES sends the HeroCmd EVOLUTION_HERO of the hero; once the server has
        // synced the hero at two stars and answered, the star view compares the two star rows' growth.
        [Fact]
        public void AHerosStarUpShowsTheStarViewWithItsGrowth()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"coin\":5000,\"gold\":100}"));
                SyncItem(s, "i1", 704001, 20);
                UnityEngine.Transform role = RoleScreenOnTheHero(s);
                Assert.Equal("20/20", role.Find("offset/tabEquip/Progress Bar/text").GetComponent<UILabel>().text);
                Assert.True(UICamera.Click(role.Find("offset/tabEquip/Progress Bar/AddStoneBtn").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                UnityEngine.Transform box = UIManager.Instance.GetView(ViewID.UIMsgBox).transform;
                Assert.Equal("Star up for 1000 coins?", box.Find("offset/content").GetComponent<UILabel>().text);

                s.Socket.SetReply(MsgDef.Command.HeroCmd, request =>
                {
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                        "{\"id\":\"h1\",\"modeId\":2001,\"level\":5,\"starLevel\":2,\"qualityId\":\"1_1\"}"));
                    return HeroReply(HeroService.eHeroType.EVOLUTION_HERO, HeroService.eHeroResultType.SUCCESS);
                });
                Assert.True(UICamera.Click(box.Find("offset/RightButton").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIUpgareStar));
                Assert.Equal("h1", s.Request<HeroService.MsgHeroRequest>(MsgDef.Command.HeroCmd).heroId);
                UnityEngine.Transform hp = UIManager.Instance.GetView(ViewID.UIUpgareStar).transform.Find("offset/Upgrade/0");
                Assert.Equal(new[] { "HP Growth", "2.5", "3", "(HP Growth+2.5)" },
                    new[] { "ZT", "before", "after", "add" }.Select(l => hp.Find(l).GetComponent<UILabel>().text));
            }
        }

        // Heroes, story: a click on the role screen's background opens the hero's story, its title and text.
        [Fact]
        public void TheRoleScreensBackgroundOpensTheHerosStory()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                UnityEngine.Transform role = RoleScreenOnTheHero(s);
                Assert.True(UICamera.Click(role.Find("offset/BeiJing").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.HeroStoryView));
                UnityEngine.Transform story = UIManager.Instance.GetView(ViewID.HeroStoryView).transform;
                Assert.Equal("The Spearman", story.Find("offset/titleLabel").GetComponent<UILabel>().text);
                Assert.StartsWith("A village guard", story.Find("offset/ScrollView/showLabel").GetComponent<UILabel>().text);
            }
        }

        // Heroes, common soul: with too few soul stones for the star, the star button opens the stones' item
        // sources, whose common soul button opens the exchange at the stone's rate; the most the souls buy (25 at 10 a
        // stone: 2) is exchanged with the COMMONSOUL_REQ of the hero's stone and that count.
        [Fact]
        public void CommonSoulsAreExchangedForTheHerosSoulStones()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncItem(s, "c1", 806588, 25);
                UnityEngine.Transform role = RoleScreenOnTheHero(s);
                Assert.True(UICamera.Click(role.Find("offset/tabEquip/Progress Bar/AddStoneBtn").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIItemGainWithIcon));
                UnityEngine.Transform sources = UIManager.Instance.GetView(ViewID.UIItemGainWithIcon).transform;
                Assert.EndsWith("Swordsman Stone: where to get it", sources.Find("offset/part/TxtName").GetComponent<UILabel>().text);
                Assert.True(UICamera.Click(sources.Find("offset/BtnCommonSoul").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_CommonSoul));
                UnityEngine.Transform soul = UIManager.Instance.GetView(ViewID.UI_CommonSoul).transform;
                Assert.Equal("[25ae00]10[-] souls make one [ff7200]Swordsman Stone[-]", soul.Find("offset/Background/Label").GetComponent<UILabel>().text);

                s.Reply(MsgDef.Command.COMMONSOUL_REQ, new CommonSoulService.CommonSoulResponse { resultType = CommonSoulService.ResultType.success });
                Assert.True(UICamera.Click(soul.Find("offset/ChangeNum/BtnMax").gameObject));
                Assert.True(UICamera.Click(soul.Find("offset/BtnConversion").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.COMMONSOUL_REQ) == 1);
                CommonSoulService.CommonSoulRequest sent = s.Request<CommonSoulService.CommonSoulRequest>(MsgDef.Command.COMMONSOUL_REQ);
                Assert.Equal(CommonSoulService.RequestType.exchange, sent.requestType);
                Assert.Equal(704001u, sent.soulItemId);
                Assert.Equal(2u, sent.exchangeCount);
            }
        }

        // Fight growth, ways: the growth view lists the server's growth way (heroes) with its button's name from the
        // ways table; the way's get button opens the way's channels, each by its name in the ways table.
        [Fact]
        public void AGrowthWaysButtonOpensItsChannels()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncHeroes(s);
                FightGrowth.UserFightingGrowthSynData growth = Growth(500, true);
                FightGrowth.UserFightingGrowthWaySynData way = new FightGrowth.UserFightingGrowthWaySynData { key = "1", name = "Heroes", maxFighting = 500, gotoType = (uint)GoToType.TO_HERO };
                way.gainWay.Add((uint)GoToType.TO_HERO);
                way.gainWay.Add((uint)GoToType.TO_HERO_SKILL);
                growth.growthWayData.Add(way);
                s.Reply(MsgDef.Command.MSG_USER_FIGHTING_GROWTH_DATA, growth);
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtn_Strong");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FightUpMain));
                UnityEngine.Transform part = UIManager.Instance.GetView(ViewID.FightUpMain).transform.Find("offset/FightTab/MethodScrollView/grid").GetChild(0);
                Assert.Equal("Level up", part.Find("UpgradeBtn/BtnName").GetComponent<UILabel>().text);

                Assert.True(UICamera.Click(part.Find("GetBtn").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FightUpMethod));
                UnityEngine.Transform channels = UIManager.Instance.GetView(ViewID.FightUpMethod).transform.Find("offset/Scroll View/Channel");
                Assert.Equal(new[] { "Heroes", "Hero Skills" }, channels.Cast<UnityEngine.Transform>().Select(c => c.Find("Label1").GetComponent<UILabel>().text));
            }
        }

        // Heroes: two heroes of equal power and level are sorted by their quality (the number after the quality
        // id's underscore), then star and model: the main view's role button lists both after the main role, each
        // named in its quality's colour.
        [Fact]
        public void TheHeroListShowsHeroesOfEqualPowerAndLevel()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncHeroes(s);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"h2\",\"modeId\":2002,\"level\":5,\"starLevel\":1,\"qualityId\":\"1_1\"}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleAttrData, DataSyn.eSynOpType.UpdateSingle,
                    "{\"heroId\":\"h2\",\"fighting\":150,\"roleBaseTotalData\":{\"life\":1000},\"totalData\":{\"life\":1000}}"));
                SyncTeamTotals(s);
                s.StepUntil(() => GameData.GetAttrDatabyDataHolder("h2") != null);

                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnRole");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.RoleList) && RoleListLogic.curRoleList.Count == 3);
                Assert.Equal(new[] { "r-player1", "h2", "h1" }, RoleListLogic.curRoleList.Select(r => r.UUID));
                PartRoleListItem[] rows = null;
                s.StepUntil(() => (rows = UIManager.Instance.GetView(ViewID.RoleList).GetComponentsInChildren<PartRoleListItem>()
                    .Where(r => r.TemplateId.StartsWith("200")).ToArray()).Length == 2);
                Assert.Equal(new[] { "[ffffff]Archer[-]", "[ffffff]Spearman[-]" },
                    rows.Select(r => r.transform.Find("Name").GetComponent<UILabel>().text).OrderBy(n => n));
            }
        }

        /// <summary>
        /// The career view as the role screen's career button opens it (the team's totals synced): the main view's role
        /// button, the main role's row of the hero list, then that button.
        /// </summary>
        static UnityEngine.Transform CareerView(GameSession s)
        {
            SyncTeamTotals(s);
            AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnRole");
            PartRoleListItem row = null;
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.RoleList) && (row = UIManager.Instance.GetView(ViewID.RoleList)
                .GetComponentsInChildren<PartRoleListItem>().FirstOrDefault(r => r.TemplateId == "1001_1")) != null);
            Assert.True(UICamera.Click(row.gameObject));
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Role));
            Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.Role).transform.Find("offset/player/career").gameObject));
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Career));
            s.Steps(3);
            return UIManager.Instance.GetView(ViewID.Career).transform;
        }

        /// <summary>
        /// The server's answer to a career request: the main role's base data synced with the career and quality, the
        /// pieces it took off synced as removed, then success.
        /// </summary>
        static void AnswerCareer(GameSession s, RoleService.RoleRequestType type, int career, string qualityId, params string[] takenOff)
        {
            s.Socket.SetReply(MsgDef.Command.MSG_ROLE, request =>
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE, string.Format(
                    "{{\"id\":\"r-player1\",\"careerType\":{0},\"modeId\":1001,\"level\":12,\"starLevel\":1,\"qualityId\":\"{1}\"}}", career, qualityId)));
                foreach (string piece in takenOff)
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.EquipData, DataSyn.eSynOpType.REMOVE,
                        "{\"id\":\"" + piece + "\",\"ownerId\":\"r-player1\"}"));
                return new RoleService.RoleResponse { result = RoleService.RoleResultType.Success, type = type };
            });
        }

        // The main role's career, first choice: a role without a career (level 12) opens the career view from the
        // role screen; a click on the magician shows that career's description, and the view's button sends
        // SELECT_CAREER with it. Once the server has synced the career, the main view's fashion button opens the
        // fashion view on the suits of that career, and a suit's detail lists its attributes for the career.
        [Fact]
        public void ACareerFirstChosenFromTheRoleScreenIsSentAndOpensTheFashion()
        {
            using (GameSession s = InMainCityWearing(12))
            {
                // The role's fashions as the server syncs them: none owned.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.FASHION, DataSyn.eSynOpType.UpdateList));
                s.StepUntil(() => FashionMgr.FashData.FashViewData.WingItemSet(out _, FashionItem.FashSorter).Any());
                UnityEngine.Transform view = CareerView(s);
                Assert.True(UICamera.Click(view.Find("offset/right/MagicBtn").gameObject));
                s.Steps(3);
                Assert.Equal("A magician strikes many enemies at once from afar.", view.Find("offset/right/ZhiYe/desc").GetComponent<UILabel>().text);
                AnswerCareer(s, RoleService.RoleRequestType.SELECT_CAREER, 3, "3_1");
                Assert.True(UICamera.Click(view.Find("offset/CreateBtn").gameObject));
                s.StepUntil(() => GameData.MainRole.Career == eCareerType.Magican && NetworkTaskMgr.Instance.getLastNetworkTask() == null);

                RoleService.RoleRequest sent = s.Request<RoleService.RoleRequest>(MsgDef.Command.MSG_ROLE);
                Assert.Equal(RoleService.RoleRequestType.SELECT_CAREER, sent.requestType);
                Assert.Equal((int)eCareerType.Magican, sent.careerType);
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnFashion");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Fashion));
                s.Steps(3);
                UnityEngine.Transform grid = UIManager.Instance.GetView(ViewID.Fashion).transform.Find("scrollView/Grid");
                // The suits listed show their icons for the magician (the fashion resource table's rows of the career).
                Assert.Equal(new[] { "suit_101.png", "suit_102.png" }, grid.Cast<UnityEngine.Transform>().Where(c => c.gameObject.activeSelf)
                    .Select(c => c.Find("offset/Wupin/Icon").GetComponent<UITexture>().mainTexture.name).OrderBy(n => n));
                // A click on the plain suit opens its detail on the magician's attributes of the suit (its effect row).
                Assert.True(UICamera.Click(grid.Cast<UnityEngine.Transform>().Single(c => c.gameObject.activeSelf
                    && c.Find("offset/Wupin/Icon").GetComponent<UITexture>().mainTexture.name == "suit_101.png").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FashionDetial));
                s.Steps(2);
                Assert.Equal(new[] { "Attack +20", "Life +100" }, UIManager.Instance.GetView(ViewID.FashionDetial).transform.Find("Info")
                    .GetComponentsInChildren<AttrMono>().Select(a => a.transform.Find("attribute").GetComponent<UILabel>().text));
            }
        }

        // The main role's career, a change: a warrior wearing two pieces (one enhanced) while the change's wait
        // still runs (30 days, more milliseconds than an int holds: the change table's cost for a day or more) opens
        // the career view marked on the warrior. After a click on the magician (the warrior's toggle goes off), the
        // view's button asks for the cost; agreed without the gold, the top-up is offered and nothing is sent. With
        // the gold, CHANGE_ROLE is sent with the career and sex; after the reply (the server has synced the
        // magician's quality, whose weapon differs, and the pieces taken off) the reward view lists the pieces
        // returned and the advance stones for the enhancement once, and its button closes it.
        [Fact]
        public void ACareerChangeWantsItsGoldAndReturnsTheGearWorn()
        {
            using (GameSession s = GameSession.InMainCity("player1", "Hero1", 12))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"r-player1\",\"careerType\":1,\"modeId\":1001,\"level\":12,\"starLevel\":1,\"qualityId\":\"1_1\"}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleGameData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"userId\":\"r-player1\",\"lastChangeInfoTime\":1702592000000}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.EquipData, DataSyn.eSynOpType.UPDATE_LIST,
                    "{\"id\":\"e1\",\"ownerId\":\"r-player1\",\"modelId\":700001,\"level\":1,\"exp\":250}",
                    "{\"id\":\"e2\",\"ownerId\":\"r-player1\",\"modelId\":700002,\"level\":1}"));
                s.StepUntil(() => GameData.MainRole.Career == eCareerType.Warrior && GameData.MainRole.GetEquipNum() == 2);
                UnityEngine.Transform view = CareerView(s);
                Assert.Equal(new[] { true, false, false, false }, new[] { "TankBtn", "SwordBtn", "MagicBtn", "AssitBtn" }
                    .Select(b => view.Find("offset/right/" + b + "/DangQian").gameObject.activeSelf));

                Assert.True(UICamera.Click(view.Find("offset/right/MagicBtn").gameObject));
                Assert.False(view.Find("offset/right/TankBtn").GetComponent<UIToggle>().value);
                Assert.True(UICamera.Click(view.Find("offset/CreateBtn").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                UnityEngine.Transform box = UIManager.Instance.GetView(ViewID.UIMsgBox).transform;
                UILabel content = box.Find("offset/content").GetComponent<UILabel>();
                Assert.Equal("Change your career for 200 gold?", content.text);
                Assert.True(UICamera.Click(box.Find("offset/RightButton").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox) && content.text == "Not enough gold. Top up?");
                s.Steps(5);
                Assert.Equal(0, s.Count(MsgDef.Command.MSG_ROLE));

                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"gold\":500}"));
                s.StepUntil(() => GameData.MainRole.Gold == 500);
                AnswerCareer(s, RoleService.RoleRequestType.CHANGE_ROLE, 3, "3_1", "e1", "e2");
                Assert.True(UICamera.Click(view.Find("offset/CreateBtn").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox) && content.text == "Change your career for 200 gold?");
                Assert.True(UICamera.Click(box.Find("offset/RightButton").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIRewardInfo) && NetworkTaskMgr.Instance.getLastNetworkTask() == null);

                RoleService.RoleRequest sent = s.Request<RoleService.RoleRequest>(MsgDef.Command.MSG_ROLE);
                Assert.Equal(RoleService.RoleRequestType.CHANGE_ROLE, sent.requestType);
                Assert.Equal((int)eCareerType.Magican, sent.careerType);
                Assert.Equal((int)eSex.women, sent.sex);
                UnityEngine.Transform reward = UIManager.Instance.GetView(ViewID.UIRewardInfo).transform;
                s.StepUntil(() => reward.GetComponentsInChildren<PartRewardItem>().Length == 3);
                Assert.Equal(new[] { "700001x1", "700002x1", "804001x2" }, reward.GetComponentsInChildren<PartRewardItem>()
                    .Select(i => i.ItemCache.modelId + "x" + i.ItemCache.count).OrderBy(i => i));
                Assert.True(UICamera.Click(reward.Find("BtnReward").gameObject));
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.UIRewardInfo));
                s.Steps(10);
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UIRewardInfo));
            }
        }
    }
}
