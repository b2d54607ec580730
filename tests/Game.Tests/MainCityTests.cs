using System.Linq;
using GameFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class MainCityTests
    {
        // The main city's buildings (MainCityBuildingMgr, made by MainCity on the scene's MainCity root) open their
        // screens on a tap: the arena building opens the PVP entry; the shop building opens the general store once the
        // server has synced it (its cityPostion row has walk 0, so the screen opens at once, without the hero walking).
        [Fact]
        public void TappingTheCitysBuildingsOpensTheirScreens()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                MainCity city = Object.FindObjectOfType<MainCity>();
                GameObject arena = city.GetGameObjectByCityType(eCityType.Arena);
                Assert.Equal("Arena_Building", arena.name);
                Assert.True(UICamera.Click(arena));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIPVPEntry));
            }
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.STORE_DATASYN, DataSyn.eSynOpType.eSynOpTypeUpdateSingle,
                    "{\"id\":\"s1\",\"type\":0,\"refreshNum\":1,\"existType\":0,\"commodity\":[{\"id\":1001,\"count\":10,\"solt\":1}]}"));
                s.StepUntil(() => NSGameData.GameData.Instance.getStoreByType(eStoreType.General) != null);
                GameObject shop = Object.FindObjectOfType<MainCity>().GetGameObjectByCityType(eCityType.Shop);
                Assert.Equal("Shop_Building", shop.name);
                Assert.True(UICamera.Click(shop));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIStoreView));
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.MsgTips));
            }
        }

        // The main view's top bar (FixLayerView's PART_ToolsBar, shown for the main view by its PrefabMap row) shows the
        // role's coin and diamonds (RoleMajorData sync) and its stamina against the level's maximum (roleUpgrade).
        [Fact]
        public void TheTopBarShowsTheRolesCoinDiamondsAndStamina()
        {
            using (GameSession s = GameSession.InMainCity(level: 10))
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"coin\":1500,\"gold\":300}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleGameData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"userId\":\"r-player1\",\"power\":50}"));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FixLayerView)
                    && UIManager.Instance.GetView(ViewID.FixLayerView).transform.Find("PART_ToolsBar").gameObject.activeInHierarchy);
                Transform bar = UIManager.Instance.GetView(ViewID.FixLayerView).transform.Find("PART_ToolsBar");
                UILabel coin = bar.Find("AddCoin/money/mount").GetComponent<UILabel>();
                s.StepUntil(() => coin.text == "1,500" && NSGameData.GameData.MainRole.Power == 50, 5, false);
                s.Steps(5);
                Assert.Equal("1,500", coin.text);
                Assert.Equal("300", bar.Find("AddDiamond/diamond/mount").GetComponent<UILabel>().text);
                Assert.Equal("50", bar.Find("AddPower/chicken/Prisent_mount").GetComponent<UILabel>().text);
                Assert.Equal("/80", bar.Find("AddPower/chicken/Largest_mount").GetComponent<UILabel>().text);
            }
        }

        // The secret store's goods synced, then the server's probability notice that opens it (EPT_Open), returned for its close.
        static Store.StoreResponse OpenTheSecretStore(GameSession s)
        {
            StoreTests.SyncTimedStores(s);
            Store.StoreResponse notice = new Store.StoreResponse { requestType = Store.eStoreRequestType.EST_PROBABILITY_TRIGGERSHOP,
                storeType = (int)eStoreType.Secret, probType = Store.eProbType.EPT_Open, reslutType = Store.eStoreResultType.EST_NORMAL };
            s.Socket.Push(MsgDef.Command.PLAYER_STORE, notice);
            return notice;
        }

        // The keeper is the store's and the city's SecretStore object at its place (-5, 0, 6), and its click opens the secret
        // store on its good (at 40).
        static GameObject TheSecretKeeperStandsAndOpensItsStore(GameSession s, MainCity city)
        {
            GameObject keeper = city.GetGameObjectByCityType(eCityType.SecretStore);
            Assert.Same(MainStoreBase.CityDic[eCityType.SecretStore].go, keeper);
            Assert.Equal(new Vector3(-5, 0, 6), keeper.transform.position);
            Assert.True(UICamera.Click(keeper));
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIStoreView));
            Transform good = UIManager.Instance.GetView(ViewID.UIStoreView).transform.Find("offset/Store/Scroll View/Grid")
                .Cast<Transform>().Single(t => t.gameObject.activeSelf);
            Assert.Equal("40", good.Find("Cost").GetComponent<UILabel>().text);
            return keeper;
        }

        // The server's probability notice (PLAYER_STORE EPT_Open) of the secret store, whose goods it has synced, brings its
        // keeper (MainSecretStore, registered by NotificationMgr at the start) walking to its camroletrans row (13: -5, 0, 6);
        // the walk's end gives the city the store's title and the keeper as its SecretStore object, whose click opens the
        // secret store on its good (gold 1201 at 40). The close notice (EPT_Close) takes the keeper and the title away.
        [Fact]
        public void TheSecretStoresOpenNoticeBringsItsKeeperAndTheCloseNoticeTakesItAway()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                MainCity city = Object.FindObjectOfType<MainCity>();
                Store.StoreResponse notice = OpenTheSecretStore(s);
                s.StepUntil(() => city.GetGameObjectByCityType(eCityType.SecretStore) != null
                    && UIMainTitleRule.instance.GetMainTitleDic().ContainsKey(eCityType.SecretStore));
                GameObject keeper = TheSecretKeeperStandsAndOpensItsStore(s, city);

                notice.probType = Store.eProbType.EPT_Close;
                s.Socket.Push(MsgDef.Command.PLAYER_STORE, notice);
                s.StepUntil(() => keeper == null);
                Assert.Null(city.GetGameObjectByCityType(eCityType.SecretStore));
                Assert.False(UIMainTitleRule.instance.GetMainTitleDic().ContainsKey(eCityType.SecretStore));
            }
        }

        // With the secret store's keeper standing in the city (its open notice, as above), stage 1-1's fight, won at once, and
        // its win view's continue (ToIndex) load the city again, where MainScene's entry shows the keepers that the stores hold:
        // the keeper stands at its place (-5, 0, 6) as the city's SecretStore object, with the store's title drawn anew, and
        // its click opens the secret store on its good. The close notice then takes it away (the stores outlive a test).
        [Fact]
        public void AStageFightAndTheWayBackBringTheStoreKeeperBackToItsPlace()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleGameData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"userId\":\"r-player1\",\"power\":30}"));
                Store.StoreResponse notice = OpenTheSecretStore(s);
                s.StepUntil(() => Object.FindObjectOfType<MainCity>().GetGameObjectByCityType(eCityType.SecretStore) != null);
                MainTitleData title = UIMainTitleRule.instance.GetMainTitleData(eCityType.SecretStore);

                PveBattleGameTests.ChallengeStage(s, "{\"heroList\":[" + PveBattleGameTests.Hero("h1", 1101, 300, "100101_1") + "]}");
                s.StepUntil(() => battle.PlayerMgr.Instance.GetPlayerList().Count > 0 && Time.time > 1f);
                UIEventSystem.UIEventMgr.Raise(battle.BattleEnums.eBattleStatus.ImmedSettle.ToString(), battle.BattleEnums.eBattleStatus.Win);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.BattleResultView));
                GameObject toCity = UIManager.Instance.GetView(ViewID.BattleResultView).transform.Find("ToIndex").gameObject;
                s.StepUntil(() => toCity.activeInHierarchy, 30, true, false);
                Assert.True(UICamera.Click(toCity));
                // The city comes back under the stage map (the views' stack), whose back button shows the city.
                s.StepUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "MainCitynew" && UIManager.Instance.IsOnShowing(ViewID.MainCopyView));
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.MainCopyView).transform.Find("BackPanel/BackBtn").gameObject));
                s.StepUntilMainCity();

                MainCity city = Object.FindObjectOfType<MainCity>();
                s.StepUntil(() => city.GetGameObjectByCityType(eCityType.SecretStore) != null);
                Assert.NotSame(title, UIMainTitleRule.instance.GetMainTitleData(eCityType.SecretStore));
                GameObject keeper = TheSecretKeeperStandsAndOpensItsStore(s, city);

                notice.probType = Store.eProbType.EPT_Close;
                s.Socket.Push(MsgDef.Command.PLAYER_STORE, notice);
                s.StepUntil(() => keeper == null);
            }
        }

        // A leftward swipe pans the city camera from the middle stop to the right one (camroletrans.csv rows 2 and 3:
        // x 0 and 15). The swipe's reader, the city's ClickMonitor, reads Input.GetMouseButtonDown/Up, which the engine
        // stand-in never reports, so the test hands the swipe's distance to the action the city registered on it.
        [Fact]
        public void ALeftwardSwipeMovesTheCityCameraToTheNextStop()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                MainCity city = Object.FindObjectOfType<MainCity>();
                Transform cam = city.transform.Find("Main Camera");
                Assert.Equal(0f, cam.position.x);
                var swipe = (System.Action<float>)typeof(ClickMonitor).GetField("pushMoveAction",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(city.GetComponent<ClickMonitor>());
                swipe(-Screen.width / 2f);
                s.StepUntil(() => MainCityCamera.CameraState == CamState.StopAtRight, 5);
                Assert.Equal(15f, cam.position.x);
            }
        }
    }
}
