/*
 * These tests drive the gamble views inside a GameSession in the main city. Each test sets up the
 * server's replies on the session before the action that sends the matching request, opens the
 * view through the main view's command, then steps frames until the expected view or widget
 * appears before asserting. OpenGamble and PreviewOf wrap the open and preview round trips, and
 * Child scans one level of a transform. The session is then asked which requests went out, through
 * Request or Count.
 */
using GameFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The gamble (the game's "fishing") from the main city: the view that the main view's gamble button opens,
    /// a draw button, the draw request and the shown result.
    /// </summary>
    [Collection("Game")]
    public class GambleTests
    {
        /// <summary>Opens the gamble view as the main view's button does; the server's cached draws as given.</summary>
        static Transform OpenGamble(GameSession s, int primaryCount)
        {
            // primaryCount goes in as the day's primary draws already used: the free-draw test
            // passes 2, and the top-up test passes 5 to use them all.
            GambleService.GambleResponse cache = new GambleService.GambleResponse();
            cache.gambleData = new GambleService.GambleData();
            cache.gambleData.primaryCount = primaryCount;
            cache.gambleData.primaryTime = 0;
            cache.gambleData.middleTime = 600;
            // The cached reply is set up before the button command, so the request the view sends
            // on opening is answered with it.
            s.Reply(MsgDef.Command.BACK_TO_ROOT_COMMAND_ROGUE_GAMBLE, cache);
            AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnGamble");
            // The view opens over later frames, so frames are stepped until UIManager reports it
            // shown.
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIGamble));
            return UIManager.Instance.GetView(ViewID.UIGamble).transform;
        }

        /// <summary>
        /// Returns the first direct child with that name in child order, or null; grandchildren are
        /// not searched.
        /// </summary>
        static Transform Child(Transform parent, string name)
        {
            foreach (Transform child in parent) if (child.name == name) return child;
            return null;
        }

        [Fact]
        public void AFreePrimaryDrawIsSentAndItsCatchShownAfterTheFishing()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                Transform gamble = OpenGamble(s, 2);
                // The draw reply echoes a PRIMARY single draw with one caught item, 1001 times 3,
                // so the reward view has a cell to fill.
                GambleService.GambleResponse drawn = new GambleService.GambleResponse();
                drawn.resultType = GambleService.EGambleResultType.SUCCESS;
                drawn.request = new GambleService.GambleRequest();
                drawn.request.gambleType = GambleService.EGambleType.PRIMARY;
                drawn.request.lotteryType = GambleService.ELotteryType.ONE;
                GambleService.GambleRewardData caught = new GambleService.GambleRewardData();
                caught.itemId = "1001";
                caught.itemNum = 3;
                drawn.itemList.Add(caught);
                // Registered under MysteryShopBuy, the command the draw button's request is read
                // back under below.
                s.Reply(MsgDef.Command.MysteryShopBuy, drawn);

                GameObject once = gamble.Find("Table/Primary/BuyButtonOne").gameObject;
                s.StepUntil(() => once.activeInHierarchy);
                // 5 free a day, 2 used, no cooldown: the single draw is marked free and priced as free.
                Assert.True(once.transform.Find("HotPoint").gameObject.activeSelf);
                // The free price is the localized text found by key, compared as given rather than
                // as a number.
                Assert.Equal(CodeChineseHelper.instance.GetCfg("291").Text, gamble.Find("Table/Primary/MoneyValueOne").GetComponent<UILabel>().text);
                Assert.True(UICamera.Click(once));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIGambleReward));

                // Reads back the request the click actually sent, to check its three fields.
                GambleService.GambleRequest asked = s.Request<GambleService.GambleRequest>(MsgDef.Command.MysteryShopBuy);
                Assert.Equal(GambleService.EGambleRequestType.GAMBLE, asked.requestType);
                Assert.Equal(GambleService.EGambleType.PRIMARY, asked.gambleType);
                Assert.Equal(GambleService.ELotteryType.ONE, asked.lotteryType);
                // The catch shows once the altar's fisherman has played his small catch.
                Animator fisher = GameObject.Find("CityBuilding").transform.Find("AltarCitynew/JiangZiYa_Animator/202001@fishing1/202001@idle1").GetComponent<Animator>();
                // The fisherman's animator must be in the fishing1 state once the reward view is
                // up.
                Assert.True(fisher.GetCurrentAnimatorStateInfo(0).IsName("fishing1"));
                Transform reward = UIManager.Instance.GetView(ViewID.UIGambleReward).transform;
                Assert.True(reward.Find("PrayOnce").gameObject.activeSelf);
                Assert.False(reward.Find("PrayTen").gameObject.activeSelf);
                Assert.Equal(UIGambleUtils.GetRewardTips(GambleService.EGambleType.PRIMARY, GambleService.ELotteryType.ONE),
                    reward.Find("Tips").GetComponent<UILabel>().text);
                // The catch drops into the grid's first cell as a clone of the cell template (looked up among the
                // grid's children: a path lookup on the blank view would make it).
                Transform grid = reward.Find("PrayOnce/Grid");
                Transform cell = null;
                // The lambda assigns cell on every poll, so once the loop ends cell holds the
                // found clone for the next assertion.
                s.StepUntil(() => (cell = Child(grid, "CellClone1")) != null);
                // The label is "X" followed by itemNum, here 3.
                Assert.Equal("X3", cell.Find("Num").GetComponent<UILabel>().text);
            }
        }

        [Fact]
        public void ADrawNeitherFreeNorAffordableSendsNothingAndOffersToTopUp()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // A role sync sets coin to 500 and gold to 0, below both prices asserted next, so
                // neither draw is affordable.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"coin\":500,\"gold\":0}"));
                // Waits for the pushed sync to reach MainRole before the view reads the balance.
                s.StepUntil(() => NSGameData.GameData.MainRole.Coin == 500);
                Transform gamble = OpenGamble(s, 5);
                GameObject once = gamble.Find("Table/Primary/BuyButtonOne").gameObject;
                s.StepUntil(() => once.activeInHierarchy);
                // The day's 5 free draws are used: the single draw costs the table's 10000 coins, the ten draw 90000.
                Assert.False(once.transform.Find("HotPoint").gameObject.activeSelf);
                Assert.Equal("10000", gamble.Find("Table/Primary/MoneyValueOne").GetComponent<UILabel>().text);
                Assert.Equal("90000", gamble.Find("Table/Primary/MoneyValueTen").GetComponent<UILabel>().text);

                Assert.True(UICamera.Click(once));
                // Instead of a request, the unaffordable single draw raises a message box.
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Assert.True(UICamera.Click(gamble.Find("Table/Primary/BuyButtonTen").gameObject));
                // Five frames give any request time to go out; a count of zero shows that neither
                // the single nor the ten draw sent one.
                s.Steps(5);
                Assert.Equal(0, s.Count(MsgDef.Command.MysteryShopBuy));
            }
        }

        /// <summary>
        /// Builds one drop type's preview with a single hero row and a level range of 1 to 99.
        /// </summary>
        static GambleService.PreviewData Preview(int dropType, string hero)
        {
            GambleService.PreviewData preview = new GambleService.PreviewData { dropType = dropType, minLevel = 1, maxLevel = 99 };
            preview.heroList.Add(new GambleService.ItemPreviewData { itemId = hero });
            return preview;
        }

        /// <summary>A card's back, as its click opens the preview (view 114); the preview shown, then closed.</summary>
        static string[] PreviewOf(GameSession s, Transform card)
        {
            // The click goes to the card's Sprite child.
            Assert.True(UICamera.Click(card.Find("Sprite").gameObject));
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIGamblePreview));
            Transform preview = UIManager.Instance.GetView(ViewID.UIGamblePreview).transform;
            Transform grid = preview.Find("offset/Scroll View/Grid");
            // The grid's rows arrive after the view shows, so frames are stepped until it has at
            // least one child.
            s.StepUntil(() => grid.childCount > 0);
            // Slot 0 holds the title and each further slot one row's RoleId in grid order; one row
            // gives a two-element array.
            string[] shown = new string[grid.childCount + 1];
            shown[0] = preview.Find("offset/Background/Title/Label").GetComponent<UILabel>().text;
            for (int i = 0; i < grid.childCount; i++) shown[i + 1] = grid.GetChild(i).GetComponent<PartRoleHeadIcon>().RoleId;
            Assert.True(UICamera.Click(preview.Find("offset/Btn_Close").gameObject));
            // Waiting for the close lets the next PreviewOf call open the preview afresh.
            s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.UIGamblePreview));
            return shown;
        }

        // With the advanced card open (isOpenAdvanced) the view lays out its three cards; each card's preview
        // shows its title and the server's rows for its drop type, and the pity tips the server's counts.
        [Fact]
        public void TheCardsPreviewsAndPityTipsShowTheServersDataWithTheAdvancedCardOpen()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                GambleService.GambleResponse cache = new GambleService.GambleResponse();
                cache.gambleData = new GambleService.GambleData { primaryTime = 0, middleTime = 600, isOpenAdvanced = true };
                // Left counts 3 and 0 yield the primary tip "in 3 draws" and the middle tip "Next
                // draw".
                cache.guaranteenLeftCountList.AddRange(new[] { 3, 0 });
                // Drop types 1, 2 and 3 show up in the Primary, Middle and Advanced cards'
                // previews in that order.
                cache.previewDataList.Add(Preview(1, "2001_1"));
                cache.previewDataList.Add(Preview(2, "2002_1"));
                cache.previewDataList.Add(Preview(3, "1101_1"));
                s.Reply(MsgDef.Command.BACK_TO_ROOT_COMMAND_ROGUE_GAMBLE, cache);
                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnGamble");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIGamble));
                Transform cards = UIManager.Instance.GetView(ViewID.UIGamble).transform.Find("TableVip");
                // TableVip is the layout that holds the three cards; its activation is awaited
                // before checking the Advanced card.
                s.StepUntil(() => cards.gameObject.activeInHierarchy);
                Assert.True(cards.Find("Advanced").gameObject.activeSelf);
                Assert.Equal("300", cards.Find("Advanced/MoneyValueSix").GetComponent<UILabel>().text);
                Assert.Equal("2700", cards.Find("Advanced/MoneyValueTen").GetComponent<UILabel>().text);

                Assert.Equal("a purple hero guaranteed in 3 draws", cards.Find("Primary/Tips").GetComponent<UILabel>().text);
                Assert.Equal("Next draw guarantees a golden hero", cards.Find("Middle/Tips").GetComponent<UILabel>().text);
                Assert.Equal(new[] { "Coin draw preview", "2001_1" }, PreviewOf(s, cards.Find("Primary")));
                Assert.Equal(new[] { "Diamond draw preview", "2002_1" }, PreviewOf(s, cards.Find("Middle")));
                // The Advanced card's preview comes with an empty title but still lists its drop
                // type's hero.
                Assert.Equal(new[] { "", "1101_1" }, PreviewOf(s, cards.Find("Advanced")));
            }
        }
    }
}
