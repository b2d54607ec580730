using System.Linq;
using GameFramework;
using NSGameData;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class StoreTests
    {
        static Transform ViewChild(ViewID id, string path)
        {
            return UIManager.Instance.GetView(id).transform.Find(path);
        }

        /// <summary>The general store as the server syncs it: ten potions (1001, 10 left) and a gold pack (1002, 100 left).</summary>
        internal static void SyncGeneralStore(GameSession s)
        {
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.STORE_DATASYN, DataSyn.eSynOpType.eSynOpTypeUpdateSingle,
                "{\"id\":\"s1\",\"type\":0,\"refreshNum\":1,\"existType\":0,\"commodity\":[{\"id\":1002,\"count\":100,\"solt\":2},{\"id\":1001,\"count\":10,\"solt\":1}]}"));
            s.StepUntil(() => GameData.Instance.getStoreByType(eStoreType.General) != null);
        }

        /// <summary>
        /// The black market and the secret store as the server syncs them: timed stores (60 minutes from the server's
        /// login time), one good each (diamonds 1101 at 300, gold 1201 at 40).
        /// </summary>
        internal static void SyncTimedStores(GameSession s)
        {
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.STORE_DATASYN, DataSyn.eSynOpType.eSynOpTypeUpdateSingle,
                "{\"id\":\"s2\",\"type\":1,\"refreshNum\":1,\"existType\":1,\"lastRefreshTime\":1700000000000,\"commodity\":[{\"id\":1101,\"count\":1,\"solt\":1}]}"));
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.STORE_DATASYN, DataSyn.eSynOpType.eSynOpTypeUpdateSingle,
                "{\"id\":\"s3\",\"type\":2,\"refreshNum\":0,\"existType\":1,\"lastRefreshTime\":1700000000000,\"commodity\":[{\"id\":1201,\"count\":1,\"solt\":1}]}"));
            s.StepUntil(() => GameData.Instance.getStoreByType(eStoreType.Secret) != null && GameData.Instance.getStoreByType(eStoreType.Blackmark) != null);
        }

        /// <summary>Clicks the store's tab of the type.</summary>
        internal static void ClickTab(eStoreType type)
        {
            Transform tabs = ViewChild(ViewID.UIStoreView, "offset/Scroll View/ButtonList");
            Transform tab = tabs.Cast<Transform>().Single(t => t.gameObject.activeSelf && t.GetComponent<StoreButtonItem>().GetStoreType() == type);
            Assert.True(UICamera.Click(tab.gameObject));
        }

        /// <summary>Buys the grid's first good through its detail view, the server answering the good's count left.</summary>
        static Store.StoreRequest BuyFirstGood(GameSession s, Transform grid, eStoreType type, int left)
        {
            Transform good = grid.Cast<Transform>().First(t => t.gameObject.activeSelf);
            Assert.True(UICamera.Click(good.gameObject));
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIStoreDetailView));
            int sent = s.Count(MsgDef.Command.PLAYER_STORE);
            Store.StoreResponse bought = new Store.StoreResponse();
            bought.requestType = Store.eStoreRequestType.EST_BUY_COMMODITY;
            bought.storeType = (int)type;
            bought.commodity = new Store.tagCommodity { id = good.GetComponent<PartCommodity>().currentID, count = left };
            s.Reply(MsgDef.Command.PLAYER_STORE, bought);
            Assert.True(UICamera.Click(ViewChild(ViewID.UIStoreDetailView, "offset/BtnBuy").gameObject));
            s.StepUntil(() => s.Count(MsgDef.Command.PLAYER_STORE) == sent + 1 && !UIManager.Instance.IsOnShowing(ViewID.UIStoreDetailView));
            return s.Request<Store.StoreRequest>(MsgDef.Command.PLAYER_STORE);
        }

        /// <summary>
        /// The general store and the awaken store as the server syncs them (the awaken store's free draw used, drawTime
        /// 1), and the store opened from the main view on its awaken tab.
        /// </summary>
        static void OpenAwakenTab(GameSession s)
        {
            SyncGeneralStore(s);
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.STORE_DATASYN, DataSyn.eSynOpType.eSynOpTypeUpdateSingle,
                "{\"id\":\"s9\",\"type\":8,\"refreshNum\":1,\"existType\":0,\"drawTime\":1,\"commodity\":[{\"id\":2001,\"count\":1,\"solt\":1}]}"));
            s.StepUntil(() => GameData.Instance.getStoreByType(eStoreType.Waken) != null);
            OpenStore(s);
            ClickTab(eStoreType.Waken);
        }

        /// <summary>The main view's store button opens the store on its synced goods.</summary>
        internal static Transform OpenStore(GameSession s)
        {
            AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnStore");
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIStoreView));
            return ViewChild(ViewID.UIStoreView, "offset/Store/Scroll View/Grid");
        }

        // The general store: its goods show in slot order with their table prices; a good opens its detail, whose
        // buy button sends the PLAYER_STORE buy of that good (one), and the server's reply closes the detail and shows
        // the good's remaining count as sold out. Its goods are priced in gold, so its currency corner is hidden; its
        // refresh at refreshNum 1 asks its second refresh's price (20 gold) and, agreed, sends the refresh.
        [Fact]
        public void AGoodIsBoughtFromTheGeneralStore()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncGeneralStore(s);
                Transform grid = OpenStore(s);
                Transform[] goods = grid.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToArray();
                Assert.Equal(2, goods.Length);
                Assert.Equal("50", goods[0].Find("Cost").GetComponent<UILabel>().text);
                Assert.Equal("80", goods[1].Find("Cost").GetComponent<UILabel>().text);

                Assert.True(UICamera.Click(goods[0].gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIStoreDetailView));
                Assert.Equal("50", ViewChild(ViewID.UIStoreDetailView, "offset/Buy/Cost").GetComponent<UILabel>().text);
                Store.StoreResponse bought = new Store.StoreResponse();
                bought.requestType = Store.eStoreRequestType.EST_BUY_COMMODITY;
                bought.storeType = (int)eStoreType.General;
                bought.commodity = new Store.tagCommodity { id = 1001, count = 0 };
                s.Reply(MsgDef.Command.PLAYER_STORE, bought);
                Assert.True(UICamera.Click(ViewChild(ViewID.UIStoreDetailView, "offset/BtnBuy").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.PLAYER_STORE) == 1 && !UIManager.Instance.IsOnShowing(ViewID.UIStoreDetailView));

                Store.StoreRequest sent = s.Request<Store.StoreRequest>(MsgDef.Command.PLAYER_STORE);
                Assert.Equal(Store.eStoreRequestType.EST_BUY_COMMODITY, sent.requestType);
                Assert.Equal(1001, sent.commodity.id);
                Assert.Equal(1, sent.commodity.count);
                Assert.Equal(0, GameData.Instance.getStoreByType(eStoreType.General).commodity[0].count);
                Assert.True(goods[0].Find("SellOut").gameObject.activeSelf);
                Assert.Equal("Bought", UIManager.Instance.GetView(ViewID.MsgTips).transform.Find("LblContent").GetComponent<UILabel>().text);

                Assert.False(ViewChild(ViewID.UIStoreView, "offset/Store/Speed").gameObject.activeSelf);
                SyncPurse(s, 1000, 100);
                Store.StoreResponse refreshed = new Store.StoreResponse();
                refreshed.requestType = Store.eStoreRequestType.EST_REFRESH_STORE;
                refreshed.storeType = (int)eStoreType.General;
                s.Socket.SetReply(MsgDef.Command.PLAYER_STORE, req =>
                {
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.STORE_DATASYN, DataSyn.eSynOpType.eSynOpTypeUpdateSingle,
                        "{\"id\":\"s1\",\"type\":0,\"refreshNum\":2,\"existType\":0,\"commodity\":[{\"id\":1002,\"count\":100,\"solt\":2},{\"id\":1001,\"count\":10,\"solt\":1}]}"));
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update, "{\"id\":\"r-player1\",\"gold\":80}"));
                    return refreshed;
                });
                AgreeToRefresh(s);
                s.StepUntil(() => s.Count(MsgDef.Command.PLAYER_STORE) == 2
                    && UIManager.Instance.IsOnShowing(ViewID.MsgTips) && ViewChild(ViewID.MsgTips, "LblContent").GetComponent<UILabel>().text == "Store refreshed");
                Assert.Equal(Store.eStoreRequestType.EST_REFRESH_STORE, s.Request<Store.StoreRequest>(MsgDef.Command.PLAYER_STORE).requestType);
            }
        }

        // The black market and the secret store: synced as timed stores, each gets a tab in the store opened from
        // the main view; its tab shows its own good at its table price, and the good is bought through its detail.
        [Fact]
        public void TheBlackMarketAndTheSecretStoreSellFromTheirTabs()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncGeneralStore(s);
                SyncTimedStores(s);
                Transform grid = OpenStore(s);

                ClickTab(eStoreType.Blackmark);
                Transform good = grid.Cast<Transform>().Single(t => t.gameObject.activeSelf);
                Assert.Equal("300", good.Find("Cost").GetComponent<UILabel>().text);
                Store.StoreRequest sent = BuyFirstGood(s, grid, eStoreType.Blackmark, 0);
                Assert.Equal(1101, sent.commodity.id);
                Assert.Equal(0, GameData.Instance.getStoreByType(eStoreType.Blackmark).commodity[0].count);

                ClickTab(eStoreType.Secret);
                good = grid.Cast<Transform>().Single(t => t.gameObject.activeSelf);
                Assert.Equal("40", good.Find("Cost").GetComponent<UILabel>().text);
                sent = BuyFirstGood(s, grid, eStoreType.Secret, 0);
                Assert.Equal(Store.eStoreRequestType.EST_BUY_COMMODITY, sent.requestType);
                Assert.Equal(1201, sent.commodity.id);
                Assert.Equal(0, GameData.Instance.getStoreByType(eStoreType.Secret).commodity[0].count);
            }
        }

        // The store's refresh: the black market's refresh button asks for its second refresh's price (20 gold of
        // 10_20_50, one refresh done); agreed without the gold, the game offers a top-up and sends nothing; with the gold,
        // it sends the PLAYER_STORE refresh of the black market and shows the server's success.
        [Fact]
        public void TheBlackMarketIsRefreshedForItsNextRefreshsGold()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SyncPurse(s, 1000, 10);
                SyncGeneralStore(s);
                SyncTimedStores(s);
                OpenStore(s);
                ClickTab(eStoreType.Blackmark);

                UIMsgBox box = AgreeToRefresh(s);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Assert.Equal("Not enough gold. Top up?", ViewChild(ViewID.UIMsgBox, "offset/content").GetComponent<UILabel>().text);
                s.Steps(5);
                Assert.Equal(0, s.Count(MsgDef.Command.PLAYER_STORE));
                UIManager.Instance.CloseView(ViewID.UIMsgBox);

                SyncPurse(s, 1000, 100);
                Store.StoreResponse refreshed = new Store.StoreResponse();
                refreshed.requestType = Store.eStoreRequestType.EST_REFRESH_STORE;
                refreshed.storeType = (int)eStoreType.Blackmark;
                s.Reply(MsgDef.Command.PLAYER_STORE, refreshed);
                AgreeToRefresh(s);
                s.StepUntil(() => s.Count(MsgDef.Command.PLAYER_STORE) == 1 && UIManager.Instance.IsOnShowing(ViewID.MsgTips));
                Store.StoreRequest sent = s.Request<Store.StoreRequest>(MsgDef.Command.PLAYER_STORE);
                Assert.Equal(Store.eStoreRequestType.EST_REFRESH_STORE, sent.requestType);
                Assert.Equal((int)eStoreType.Blackmark, sent.storeType);
                Assert.Equal("Store refreshed", ViewChild(ViewID.MsgTips, "LblContent").GetComponent<UILabel>().text);
            }
        }

        // The rules under the store's buttons: a sold-out good tells so instead of opening its detail; a store at its
        // day's refresh limit refuses the refresh and sends nothing; a VIP free refresh left is sent at once, with no
        // price asked; a timed store past its time gets no tab.
        [Fact]
        public void SoldOutGoodsRefreshLimitsFreeRefreshesAndExpiredStores()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                Privilege.AllPrivilege privileges = new Privilege.AllPrivilege();
                privileges.store = new Privilege.PrivilegeProperty();
                privileges.store.kv.Add(new Privilege.PrivilegeValue { name = "generalStoreFreeRefreshNum", value = "1" });
                s.Socket.Push(MsgDef.Command.SYS_PRIVILEGE, privileges);
                SyncGeneralStore(s);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.STORE_DATASYN, DataSyn.eSynOpType.eSynOpTypeUpdateSingle,
                    "{\"id\":\"s2\",\"type\":1,\"refreshNum\":5,\"existType\":1,\"lastRefreshTime\":1700000000000,\"commodity\":[{\"id\":1101,\"count\":0,\"solt\":1}]}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.STORE_DATASYN, DataSyn.eSynOpType.eSynOpTypeUpdateSingle,
                    "{\"id\":\"s3\",\"type\":2,\"refreshNum\":0,\"existType\":1,\"lastRefreshTime\":1690000000000,\"commodity\":[{\"id\":1201,\"count\":1,\"solt\":1}]}"));
                s.StepUntil(() => GameData.Instance.getStoreByType(eStoreType.Secret) != null && GameData.Instance.getStoreByType(eStoreType.Blackmark) != null);
                Transform grid = OpenStore(s);
                Transform tabs = ViewChild(ViewID.UIStoreView, "offset/Scroll View/ButtonList");
                Assert.DoesNotContain(tabs.Cast<Transform>(), t => t.gameObject.activeSelf && t.GetComponent<StoreButtonItem>().GetStoreType() == eStoreType.Secret);

                ClickTab(eStoreType.Blackmark);
                Assert.True(UICamera.Click(grid.Cast<Transform>().Single(t => t.gameObject.activeSelf).gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips));
                Assert.Equal("Sold out", ViewChild(ViewID.MsgTips, "LblContent").GetComponent<UILabel>().text);
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UIStoreDetailView));
                UIManager.Instance.CloseView(ViewID.MsgTips);

                Assert.True(UICamera.Click(ViewChild(ViewID.UIStoreView, "offset/Store/Btn_Refresh").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips));
                Assert.Equal("No refreshes left today", ViewChild(ViewID.MsgTips, "LblContent").GetComponent<UILabel>().text);
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));

                ClickTab(eStoreType.General);
                Assert.True(UICamera.Click(ViewChild(ViewID.UIStoreView, "offset/Store/Btn_Refresh").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.PLAYER_STORE) == 1);
                Assert.Equal((int)eStoreType.General, s.Request<Store.StoreRequest>(MsgDef.Command.PLAYER_STORE).storeType);
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
            }
        }

        // The awaken store's reward watch: from the store opened on the main view, the awaken tab's reward button shows
        // the draw's goods shown in the pool table (the exp pills), and its pieces button the pieces (the sword pieces).
        [Fact]
        public void TheAwakenStoresRewardWatchShowsItsGoodsAndPieces()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                OpenAwakenTab(s);
                Assert.True(UICamera.Click(ViewChild(ViewID.UIStoreView, "offset/Awaken/Btn_Reward").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.StoreWatchView));

                Transform grid = ViewChild(ViewID.StoreWatchView, "offset/Scroll View/Grid");
                Assert.EndsWith("Exp Pill[-]", grid.Cast<Transform>().Single(t => t.gameObject.activeSelf).Find("Name").GetComponent<UILabel>().text);
                Assert.True(UICamera.Click(ViewChild(ViewID.StoreWatchView, "offset/Btn_Fixequip").gameObject));
                Assert.EndsWith("Sword Piece[-]", grid.Cast<Transform>().Single(t => t.gameObject.activeSelf).Find("Name").GetComponent<UILabel>().text);
            }
        }

        // The awaken store's draw: with one awaken key and its free draw used, the awaken tab's Draw once shows the draw
        // table's key price (1 key) and Draw ten its gold price (900, fewer than 10 keys), the tip counts to the table's
        // sure reward (10), and Draw once sends the key as its currency.
        [Fact]
        public void TheAwakenDrawShowsTheTablesPricesAndSendsItsCurrency()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleGameData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"userId\":\"r-player1\",\"wakenKey\":1}"));
                s.StepUntil(() => GameData.MainRole.WakenKey == 1);
                OpenAwakenTab(s);

                Assert.Equal("1", ViewChild(ViewID.UIStoreView, "offset/Awaken/BuyOnce/Speed/num").GetComponent<UILabel>().text);
                Assert.Equal("wakenkey", ViewChild(ViewID.UIStoreView, "offset/Awaken/BuyOnce/Speed/ect").GetComponent<UISprite>().spriteName);
                Assert.Equal("900", ViewChild(ViewID.UIStoreView, "offset/Awaken/BuyTenth/Speed/num").GetComponent<UILabel>().text);
                Assert.Equal("gold", ViewChild(ViewID.UIStoreView, "offset/Awaken/BuyTenth/Speed/ect").GetComponent<UISprite>().spriteName);
                Assert.Equal("9 more draws to a sure reward", ViewChild(ViewID.UIStoreView, "offset/Awaken/BuyOnce/Current").GetComponent<UILabel>().text);

                Assert.True(UICamera.Click(ViewChild(ViewID.UIStoreView, "offset/Awaken/BuyOnce/Btn_BuyOnce").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.PLAYER_STORE) == 1);
                Store.StoreRequest sent = s.Request<Store.StoreRequest>(MsgDef.Command.PLAYER_STORE);
                Assert.Equal(Store.eStoreRequestType.EST_WAKEN_REWARD, sent.requestType);
                Assert.Equal(Store.eWakenRewardDrawType.WANKEN_REWARD_DRAW_ONE, sent.drawType);
                Assert.Equal((int)eSpecialItemId.WAKEN_KEY, sent.consumeType);
            }
        }

        // The arena's exchange: in the arena opened from the main city, the exchange button opens the store on the arena
        // store the server synced: its goods at their arena coin prices, and its reset time (a reset store, 21:00).
        [Fact]
        public void TheArenasExchangeOpensTheArenaStore()
        {
            using (GameSession s = GameSession.InMainCity("player1", "Hero1", 30))
            {
                ArenaGameTests.ArenaReplies(s, req => null);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.STORE_DATASYN, DataSyn.eSynOpType.eSynOpTypeUpdateSingle,
                    "{\"id\":\"s5\",\"type\":4,\"refreshNum\":0,\"existType\":0,\"commodity\":[{\"id\":1402,\"count\":1,\"solt\":2},{\"id\":1401,\"count\":1,\"solt\":1}]}"));
                s.StepUntil(() => GameData.Instance.getStoreByType(eStoreType.ArenaStore) != null);
                Assert.True(UICamera.Click(ArenaGameTests.OpenArena(s).Find("btns/BtnExchange").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIStoreView));

                Transform[] goods = ViewChild(ViewID.UIStoreView, "offset/Store/Scroll View/Grid").Cast<Transform>().Where(t => t.gameObject.activeSelf).ToArray();
                Assert.Equal(new[] { "100", "30" }, goods.Select(t => t.Find("Cost").GetComponent<UILabel>().text));
                Assert.EndsWith("Swordsman Stone[-]", goods[0].Find("name").GetComponent<UILabel>().text);
                Assert.Equal("arenacoin", goods[0].Find("CostType").GetComponent<UISprite>().spriteName);
                Assert.Contains(ViewChild(ViewID.UIStoreView, "offset/Store/RefreshTime").GetComponent<UILabel>().text,
                    new[] { "Reset: today 21:00 ", "Reset: tomorrow 21:00 " });
            }
        }

        /// <summary>Presses the store's refresh button and agrees to the price it asks.</summary>
        static UIMsgBox AgreeToRefresh(GameSession s)
        {
            Assert.True(UICamera.Click(ViewChild(ViewID.UIStoreView, "offset/Store/Btn_Refresh").gameObject));
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
            UIMsgBox box = (UIMsgBox)UIManager.Instance.GetView(ViewID.UIMsgBox);
            Assert.Equal("Refresh (20Gold)?", box.transform.Find("offset/content").GetComponent<UILabel>().text);
            Assert.True(UICamera.Click(box.transform.Find("offset/RightButton").gameObject));
            return box;
        }

        static void SyncPurse(GameSession s, int coin, int gold)
        {
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                "{\"id\":\"r-player1\",\"coin\":" + coin + ",\"gold\":" + gold + "}"));
            s.StepUntil(() => GameData.MainRole.Gold == gold);
        }
    }
}
