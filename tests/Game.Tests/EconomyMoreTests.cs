using System.Collections.Generic;
using GameFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// More of the economy's jobs in the running game: the limit hero draw, the month card's sync, and the
    /// rules they rest on.
    /// </summary>
    [Collection("Game")]
    public class EconomyMoreTests
    {
        static void PressMainButton(string button)
        {
            AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClick" + button);
        }

        [Fact]
        public void LimitHeroButtonShowsTheRolesRankAndPointsAndItsFreeSingleDrawIsSent()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // 120 points, no single draw made yet (so it is free); the server ranks the role second.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.K_ACTIVITY_GENERAL, DataSyn.eSynOpType.SOT_AddSingle,
                    "{\"id\":\"h1\",\"cfgId\":\"801\",\"integral\":120,\"lastSingleTime\":0,\"subList\":[{\"cfgId\":\"8011\",\"integral\":50,\"isTanken\":true}]}"));
                s.StepUntil(() => ActivityLimitHeroLogic.Instance.IsOpen());
                s.Socket.SetReply(MsgDef.Command.CS_REQUEST_LIMIT_HERO, req =>
                {
                    limitHeroType.ActivityCommonRspMsg rsp = new limitHeroType.ActivityCommonRspMsg();
                    rsp.isSuccess = true;
                    limitHeroType.RankRecord me = new limitHeroType.RankRecord();
                    me.uid = NSGameData.GameData.MainRole.UserId;
                    me.number = 1;
                    me.getIntegral = 120;
                    rsp.record.Add(me);
                    limitHeroType.GamebleReward gold = new limitHeroType.GamebleReward();
                    gold.rewardId = "2";
                    gold.rewardNum = 100;
                    rsp.gamebleReward.Add(gold);
                    return rsp;
                });

                PressMainButton("BtnLimit");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_LimitHero));
                Transform view = UIManager.Instance.GetView(ViewID.UI_LimitHero).transform;
                s.StepUntil(() => view.Find("offset/IntegralRank/CurrentRank").GetComponent<UILabel>().text == "Rank: 2");
                Assert.Equal(limitHeroType.RequestType.VIEW_RANK, s.Request<limitHeroType.ActivityCommonReqMsg>(MsgDef.Command.CS_REQUEST_LIMIT_HERO).reqType);
                Assert.Equal("Points: 120", view.Find("offset/IntegralRank/MyIntegral").GetComponent<UILabel>().text);
                Assert.Equal("0", view.Find("offset/BuyOnce/Spend/number").GetComponent<UILabel>().text);
                Assert.Equal("2500", view.Find("offset/BuyTenth/Spend/number").GetComponent<UILabel>().text);

                int before = s.Count(MsgDef.Command.CS_REQUEST_LIMIT_HERO);
                Assert.True(UICamera.Click(view.Find("offset/BuyOnce/Btn_BuyOnce").gameObject));
                // The draw's reply shows its reward (100 gold) and asks for the ranking again (the draw changed the points): the
                // draw is the request before the last, and the test waits until its reply is handled. (Waiting for
                // exactly one more request missed the draw whenever its reply came within the same frame.)
                s.StepUntil(() => s.Count(MsgDef.Command.CS_REQUEST_LIMIT_HERO) == before + 2 && UIManager.Instance.IsOnShowing(ViewID.UIRewardInfo));
                List<limitHeroType.ActivityCommonReqMsg> sent = s.Requests<limitHeroType.ActivityCommonReqMsg>(MsgDef.Command.CS_REQUEST_LIMIT_HERO);
                Assert.Equal(limitHeroType.RequestType.GAMBLE, sent[before].reqType);
                Assert.Equal(limitHeroType.GambleType.SINGLE, sent[before].gambleType);
                Assert.Equal(limitHeroType.RequestType.VIEW_RANK, sent[before + 1].reqType);
            }
        }

        [Fact]
        public void LimitHeroSingleDrawWithinItsCooldownCostsTheTablesPriceIsRefusedWithoutTheGoldAndTheServersRefusalShowsItsTip()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // The last single draw was an hour before the server's clock: a day's cooldown, so it is not free.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.K_ACTIVITY_GENERAL, DataSyn.eSynOpType.SOT_AddSingle,
                    "{\"id\":\"h1\",\"cfgId\":\"801\",\"integral\":120,\"lastSingleTime\":1699996400000,\"subList\":[]}"));
                s.StepUntil(() => ActivityLimitHeroLogic.Instance.IsOpen());
                s.Socket.SetReply(MsgDef.Command.CS_REQUEST_LIMIT_HERO, req =>
                {
                    limitHeroType.ActivityCommonRspMsg rsp = new limitHeroType.ActivityCommonRspMsg();
                    limitHeroType.ActivityCommonReqMsg asked = ProtobufHelper.DeSerialize<limitHeroType.ActivityCommonReqMsg>(req.body.serialized_content);
                    rsp.isSuccess = asked.reqType == limitHeroType.RequestType.VIEW_RANK;
                    rsp.tipMsg = "The draw is closed for now";
                    return rsp;
                });
                PressMainButton("BtnLimit");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_LimitHero) && s.Count(MsgDef.Command.CS_REQUEST_LIMIT_HERO) == 1);
                Transform view = UIManager.Instance.GetView(ViewID.UI_LimitHero).transform;
                Assert.Equal("280", view.Find("offset/BuyOnce/Spend/number").GetComponent<UILabel>().text);
                // The clock runs from the login reply: a second or two later the countdown reads 22:59:5x.
                Assert.Matches("^Free in (23:00:00|22:59:[0-5][0-9])$", view.Find("offset/BuyOnce/FreeTime").GetComponent<UILabel>().text);

                // No gold: the top-up question instead of a request.
                Assert.True(UICamera.Click(view.Find("offset/BuyOnce/Btn_BuyOnce").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Assert.Equal("Not enough gold. Top up?", UIManager.Instance.GetView(ViewID.UIMsgBox).transform.Find("offset/content").GetComponent<UILabel>().text);
                s.Steps(10);
                Assert.Equal(1, s.Count(MsgDef.Command.CS_REQUEST_LIMIT_HERO));

                // With 300 gold it is sent; the server refuses it and its tip shows.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"gold\":300}"));
                s.StepUntil(() => NSGameData.GameData.MainRole.Gold == 300);
                Assert.True(UICamera.Click(view.Find("offset/BuyOnce/Btn_BuyOnce").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips)
                    && UIManager.Instance.GetView(ViewID.MsgTips).transform.Find("LblContent").GetComponent<UILabel>().text == "The draw is closed for now");
                List<limitHeroType.ActivityCommonReqMsg> sent = s.Requests<limitHeroType.ActivityCommonReqMsg>(MsgDef.Command.CS_REQUEST_LIMIT_HERO);
                Assert.Equal(2, sent.Count);
                Assert.Equal(limitHeroType.RequestType.GAMBLE, sent[1].reqType);
                Assert.Equal(limitHeroType.GambleType.SINGLE, sent[1].gambleType);
            }
        }

        [Fact]
        public void MonthCardAddedThenUpdatedInARowShowsTheUpdatedDaysOnce()
        {
            // The month cards open from level 40.
            using (GameSession s = GameSession.InMainCity("player1", "Hero1", 40))
            {
                s.StepUntil(() => NSGameData.GameData.MainRole.Level == 40);
                // The card is synced, then a day later updated, in two pushes straight after each other.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.K_ACTIVITY_TIMECARD_TYPE, DataSyn.eSynOpType.SOT_AddSingle,
                    "{\"id\":\"t1\",\"cfgId\":\"901\",\"subItemList\":[{\"id\":\"9011\",\"dayLeft\":12,\"timeCardType\":1},{\"id\":\"9012\",\"dayLeft\":0,\"timeCardType\":2}]}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.K_ACTIVITY_TIMECARD_TYPE, DataSyn.eSynOpType.SOT_UpdateSingle,
                    "{\"id\":\"t1\",\"cfgId\":\"901\",\"subItemList\":[{\"id\":\"9011\",\"dayLeft\":11,\"timeCardType\":1},{\"id\":\"9012\",\"dayLeft\":0,\"timeCardType\":2}]}"));
                s.StepUntil(() => ActivityTimecardTypeItemHolder.Instance.GetItemList().Exists(c => c.GetNormalItem() != null && c.GetNormalItem().DayLeft == 11));
                s.Steps(10);
                // Each push was applied once: still the one card (a second add of it would have thrown), 11 days left.
                Assert.Equal(11, ActivityTimecardTypeItemHolder.Instance.GetItemList().Find(c => c.CfgId == "901").GetNormalItem().DayLeft);

                ActivityMainLogic.Instance.Show("901");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.ActivityMain));
                Transform view = UIManager.Instance.GetView(ViewID.ActivityMain).transform;
                List<Transform> cards = EconomyGameTests.Named(view, "bg_monthcard1").FindAll(t => t.gameObject.activeInHierarchy);
                Assert.Single(cards);
                Assert.Equal("11 days left", cards[0].Find("ResidualTime1").GetComponent<UILabel>().text);
                EconomyGameTests.CloseActivities(s, view);
            }
        }

        [Fact]
        public void MonthCardRemovedByTheServerOpensAsNotBought()
        {
            using (GameSession s = GameSession.InMainCity("player1", "Hero1", 40))
            {
                s.StepUntil(() => NSGameData.GameData.MainRole.Level == 40);
                // Both tiers owned, then the server removes the card (its sync id, 1).
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.K_ACTIVITY_TIMECARD_TYPE, DataSyn.eSynOpType.SOT_AddSingle,
                    "{\"id\":\"1\",\"cfgId\":\"901\",\"subItemList\":[{\"id\":\"9011\",\"dayLeft\":12,\"timeCardType\":1},{\"id\":\"9012\",\"dayLeft\":5,\"timeCardType\":2}]}"));
                s.StepUntil(() => ActivityTimecardTypeItemHolder.Instance.GetItemList().Exists(c => c.GetNormalItem() != null));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.K_ACTIVITY_TIMECARD_TYPE, DataSyn.eSynOpType.SOT_RemoveSingle, "{}"));
                s.Steps(10);

                ActivityMainLogic.Instance.Show("901");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.ActivityMain));
                Transform view = UIManager.Instance.GetView(ViewID.ActivityMain).transform;
                Transform card = EconomyGameTests.Named(view, "bg_monthcard1").Find(t => t.gameObject.activeInHierarchy);
                Assert.Equal("Not bought", card.Find("ResidualTime1").GetComponent<UILabel>().text);
                EconomyGameTests.CloseActivities(s, view);
            }
        }

        [Fact]
        public void RechargeRebateOpensFromLevel45WithinItsDatesAndShowsItsSections()
        {
            // Table row 150001: 14 to 21 November 2023 (the server's clock is in between), from level 45.
            using (GameSession s = GameSession.InMainCity("player1", "Hero1", 45))
            {
                s.StepUntil(() => NSGameData.GameData.MainRole.Level == 45);
                // The month cards, also open at this level, are synced (their view reads the synced cards).
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.K_ACTIVITY_TIMECARD_TYPE, DataSyn.eSynOpType.SOT_AddSingle,
                    "{\"id\":\"t1\",\"cfgId\":\"901\",\"subItemList\":[{\"id\":\"9011\",\"dayLeft\":12,\"timeCardType\":1},{\"id\":\"9012\",\"dayLeft\":0,\"timeCardType\":2}]}"));
                s.StepUntil(() => ActivityTimecardTypeItemHolder.Instance.GetItemList().Exists(c => c.GetNormalItem() != null));
                // As a notice's link opens an activity (UINotice.GoOtherView, "1:<activity id>").
                ActivityMainLogic.Instance.Show("150001");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.ActivityMain));
                Transform view = UIManager.Instance.GetView(ViewID.ActivityMain).transform;
                Assert.IsType<ActivityRechargeRebateView>(ActivityViewFactory.Instance.GetView(ActivityMainType.CHARGE_REBATE));
                List<string> sections = new List<string>();
                foreach (Transform row in EconomyGameTests.Named(view, "part_betadetails(Clone)"))
                    sections.Add(row.GetComponent<UILabel>().text + ": " + row.Find("Label").GetComponent<UILabel>().text);
                Assert.Equal(new[] { "Time: 15 to 20 November", "Content: Charge gold and get part of it back",
                    "Details: Rebated gold is mailed the day after the activity ends" }, sections);
                EconomyGameTests.CloseActivities(s, view);
            }
        }

        [Fact]
        public void RedPacketOpenedWithAnEmptyRewardListStillClosesAfterItsEffect()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // As a claim's reply opens it, with no rewards in the list: the packet shows, and after its two
                // seconds' effect closes before the reward list.
                OpenRedPacketLogic.Instance.Show(new List<ActivityCfgGoods>());
                Assert.True(UIManager.Instance.IsOnShowing(ViewID.UI_OpenRedPacket));
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.UI_OpenRedPacket), 10, realTime: false);
            }
        }
    }
}
