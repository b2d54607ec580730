using System;
using System.Linq;
using GameFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The texts the game's code looks up by id in the code text table: a refusal that showed nothing (its lookup
    /// threw) now shows its tip, and a screen that failed on its lookup now builds.
    /// </summary>
    [Collection("Game")]
    public class TextTests
    {
        // The login view's confirm button with the account and password left empty: the view refuses before any
        // request and shows text 205 in a message box (the lookup threw before, and nothing showed).
        [Fact]
        public void LoginWithAnEmptyAccountShowsItsRefusal()
        {
            using (GameSession s = GameSession.AtLoginScreen())
            {
                UILoginAndRegistView login = UIManager.Instance.GetView(ViewID.UILoginAndRegist) as UILoginAndRegistView;
                login.m_name.GetComponent<UIInput>().value = string.Empty;
                login.m_passwd.GetComponent<UIInput>().value = string.Empty;
                // The view hides the button while only SDK login is active, so the click it is bound to runs.
                UIEventListener.Get(login.m_confirmBtn).onClick(login.m_confirmBtn);

                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Assert.Equal("Enter your account and password",
                    UIManager.Instance.GetView(ViewID.UIMsgBox).transform.Find("offset/content").GetComponent<UILabel>().text);
                Assert.Equal(0, s.Count(MsgDef.Command.LOGIN_PLATFORM));
                Assert.True(UIManager.Instance.IsOnShowing(ViewID.UILoginAndRegist));
            }
        }

        // The chat screen opened on the world channel holding a message from two days before the server's day: the
        // message's row and, below it, the row of its day, text 374 with the month and day (the whole screen
        // failed on that lookup before).
        [Fact]
        public void ChatWithAMessageFromAnEarlierDayShowsItsDate()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                long twoDaysBefore = 1700000000000L - 2 * 24 * 3600 * 1000L;
                ChatService.MsgChatResponse push = new ChatService.MsgChatResponse();
                push.chatType = ChatService.eChatType.World;
                push.chatResultType = ChatService.eChatResultType.SUCCESS;
                ChatService.ChatMessageData message = new ChatService.ChatMessageData();
                message.message = "from before";
                message.time = twoDaysBefore;
                message.sendMessageUserInfo = new ChatService.MessageUserInfo();
                message.sendMessageUserInfo.userId = "r-2";
                message.sendMessageUserInfo.userName = "Other";
                message.sendMessageUserInfo.level = 12;
                push.listMessage.Add(message);
                s.Socket.Push(MsgDef.Command.ChatMessage, push);
                object chat = SocialTests.Field<object>(SocialTests.Game("ChatData"), "Instance");
                System.Reflection.MethodInfo list = chat.GetType().GetMethod("GetChatList");
                s.StepUntil(() => list.Invoke(chat, new object[] { ChatService.eChatType.World }) is System.Collections.ICollection got && got.Count > 0);

                SocialTests.Game("MainChatLogic").GetMethod("ShowMainChatView").Invoke(null, new object[] { ChatService.eChatType.World });
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIChat));
                object view = UIManager.Instance.GetView(ViewID.UIChat);
                UITable world = SocialTests.Field<UITable>(view, "worldTable");

                DateTime day = TimeUtil.GetDateByStamp(twoDaysBefore);
                string date = day.Month + "/" + day.Day;
                Transform row = null, dateRow = null;
                foreach (Transform child in world.transform)
                {
                    Transform name = child.FindChild("PlayerName");
                    if (name != null && name.GetComponent<UILabel>().text == "Other") row = child;
                    UILabel label = child.GetComponent<UILabel>();
                    if (label != null && label.text == date) dateRow = child;
                }
                Assert.NotNull(row);
                Assert.Contains("from before", row.FindChild("LblMessage").GetComponent<UILabel>().text);
                Assert.NotNull(dateRow);
                Assert.True(dateRow.gameObject.activeSelf);
            }
        }

        // Texts formatted after a variable holds them: the fashion buy view's plan cells show each plan's days
        // (FASHION_PAY_STR with the plan's day count), and the precision market's clean time shows the server's
        // refresh time as a full date and time (709 with year, month, day, hour, minute and second). With the old
        // rows the cells read "Fashion pay str" and the clean time "2024 left".
        [Fact]
        public void FashionPlansShowTheirDaysAndThePrecisionMarketItsCleanTime()
        {
            using (GameSession s = HeroesGameTests.InMainCityWearing())
            {
                HeroesGameTests.SyncHeroes(s);
                FashionService.FashionResponse plans = new FashionService.FashionResponse { eventType = FashionService.FashionEventType.getFashiondata, error = ErrorService.ErrorType.SUCCESS };
                plans.fashionCommon = new FashionService.FashionCommon { buyRenewCfg = new FashionService.FashionBuyRenewCfg() };
                FashionService.FashionBuyRenew suit = new FashionService.FashionBuyRenew { fashionId = 101 };
                suit.buyCfg.Add(new FashionService.PayCfg { day = 7, payment = 100, coinType = (int)eSpecialItemId.Gold, planId = "7d" });
                suit.buyCfg.Add(new FashionService.PayCfg { day = 30, payment = 300, coinType = (int)eSpecialItemId.Gold, planId = "30d" });
                plans.fashionCommon.buyRenewCfg.buyRenewList.Add(suit);
                s.Socket.Push(MsgDef.Command.FASHION, plans);
                Privilege.AllPrivilege privileges = new Privilege.AllPrivilege { general = new Privilege.PrivilegeProperty() };
                privileges.general.kv.Add(new Privilege.PrivilegeValue { name = "btn_fashion", value = "true", chargeType = "vip0" });
                s.Socket.Push(MsgDef.Command.SYS_PRIVILEGE, privileges);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.FASHION, DataSyn.eSynOpType.UpdateList));
                long refresh = 1709607845000L;
                s.Socket.Push(MsgDef.Command.SYS_TARGET_SELL, new TargetSell.UpdateBenefitScore { score = 120, nextRefreshTime = refresh });
                s.StepUntil(() => NetMsg_Fashion.BuyRenewConfig.Sample() != null && Privilege.PrivilegeDataMgr.generalData.Sample() != null
                    && FashionMgr.FashData.FashViewData.SuitItemSet(out _, FashionItem.FashSorter).Any() && PrecisionMarketRefreshData.Instance.CurScore == 120);

                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnFashion");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Fashion));
                s.Steps(3);
                Transform grid = UIManager.Instance.GetView(ViewID.Fashion).transform.Find("scrollView/Grid");
                Transform cell = grid.Cast<Transform>().Single(c => c.gameObject.activeSelf && c.Find("offset/Name").GetComponent<UILabel>().text.Contains("Plain suit"));
                // The suit's try puts it on the model and shows its buy button.
                Assert.True(UICamera.Click(cell.Find("offset/tryBtn").gameObject));
                s.Steps(3);
                Assert.True(UICamera.Click(cell.Find("offset/button_buy").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FashionRenew));
                s.Steps(3);
                Assert.Equal(new[] { "7 days", "30 days" }, UIManager.Instance.GetView(ViewID.FashionRenew).GetComponentsInChildren<PartFashionRenew>(true)
                    .Select(plan => plan.transform.Find("Label").GetComponent<UILabel>().text));

                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnPreferential");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.PrecisionMarketMainView));
                DateTime at = TimeUtil.GetDateByStamp(refresh);
                Assert.Equal("Points clear at " + at.ToString("yyyy-MM-dd HH:mm:ss"),
                    UIManager.Instance.GetView(ViewID.PrecisionMarketMainView).transform.Find("offset/GoldCleanTime").GetComponent<UILabel>().text);
            }
        }

        // A VIP 6 role in the black market (a timed store that shows its refresh time from VIP 5, refreshed at 21:00):
        // the store's refresh line reads text 947, then today's or tomorrow's (939, 941) time and 940, each with its
        // space ("Next refresh:tomorrow21:00" before).
        [Fact]
        public void AVipsTimedStoreShowsItsNextRefreshTime()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"userId\":\"r-player1\",\"userName\":\"Hero1\",\"level\":10,\"zoneId\":7,\"vip\":6}"));
                s.StepUntil(() => NSGameData.GameData.MainRole.Vip == 6);
                StoreTests.SyncGeneralStore(s);
                StoreTests.SyncTimedStores(s);
                StoreTests.OpenStore(s);
                StoreTests.ClickTab(eStoreType.Blackmark);
                UILabel refresh = UIManager.Instance.GetView(ViewID.UIStoreView).transform.Find("offset/Store/RefreshTime").GetComponent<UILabel>();
                s.StepUntil(() => refresh.text.StartsWith("Next refresh"));
                Assert.Contains(refresh.text, new[] { "Next refresh: today 21:00 ", "Next refresh: tomorrow 21:00 " });
            }
        }
    }
}
