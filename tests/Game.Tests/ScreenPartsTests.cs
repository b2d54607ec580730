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
    }
}
