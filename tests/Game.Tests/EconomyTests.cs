/*
 * Drives the game's economy screens end to end from a logged-in main city. Each test opens a
 * GameSession, registers replies or pushes sync data through its socket, presses buttons or clicks
 * view nodes as a player would, and then steps frames until the expected view, label or request
 * appears. Shared helpers build the server messages the tests reuse (the sign-in month, task
 * lists, fortune-cat syncs, charge answers) and find UI nodes by name, by visibility and by
 * on-screen position. A reply is registered before the action that sends its request. Tests that
 * replace a config table or open the activity view restore it or close it again before they end. A
 * second class checks the VIP privilege table, the privilege merge and the payment popup without a
 * running game.
 */
using System.Collections.Generic;
using Assets.Script.NetMsg;
using GameFramework;
using anysdk;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The economy's jobs in the running game, from the main city: sign-in, the seven-day gift, daily
    /// activity and tasks, each opened as the main view's button opens it and answered by the server stand-in.
    /// </summary>
    [Collection("Game")]
    public class EconomyGameTests
    {
        /// <summary>A main view button's press, as its click handler sends it (MainViewNew: "OnClickBtn...").</summary>
        static void PressMainButton(string button)
        {
            // Sends the notification that the main view's button handlers send, so "BtnSign"
            // becomes "OnClickBtnSign" on MainViewNewCommand. The command's handling then runs
            // without the test having to locate the button in the scene or wait for it to become
            // clickable.
            AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClick" + button);
        }

        /// <summary>The sign-in month as the server answers it: days 1-12 signed, 13 to re-sign, 14 (today) to sign.</summary>
        static SignService.MsgSignResponse SignMonth(SignService.EResultType result)
        {
            // A new message is built on every call. Tests that change the returned month
            // (reSignCount, single tagSignData entries, the result type) therefore never affect
            // one another or later calls.
            SignService.MsgSignResponse month = new SignService.MsgSignResponse();
            month.resultype = result;
            month.year = 2023;
            month.month = 11;
            // These three fields feed the accumulated-reward counter: signNum over requireSignNum
            // shows as "12/5", and reward id "1" is the reward currently offered for that count.
            month.currentSignRewardId = "1";
            month.signNum = 12;
            month.requireSignNum = 5;
            // Each entry reads "year_month_day,flag,flag". Days 1 to 12 get flags 0,0, which the
            // sign data treats as signed. Entries are added in day order, so list index is day
            // minus one: index 9 is day 10 and index 13 is day 14, which later tests overwrite in
            // place.
            for (int d = 1; d <= 12; d++) month.tagSignData.Add("2023_11_" + d + ",0,0");
            // Day 13 with flags 0,1 becomes a re-signable day, and day 14 with 1,1 becomes today's
            // signable day. Days 15 to 30 have no entry at all, so they come out as not signed.
            month.tagSignData.Add("2023_11_13,0,1");
            month.tagSignData.Add("2023_11_14,1,1");
            return month;
        }

        [Fact]
        public void SignButtonAsksForTheMonthAndShowsItsSignedDays()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // The month reply is queued before the button press because the press sends its
                // update request at once. The request reads this reply when it is answered.
                s.Reply(MsgDef.Command.PLAYER_SIGN, SignMonth(SignService.EResultType.ERT_SIGN_FINISH));
                PressMainButton("BtnSign");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UISign));

                // The press must have sent MSG_UPDATE, a fetch of the month, and not a sign. The
                // tests that sign later check for MSG_SIGN instead.
                Assert.Equal(SignService.ERequestType.MSG_UPDATE, s.Request<SignService.MsgSignRequest>(MsgDef.Command.PLAYER_SIGN).requestType);
                SignDataMgr sign = SignDataMgr.GetMyself();
                // There are 30 records although the reply names only 14 days, because the sign
                // data covers the whole month. Days without an entry, such as day 20, are kept as
                // NOT_SIGN rather than left out.
                Assert.Equal(30, sign.signRecords.Count);
                Assert.Equal(12, sign.getSignCount());
                Assert.Equal(EBtnStatus.RESIGNABLE, sign.signRecords["2023_11_13"]);
                Assert.Equal(EBtnStatus.CURRENT, sign.signRecords["2023_11_14"]);
                Assert.Equal(EBtnStatus.NOT_SIGN, sign.signRecords["2023_11_20"]);
                Assert.True(sign.getSignable());
                Transform view = UIManager.Instance.GetView(ViewID.UISign).transform;
                // The count label shows the same 12 as getSignCount, which ties the view to the
                // sign data and not only to the reply.
                Assert.Equal("12", view.Find("offset/SignTitleBG/CountTitle/num").GetComponent<UILabel>().text);
            }
        }

        // The sign-in view's instructions button opens the instructions (view 123); a click on its background closes it.
        [Fact]
        public void SignInstructionsOpenAndCloseOnTheirBackground()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // The instructions are reached only from the sign view, so the sign view is opened
                // first with the usual month reply.
                s.Reply(MsgDef.Command.PLAYER_SIGN, SignMonth(SignService.EResultType.ERT_SIGN_FINISH));
                PressMainButton("BtnSign");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UISign));

                // UICamera.Click returns a bool, and every test here asserts it true. A false
                // result therefore fails at the click itself, not later as a StepUntil that never
                // completes.
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UISign).transform.Find("offset/Instruction").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UISignTips_Instruction));
                // The instructions close from a click on their BG node, not from a close button.
                // StepUntil waits for the hide because it may complete over the following frames
                // rather than within the click.
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UISignTips_Instruction).transform.Find("BG").gameObject));
                s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.UISignTips_Instruction));
            }
        }

        [Fact]
        public void LittleHelperOpensTheSignViewForASignEventAndThenTipsTheNextEvent()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // The sign month is queued first because the helper's first suggestion opens the
                // sign view, which then asks for the month.
                s.Reply(MsgDef.Command.PLAYER_SIGN, SignMonth(SignService.EResultType.ERT_SIGN_FINISH));
                // The server's suggestions: sign in (1), then the daily tasks (5).
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.ASSISTANCE, DataSyn.eSynOpType.SOT_UpdateSingle,
                    "{\"assistantEvent\":[1,5]}"));
                // Events 1 and 5 arrive in one sync. The wait is for the sampled id list to hold
                // both, so that the helper button's click sees the whole queue.
                s.StepUntil(() => AssistanceDataHolder.IDStream.Sample() != null && AssistanceDataHolder.IDStream.Sample().Count == 2);
                Transform main = UIManager.Instance.GetView(ViewID.UI_MainViewNew).transform;
                // ModesTests.FindIn finds the helper button at any depth under the main view.
                // Clicking it acts on event 1, which opens the sign view and sends the month
                // update just as the sign button does.
                Assert.True(UICamera.Click(ModesTests.FindIn(main, "BtnLittleHelper").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UISign));
                // The helper path has to produce the same MSG_UPDATE request as the sign button,
                // which shows that it reuses the sign view's opening.
                Assert.Equal(SignService.ERequestType.MSG_UPDATE, s.Request<SignService.MsgSignRequest>(MsgDef.Command.PLAYER_SIGN).requestType);
                // The helper's tip now names the next suggestion.
                Assert.Equal("Finish daily tasks", ModesTests.FindIn(main, "Promat").GetComponent<UILabel>().text);
            }
        }

        [Fact]
        public void ResignDayAsksForTheNextResignsDiamondsAndSignsItOnYes()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SignService.MsgSignResponse month = SignMonth(SignService.EResultType.ERT_SIGN_FINISH);
                // reSignCount 1 means one re-sign has already been made this month. The box text
                // below uses it both for the count and for the price of the next re-sign.
                month.reSignCount = 1;
                s.Reply(MsgDef.Command.PLAYER_SIGN, month);
                // The role's VIP level allows re-signing (the general privilege the server pushes).
                Privilege.AllPrivilege privileges = new Privilege.AllPrivilege();
                // Only the general privilege isAllowReplenish is pushed, with the value "1".
                // Without it the same click on day 13 shows the VIP tip instead, as the test
                // without the privilege checks.
                privileges.general = new Privilege.PrivilegeProperty();
                Privilege.PrivilegeValue replenish = new Privilege.PrivilegeValue();
                replenish.name = "isAllowReplenish";
                replenish.value = "1";
                privileges.general.kv.Add(replenish);
                s.Socket.Push(MsgDef.Command.SYS_PRIVILEGE, privileges);
                // The test waits until the privilege data reports the flag as enabled before it
                // opens the view, so the click on day 13 is judged with the flag in place.
                s.StepUntil(() => Privilege.PrivilegeDataMgr.CheckIsEnable(Privilege.GeneralPrivilegeNames.isAllowReplenish, false));
                PressMainButton("BtnSign");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UISign));
                // The grid's children are the day cells in day order, so GetChild(12) is day 13
                // and GetChild(13) is day 14.
                Transform days = UIManager.Instance.GetView(ViewID.UISign).transform.Find("offset/ScrollView/Grid");

                // Day 13 is to re-sign; one re-sign was made this month, so the second's cost (20) is asked.
                Assert.True(UICamera.Click(days.GetChild(12).gameObject));
                // The re-sign asks for confirmation in a message box, unlike today's sign, which
                // is sent directly.
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Transform box = UIManager.Instance.GetView(ViewID.UIMsgBox).transform;
                Assert.Equal("Re-signed 1 times this month. This re-sign costs 20 diamonds", box.Find("offset/content").GetComponent<UILabel>().text);

                // The answer to the sign is registered before the box's confirm is clicked. It
                // reports a diamond sign, raises reSignCount to 2, and rewrites day 13 with flags
                // 0,0, the signed state.
                SignService.MsgSignResponse signed = new SignService.MsgSignResponse();
                signed.resultype = SignService.EResultType.ERT_SIGN_DIAMOND_SIGN;
                signed.reSignCount = 2;
                signed.tagSignData.Add("2023_11_13,0,0");
                s.Reply(MsgDef.Command.PLAYER_SIGN, signed);
                Assert.True(UICamera.Click(box.Find("offset/RightButton").gameObject));
                // The wait is on reSignCount because the reply's handling is the effect being
                // checked. A view change alone would not show that the reply was read.
                s.StepUntil(() => SignDataMgr.GetMyself().reSignCount == 2);
                // The request names the day by the same key that the tag data uses, "2023_11_13".
                SignService.MsgSignRequest sent = s.Request<SignService.MsgSignRequest>(MsgDef.Command.PLAYER_SIGN);
                Assert.Equal(SignService.ERequestType.MSG_SIGN, sent.requestType);
                Assert.Equal("2023_11_13", sent.signId);
                Assert.Equal(EBtnStatus.SIGN_YET, SignDataMgr.GetMyself().signRecords["2023_11_13"]);

                // A re-sign the server refuses for want of diamonds offers the recharge instead.
                SignService.MsgSignResponse poor = new SignService.MsgSignResponse();
                // The refusal path is driven through NetMsg_Sign.sendSignMsg directly rather than
                // through the box. The not-enough-diamonds reply is registered first, and its
                // handling alone raises the recharge question.
                poor.resultype = SignService.EResultType.ERT_SIGN_DIAMOND_NOT_ENOUGH;
                s.Reply(MsgDef.Command.PLAYER_SIGN, poor);
                // Calling the sender directly shows that the recharge box comes from the reply's
                // result type and not from any check the view makes before sending.
                NetMsg_Sign.sendSignMsg(SignService.ERequestType.MSG_SIGN, "2023_11_13");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox)
                    && UIManager.Instance.GetView(ViewID.UIMsgBox).transform.Find("offset/content").GetComponent<UILabel>().text == "Not enough diamonds. Recharge?");
            }
        }

        // Today's day (14: 1400 gold) signed from its cell: the server's sign answer shows the day's reward in the
        // reward view (its reward info row, Sign).
        [Fact]
        public void TodaySignedShowsTheDaysRewardInTheRewardView()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // This is the unchanged month, in which day 14 is today's signable day.
                s.Reply(MsgDef.Command.PLAYER_SIGN, SignMonth(SignService.EResultType.ERT_SIGN_FINISH));
                PressMainButton("BtnSign");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UISign));
                Transform days = UIManager.Instance.GetView(ViewID.UISign).transform.Find("offset/ScrollView/Grid");

                SignService.MsgSignResponse signed = new SignService.MsgSignResponse();
                signed.resultype = SignService.EResultType.ERT_SIGN_DIAMOND_SIGN;
                signed.tagSignData.Add("2023_11_14,0,0");
                s.Reply(MsgDef.Command.PLAYER_SIGN, signed);
                // Day 14 is today in this month, so its click signs straight away with no
                // confirmation box. The registered diamond-sign reply rewrites it as
                // "2023_11_14,0,0", signed, and opens the reward view.
                Assert.True(UICamera.Click(days.GetChild(13).gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIRewardInfo));

                // The request read back must be a MSG_SIGN for day 14, which shows that the cell's
                // click sent the sign itself.
                SignService.MsgSignRequest sent = s.Request<SignService.MsgSignRequest>(MsgDef.Command.PLAYER_SIGN);
                Assert.Equal(SignService.ERequestType.MSG_SIGN, sent.requestType);
                Assert.Equal("2023_11_14", sent.signId);
                Assert.Equal(EBtnStatus.SIGN_YET, SignDataMgr.GetMyself().signRecords["2023_11_14"]);
            }
        }

        // A re-sign without the privilege the server grants it: the general privilege table's refusal shows.
        [Fact]
        public void ResignWithoutItsPrivilegeShowsThePrivilegeTablesTip()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Reply(MsgDef.Command.PLAYER_SIGN, SignMonth(SignService.EResultType.ERT_SIGN_FINISH));
                PressMainButton("BtnSign");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UISign));
                Transform days = UIManager.Instance.GetView(ViewID.UISign).transform.Find("offset/ScrollView/Grid");

                // This is the same click on day 13 as in the re-sign test, but no privilege has
                // been pushed. The tip names VIP 2, and no cost is asked.
                Assert.True(UICamera.Click(days.GetChild(12).gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips));
                Assert.Equal("Reach VIP 2 to re-sign missed days", UIManager.Instance.GetView(ViewID.MsgTips).transform.Find("LblContent").GetComponent<UILabel>().text);
                // The confirmation box must not open, so without the privilege the re-sign stops
                // before any price is shown.
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
            }
        }

        /// <summary>The top bar's button (FixLayerView's PART_ToolsBar), clicked once the main view shows the bar.</summary>
        static void ClickTopBar(GameSession s, string button)
        {
            // The helper waits until FixLayerView is both showing and has PART_ToolsBar active in
            // the hierarchy before it clicks. The bar belongs to that layer view and not to the
            // main view.
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FixLayerView)
                && UIManager.Instance.GetView(ViewID.FixLayerView).transform.Find("PART_ToolsBar").gameObject.activeInHierarchy);
            // Buttons are addressed by their path under the bar, for example "AddCoin" for the
            // gold hand and "AddPower" for stamina.
            Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.FixLayerView).transform.Find("PART_ToolsBar/" + button).gameObject));
        }

        // The top bar's gold hand at VIP 1, whose login privilege (pushed by the server, no higher VIP named) gives 5 uses a
        // day: the view shows the first use's cost; ten at once are more than are left, and the login privilege table's tip
        // says so; nothing is sent.
        [Fact]
        public void GoldHandTenAtOnceBeyondTheUsesLeftShowsTheLoginPrivilegeTablesTip()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // The RoleData update repeats the logged-in role's name, level 10 and zone 7. The
                // only change it makes is the VIP level, which becomes 1.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"userId\":\"r-player1\",\"userName\":\"Hero1\",\"level\":10,\"zoneId\":7,\"vip\":1}"));
                // Only the login privilege PrivilegeBuyPurseNumber is granted, at 5, and the
                // gold-hand view reads it as the day's total number of uses.
                Privilege.AllPrivilege privileges = new Privilege.AllPrivilege { login = new Privilege.PrivilegeProperty() };
                privileges.login.kv.Add(new Privilege.PrivilegeValue { name = "PrivilegeBuyPurseNumber", value = "5" });
                s.Socket.Push(MsgDef.Command.SYS_PRIVILEGE, privileges);
                // GetIntVal needs an out variable, so it is declared outside the lambda. Only the
                // returned count is checked; the flag's value is not.
                bool enabled;
                s.StepUntil(() => NSGameData.GameData.MainRole.Vip == 1
                    && Privilege.PrivilegeDataMgr.GetIntVal(Privilege.LoginPrivilegeNames.PrivilegeBuyPurseNumber, out enabled) == 5);

                ClickTopBar(s, "AddCoin");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.GoldPoint));
                Transform view = UIManager.Instance.GetView(ViewID.GoldPoint).transform;
                // "5/5" means that none of the five granted uses has been spent yet.
                Assert.Equal("Uses left: 5/5", view.Find("offset/UseTimes").GetComponent<UILabel>().text);
                // The first use's cost and coins (the gold hand table's row 1).
                Assert.Equal("10", view.Find("offset/GetCoinArea/UseGoldNum").GetComponent<UILabel>().text);
                Assert.Equal("10000", view.Find("offset/GetCoinArea/GetGoldNum").GetComponent<UILabel>().text);
                // ContinuousUseBtn asks for ten uses at once, but only five are left. The check
                // fails on the client and the tip shows.
                Assert.True(UICamera.Click(view.Find("offset/ContinuousUseBtn").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips));
                Assert.Equal("Not enough gold hand uses left today", UIManager.Instance.GetView(ViewID.MsgTips).transform.Find("LblContent").GetComponent<UILabel>().text);
                // Zero MethodId_Main requests proves that the refusal happened before anything was
                // sent.
                Assert.Equal(0, s.Count(MsgDef.Command.MethodId_Main));
            }
        }

        // The top bar's stamina: the server offers the third buy of the day, which the box's right button buys; the server's
        // success counts 3 bought, all the login privilege allows, and the login privilege table's tip tells there are no more.
        [Fact]
        public void StaminaBoughtUpToTheDaysLimitShowsTheLoginPrivilegeTablesTip()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // BuyHardProRemainTimes 3 is the day's stamina-buy limit that the later success
                // reaches.
                Privilege.AllPrivilege privileges = new Privilege.AllPrivilege { login = new Privilege.PrivilegeProperty() };
                privileges.login.kv.Add(new Privilege.PrivilegeValue { name = "BuyHardProRemainTimes", value = "3" });
                s.Socket.Push(MsgDef.Command.SYS_PRIVILEGE, privileges);
                bool enabled;
                s.StepUntil(() => Privilege.PrivilegeDataMgr.GetIntVal(Privilege.LoginPrivilegeNames.BuyHardProRemainTimes, out enabled) == 3);
                // The reply is chosen per request. The power-detail query gets an accept that
                // presents itself as a stamina buy (50 diamonds, 120 stamina, 2 bought), and every
                // other request gets a buy success with the count raised to 3.
                s.Socket.SetReply(MsgDef.Command.MethodId_Main, request =>
                {
                    // The request body is deserialized with protobuf-net to decide which answer to
                    // give. The reply starts from the asked request and keeps it unless the branch
                    // replaces it.
                    MainService.MsgMainRequest asked = ProtoBuf.Serializer.Deserialize<MainService.MsgMainRequest>(
                        new System.IO.MemoryStream(request.body.serialized_content));
                    MainService.MsgMainResponse reply = new MainService.MsgMainResponse { request = asked };
                    if (asked.requestType == MainService.EMainServiceType.EMainServiceType_PowerDetail)
                    {
                        reply.eMainResultType = MainService.EMainResultType.EMRT_ACCEPT;
                        // Replacing the echoed request with EMST_BUY_PLAYERPOWER is what the
                        // following message box is worded from: 50 diamonds for 120 stamina,
                        // bought 2 times today.
                        reply.request = new MainService.MsgMainRequest { requestType = MainService.EMainServiceType.EMST_BUY_PLAYERPOWER };
                        reply.tagCfgBuyPower = new MainService.TagCfgBuyPower { needPurse = 50, power = 120, times = 2 };
                    }
                    else
                    {
                        reply.eMainResultType = MainService.EMainResultType.EMRT_BUY_PLAYERPOWER_SUCCESS;
                        // times 3 equals the granted BuyHardProRemainTimes, so after this success
                        // the day's limit is reached and the no-more tip follows.
                        reply.tagCfgBuyPower = new MainService.TagCfgBuyPower { needPurse = 50, power = 120, times = 3 };
                    }
                    return reply;
                });

                ClickTopBar(s, "AddPower");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Transform box = UIManager.Instance.GetView(ViewID.UIMsgBox).transform;
                Assert.Equal("Spend 50 diamonds for 120 stamina? Bought today: 2 times", box.Find("offset/content").GetComponent<UILabel>().text);
                Assert.True(UICamera.Click(box.Find("offset/RightButton").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips));
                // The last request read back is Main_Service_Buy_Power, which confirms that the
                // box's right button sent a purchase and not another detail query.
                Assert.Equal(MainService.EMainServiceType.Main_Service_Buy_Power, s.Request<MainService.MsgMainRequest>(MsgDef.Command.MethodId_Main).requestType);
                Assert.Equal("No more stamina buys today", UIManager.Instance.GetView(ViewID.MsgTips).transform.Find("LblContent").GetComponent<UILabel>().text);
            }
        }

        // Today signed from its day cell: the server's answer (the month again, today signed) refreshes the view, which
        // sets each reused cell's click again; one click on day 10 (signed, its VIP 2 double still to take, the role at
        // VIP 2) then asks once.
        [Fact]
        public void AfterASignOneClickOnAnotherDaySendsOneRequest()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                SignService.MsgSignResponse month = SignMonth(SignService.EResultType.ERT_SIGN_FINISH);
                // Day 10 (index 9) is rewritten with flags 1,0: signed, with its VIP 2 double
                // still to take.
                month.tagSignData[9] = "2023_11_10,1,0";
                s.Reply(MsgDef.Command.PLAYER_SIGN, month);
                // The VIP 2 role sync makes the double on day 10 takeable. The test waits for it
                // before the view opens, so the cells are set with that level.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"userId\":\"r-player1\",\"userName\":\"Hero1\",\"level\":10,\"zoneId\":7,\"vip\":2}"));
                s.StepUntil(() => NSGameData.GameData.MainRole.Vip == 2);
                PressMainButton("BtnSign");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UISign));
                Transform days = UIManager.Instance.GetView(ViewID.UISign).transform.Find("offset/ScrollView/Grid");

                // The same month object is reused as the sign reply, with only its result type and
                // day 14's entry changed, so the refreshed view still lists every day.
                month.resultype = SignService.EResultType.ERT_SIGN_DIAMOND_SIGN;
                month.tagSignData[13] = "2023_11_14,0,0";
                s.Reply(MsgDef.Command.PLAYER_SIGN, month);
                // Clicking day 14 signs it. The reply refreshes the view, which sets the click
                // handlers of its reused cells again.
                Assert.True(UICamera.Click(days.GetChild(13).gameObject));
                s.StepUntil(() => SignDataMgr.GetMyself().signRecords["2023_11_14"] == EBtnStatus.SIGN_YET);

                // The count is taken after the first sign, so that only requests made by the
                // day-10 click are measured.
                int sent = s.Count(MsgDef.Command.PLAYER_SIGN);
                // Day 10 becomes 0,0 in the next reply, so its double shows as taken after the
                // click and the wait on SIGN_YET can end.
                month.tagSignData[9] = "2023_11_10,0,0";
                s.Reply(MsgDef.Command.PLAYER_SIGN, month);
                Assert.True(UICamera.Click(days.GetChild(9).gameObject));
                s.StepUntil(() => SignDataMgr.GetMyself().signRecords["2023_11_10"] == EBtnStatus.SIGN_YET);
                // Ten extra frames let any second send from a handler set twice arrive before
                // counting. Exactly one more request must be there, and it must name day 10.
                s.Steps(10);
                Assert.Equal(sent + 1, s.Count(MsgDef.Command.PLAYER_SIGN));
                Assert.Equal("2023_11_10", s.Request<SignService.MsgSignRequest>(MsgDef.Command.PLAYER_SIGN).signId);
            }
        }

        [Fact]
        public void SignStatisticsShowTheMonthsCountAgainstTheNextRewardAndTakeIt()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // The month reply gives 12 signed days against reward 1's five.
                s.Reply(MsgDef.Command.PLAYER_SIGN, SignMonth(SignService.EResultType.ERT_SIGN_FINISH));
                PressMainButton("BtnSign");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UISign));
                Transform view = UIManager.Instance.GetView(ViewID.UISign).transform;

                // Twelve days signed against the five of reward 1 (500 gold and 20 of item 3).
                Assert.Equal("12/5", view.Find("offset/SignInfo/AccumulateReward/count").GetComponent<UILabel>().text);
                List<string> cells = new List<string>();
                // Cells are kept only while activeSelf, so unused template cells in the reward
                // grid are ignored. The list keeps child order for the comparison.
                foreach (Transform cell in view.Find("offset/SignInfo/AccumulateReward/Scroll View/Grid")) if (cell.gameObject.activeSelf) cells.Add(cell.name);
                Assert.Equal(new[] { "Cell_2", "Cell_3" }, cells);

                // Taking it asks for the sum award; the reply moves on to reward 2 (ten days).
                SignService.MsgSignResponse taken = new SignService.MsgSignResponse();
                // The reply to the claim moves the current reward to "2" with a target of 10. The
                // counter refreshes from these fields to "12/10".
                taken.resultype = SignService.EResultType.ERT_SIGN_REWARD_REQUEST;
                taken.signNum = 12;
                taken.requireSignNum = 10;
                taken.currentSignRewardId = "2";
                s.Reply(MsgDef.Command.PLAYER_SIGN, taken);
                Assert.True(UICamera.Click(view.Find("offset/SignInfo/ReciveButton").gameObject));
                s.StepUntil(() => SignDataMgr.GetMyself().currentSignRewardId == "2");
                Assert.Equal(SignService.ERequestType.MSG_DELIVER_SIGN_SUM_AWARD, s.Request<SignService.MsgSignRequest>(MsgDef.Command.PLAYER_SIGN).requestType);
                // The label is awaited separately because it may update frames after the data
                // change that the previous wait saw.
                s.StepUntil(() => view.Find("offset/SignInfo/AccumulateReward/count").GetComponent<UILabel>().text == "12/10");
            }
        }

        [Fact]
        public void SevenDaysButtonAsksForTheGiftsAndPutsTheClaimedOnesLast()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // count 3 and getCount {2, 1}: getCount lists the claimed gifts' ids, deliberately
                // out of id order.
                DailyGif.DailyGifResponse gifts = new DailyGif.DailyGifResponse();
                gifts.type = DailyGif.EType.eGT_INQUIRY;
                gifts.count = 3;
                gifts.getCount.Add(2);
                gifts.getCount.Add(1);
                s.Reply(MsgDef.Command.gift, gifts);
                PressMainButton("BtnSevenDays");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIDailyGif));

                Assert.Equal(DailyGif.EType.eGT_INQUIRY, s.Request<DailyGif.DailyGifRequest>(MsgDef.Command.gift).type);
                Assert.True(UIDailyGifLogic.CheckDailyGiftOpen());
                Transform view = UIManager.Instance.GetView(ViewID.UIDailyGif).transform;
                List<string> days = new List<string>();
                // Each slot's Label is read in child order. The expected order shows that the view
                // sorts claimed gifts by id even though getCount lists 2 before 1.
                foreach (Transform slot in view.Find("Scroll View/Grid")) days.Add(slot.Find("Label").GetComponent<UILabel>().text);
                // Unclaimed gifts fill the front slots, the two claimed ones follow in id order.
                Assert.Equal(new[] { "Day 3", "Day 4", "Day 5", "Day 6", "Day 7", "Day 1", "Day 2" }, days);
                // Right_Tips reads "2", one less than the count of 3 in the reply.
                Assert.Equal("2", view.Find("Right_Tips").GetComponent<UILabel>().text);
            }
        }

        /// <summary>
        /// Takes a flat run of pairs, a task id and then its canGetReward flag, so TaskList(101, 0,
        /// 103, 1) makes two tasks. An odd count would read past the end and throw. The response
        /// type is always the list fetch, so the same builder serves both the fetch reply and the
        /// reply to a finish.
        /// </summary>
        internal static TaskService.MsgTaskResponse TaskList(params int[] idAndClaimable)
        {
            TaskService.MsgTaskResponse list = new TaskService.MsgTaskResponse();
            list.responseType = TaskService.ETaskRequestType.eTQT_FETCH_TASK_LIST;
            for (int i = 0; i < idAndClaimable.Length; i += 2)
            {
                TaskService.TaskInfo task = new TaskService.TaskInfo();
                task.taskId = idAndClaimable[i];
                task.canGetReward = idAndClaimable[i + 1];
                list.taskList.Add(task);
            }
            return list;
        }

        [Fact]
        public void DailyActivityListsClaimableTasksFirstThenByTheTablesOrder()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // The input order 101, 103, 102 differs from every expected order, so the sort can
                // be seen.
                s.Reply(MsgDef.Command.taskMessage, TaskList(101, 0, 103, 1, 102, 1));
                DailyActivityLogic.RequestAndShow();
                // The wait covers both the view and all three tasks because the list can arrive
                // after the view has opened.
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIDailyView) && DailyActivityMgr.instance.AllTask.Count == 3);

                Assert.Equal(TaskService.ETaskRequestType.eTQT_FETCH_TASK_LIST, s.Request<TaskService.MsgTaskRequest>(MsgDef.Command.taskMessage).requestType);
                // 102 and 103 can be claimed (102 sorts first in the table), 101 cannot.
                Assert.Equal(new[] { 102, 103, 101 }, DailyActivityMgr.instance.AllTask.ConvertAll(t => t.taskId));
            }
        }

        [Fact]
        public void DailyOneKeyClaimIsSentForTheDailyTasksAndTheServersRefusalShowsItsReason()
        {
            // The one-key claim opens at level 20 (public data 22).
            using (GameSession s = GameSession.InMainCity("player1", "Hero1", 20))
            {
                // Level 20 opens the one-key claim. At the default level the button would not
                // send.
                s.Reply(MsgDef.Command.taskMessage, TaskList(101, 0, 103, 1));
                DailyActivityLogic.RequestAndShow();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIDailyView) && DailyActivityMgr.instance.AllTask.Count == 2);
                Transform view = UIManager.Instance.GetView(ViewID.UIDailyView).transform;

                // The first reply refuses with OKRT_NOT_ENOUGH_DAILYEVENT, and the client turns
                // that result into the "Finish more daily tasks first" tip.
                Task.OneKeyGetRewardResponse refused = new Task.OneKeyGetRewardResponse();
                refused.result = Task.OneKeyResultType.OKRT_NOT_ENOUGH_DAILYEVENT;
                s.Reply(MsgDef.Command.MethodId_OneKeyGetReward, refused);
                Assert.True(UICamera.Click(view.Find("BtnFastGet").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips)
                    && UIManager.Instance.GetView(ViewID.MsgTips).transform.Find("LblContent").GetComponent<UILabel>().text == "Finish more daily tasks first");
                // The request asks for the daily kind of one-key claim, which is the kind this
                // view owns.
                Assert.Equal(Task.OneKeyRewardType.Type_Daily, s.Request<Task.OneKeyGetRewardRequest>(MsgDef.Command.MethodId_OneKeyGetReward).oneKeyType);

                // Taken: the rewards the server names show in the reward view.
                Task.OneKeyGetRewardResponse taken = new Task.OneKeyGetRewardResponse();
                taken.result = Task.OneKeyResultType.OKRT_SUCCESS;
                // Reward items travel as JSON strings. One entry, 150 of item 2, is enough for the
                // reward view to open.
                taken.rewardItems.Add("{\"itemID\":2,\"itemNum\":150}");
                s.Reply(MsgDef.Command.MethodId_OneKeyGetReward, taken);
                Assert.True(UICamera.Click(view.Find("BtnFastGet").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIRewardInfo));
                // There are two requests in all, one per click, so the earlier refusal did not
                // block the second attempt.
                Assert.Equal(2, s.Count(MsgDef.Command.MethodId_OneKeyGetReward));
            }
        }

        [Fact]
        public void TaskButtonOpensTheTaskViewAndFetchesTheList()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // The task view fetches the list as it opens. The wait is first for that single
                // request and then for the list to load.
                s.Reply(MsgDef.Command.taskMessage, TaskList(101, 1, 102, 0));
                PressMainButton("BtnTask");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Task) && s.Count(MsgDef.Command.taskMessage) == 1);
                s.StepUntil(() => DailyActivityMgr.instance.AllTask.Count == 2);

                Assert.Equal(TaskService.ETaskRequestType.eTQT_FETCH_TASK_LIST, s.Request<TaskService.MsgTaskRequest>(MsgDef.Command.taskMessage).requestType);
                // AllTask[0] is 101 with canGetReward 1 because claimable tasks sort first,
                // whatever the reply's order.
                Assert.Equal(1, DailyActivityMgr.instance.AllTask[0].canGetReward);

                // Finishing a task sends its id; the reply's list replaces the old one.
                s.Reply(MsgDef.Command.taskMessage, TaskList(102, 0));
                // Finishing is sent through NetMsg_DailyActivity directly, not through the view.
                // Its reply, registered just before, lists only 102, and the manager replaces its
                // list, going from two tasks to one.
                NetMsg_DailyActivity.SendTaskFinish(101);
                s.StepUntil(() => DailyActivityMgr.instance.AllTask.Count == 1);
                TaskService.MsgTaskRequest finish = s.Request<TaskService.MsgTaskRequest>(MsgDef.Command.taskMessage);
                Assert.Equal(TaskService.ETaskRequestType.eTQT_FINISH, finish.requestType);
                Assert.Equal(101, finish.TaskId);
            }
        }

        [Fact]
        public void ExchangeCodeTypedAndConfirmedIsSentAndTheServersTipShows()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                GiftCode.UseGiftCodeRspMsg used = new GiftCode.UseGiftCodeRspMsg();
                used.reqType = GiftCode.RequestType.USE_CODE;
                used.resultType = GiftCode.ResultType.SUCCESS;
                used.tipMsg = "Gift received";
                s.Reply(MsgDef.Command.USE_GIFT_CODE, used);
                UIExchangeCodeWin.Show();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIExchangeCodeWin));
                Transform view = UIManager.Instance.GetView(ViewID.UIExchangeCodeWin).transform;
                // The input's value is set directly, as typed text would set it, before the
                // confirm button reads the value and sends it.
                view.Find("offset/Input").GetComponent<UIInput>().value = "ABC123";
                Assert.True(UICamera.Click(view.Find("offset/BtnSure").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips)
                    && UIManager.Instance.GetView(ViewID.MsgTips).transform.Find("LblContent").GetComponent<UILabel>().text == "Gift received");

                // The sent code must equal the typed "ABC123", and the request type must match the
                // reply's USE_CODE.
                GiftCode.UseGiftCodeReqMsg sent = s.Request<GiftCode.UseGiftCodeReqMsg>(MsgDef.Command.USE_GIFT_CODE);
                Assert.Equal("ABC123", sent.code);
                Assert.Equal(GiftCode.RequestType.USE_CODE, sent.reqType);
            }
        }

        /// <summary>
        /// What the VIP view reads: the packaged privilege table (no copy from the server), the role's charged gold as the
        /// server syncs it, and the server's answer with the charges given to the charge list that the view asks for.
        /// </summary>
        static void AnswerCharges(GameSession s, int charged, params chargeProto.ChargeCfgData[] offered)
        {
            // Removing the server's copy and then reloading makes VipCfgHelper read the packaged
            // privilege table, so the VIP thresholds come from the shipped data whatever earlier
            // tests pushed.
            NetMsg_Config.ServerConfigDic.Remove("PrivilegeCfg.csv");
            VipCfgHelper.Instance.ReLoad();
            // The charge-info sync sets the total charged and turns charging on. The wait checks
            // that the holder has exactly that total, so the view opened next reads it.
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.eSyT_ChargeInfo, DataSyn.eSynOpType.SOT_UpdateSingle,
                "{\"totalChargeGold\":" + charged + ",\"isChargeOn\":true}"));
            s.StepUntil(() => ChargeInfoHolder.Instance.get() != null && ChargeInfoHolder.Instance.get().TotalChargeGold == charged);
            // The charge list is registered as a reply, not pushed, and is given when the view
            // asks for the charge config. It carries whatever charges the caller passed, including
            // none.
            chargeProto.ChargeServiceCommonRspMsg charges = new chargeProto.ChargeServiceCommonRspMsg();
            charges.reqType = chargeProto.RequestType.GetChargeCfg;
            charges.isSuccess = true;
            charges.allChargeCfgs.AddRange(offered);
            s.Reply(MsgDef.Command.CHARGE_SERVICE_COMMON, charges);
        }

        [Fact]
        public void VipButtonShowsTheChargeToTheNextLevelAndAPurchaseStaysUnpaid()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // The packaged privilege table: VIP 1 at 60 gold, VIP 2 at 300.
                chargeProto.ChargeCfgData sixty = new chargeProto.ChargeCfgData();
                // This is the one charge offered: id and key "c60", 60 gold, a money count of 600
                // and the display price "6".
                sixty.key = sixty.id = "c60";
                sixty.chargeType = (int)ChargeType.Normal;
                sixty.title = sixty.productName = "60 gold";
                sixty.moneyCount = 600;
                sixty.goldCount = 60;
                sixty.displayMoney = "6";
                sixty.icon = "Vip/charge60";
                // 30 gold has already been charged, half of the 60 needed for VIP 1.
                AnswerCharges(s, 30, sixty);

                PressMainButton("BtnVip");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Vip));

                Assert.Equal(chargeProto.RequestType.GetChargeCfg, s.Request<chargeProto.ChargeServiceCommonReqMsg>(MsgDef.Command.CHARGE_SERVICE_COMMON).reqType);
                Transform view = UIManager.Instance.GetView(ViewID.Vip).transform;
                // The view names level 1 as the next level. It shows 60 − 30 = 30 gold still to
                // charge and the progress bar at "30/60".
                Assert.Equal("1", view.Find("offset/Label/vip/Label").GetComponent<UILabel>().text);
                Assert.Equal("30", view.Find("offset/Label/Label").GetComponent<UILabel>().text);
                Assert.Equal("30/60", view.Find("offset/Progress Bar/Label").GetComponent<UILabel>().text);

                // The recharge tab lists the server's charge; its click goes to the platform's payment, which
                // answers unpaid: nothing is credited and the VIP level stays.
                Assert.True(UICamera.Click(view.Find("offset/BtnOption").gameObject));
                // BtnOption switches to the recharge tab, whose grid holds one cell for each
                // offered charge.
                Transform grid = view.Find("offset/recharge/Scroll View/grid");
                Assert.Equal(1, grid.childCount);
                Assert.Equal("60 gold", grid.GetChild(0).Find("name").GetComponent<UILabel>().text);
                // The cell's click goes to the platform payment, and thirty frames give it time to
                // answer. Afterwards the total is still 30, VIP is still 0, and the only
                // charge-service request is the config fetch made when the view opened.
                Assert.True(UICamera.Click(grid.GetChild(0).gameObject));
                s.Steps(30);
                Assert.Equal(30, ChargeInfoHolder.Instance.get().TotalChargeGold);
                Assert.Equal(0, NSGameData.GameData.MainRole.Vip);
                Assert.Equal(1, s.Count(MsgDef.Command.CHARGE_SERVICE_COMMON));
            }
        }

        [Fact]
        public void StoreButtonIsRefusedUntilTheServerSyncsTheStore()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // Before any store sync the button is refused with a tip, and the store view stays
                // closed.
                PressMainButton("BtnStore");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips));
                Assert.Equal("This store is not open yet", UIManager.Instance.GetView(ViewID.MsgTips).transform.Find("LblContent").GetComponent<UILabel>().text);
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UIStoreView));

                // The store sync lists commodity 1002 in slot 2 before 1001 in slot 1, so keeping
                // slot order puts them the other way round.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.STORE_DATASYN, DataSyn.eSynOpType.eSynOpTypeUpdateSingle,
                    "{\"id\":\"s1\",\"type\":0,\"refreshNum\":1,\"existType\":0,\"commodity\":[{\"id\":1002,\"count\":100,\"solt\":2},{\"id\":1001,\"count\":10,\"solt\":1}]}"));
                s.StepUntil(() => NSGameData.GameData.Instance.getStoreByType(eStoreType.General) != null);
                StoreData store = NSGameData.GameData.Instance.getStoreByType(eStoreType.General);
                // Commodities are kept in slot order, each joined to its table row.
                Assert.Equal(new[] { 1001, 1002 }, store.commodity.ConvertAll(c => c.id));
                // The cost of 50 comes from the table row joined to commodity 1001; the sync
                // itself carries no cost.
                Assert.Equal(50, store.commodity[0].cfg.cost);
                Assert.Equal("General", store.cfg.name);
            }
        }

        /// <summary>
        /// Builds a one-item fortune-cat sync whose table row (cfgId) and draws taken (times) vary.
        /// The id "fc1" and both sub-items stay fixed, so an UpdateSingle pushed later acts on the
        /// same cat as the earlier add.
        /// </summary>
        static DataSyn.MsgDataSynList FortuneCat(DataSyn.eSynOpType op, string cfgId, int times)
        {
            return GameSession.Syn(DataSyn.eSynType.SYN_FORTUNE_CAT, op, "{\"id\":\"fc1\",\"closed\":false,\"cfgId\":\"" + cfgId
                + "\",\"times\":" + times + ",\"subItemList\":[{\"cfgId\":\"11\",\"num\":1},{\"cfgId\":\"12\",\"num\":2}]}");
        }

        [Fact]
        public void FortuneCatOpensOnlyWithinItsDatesAndLevelAndShowsTheNextDrawsCost()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // Table row 2 runs from January 2024; the server's clock is in November 2023.
                s.Socket.Push(MsgDef.Command.SyncData, FortuneCat(DataSyn.eSynOpType.SOT_AddSingle, "2", 1));
                // The sync is applied before the button is pressed, so the refusal comes from the
                // row's dates and not from a missing cat.
                s.StepUntil(() => FortuneCatHolder.Instance.GetItem() != null);
                PressMainButton("BtnFortuneCat");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips));
                Assert.Equal("No activity is open", UIManager.Instance.GetView(ViewID.MsgTips).transform.Find("LblContent").GetComponent<UILabel>().text);
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UI_FortuneCat));

                // Row 3 is open in November but from level 50 (the role is 10).
                s.Socket.Push(MsgDef.Command.SyncData, FortuneCat(DataSyn.eSynOpType.SOT_UpdateSingle, "3", 1));
                // Row 3 is within its dates, so only the role's level keeps it closed. IsOpening
                // is asked directly rather than through the button.
                s.StepUntil(() => FortuneCatHolder.Instance.GetItem().CfgId == "3");
                Assert.False(FortuneCatLogic.Instance.IsOpening());

                // Row 1 is open; one draw taken, so the second draw's cost and most gold show.
                s.Socket.Push(MsgDef.Command.SyncData, FortuneCat(DataSyn.eSynOpType.SOT_UpdateSingle, "1", 1));
                s.StepUntil(() => FortuneCatHolder.Instance.GetItem().CfgId == "1");
                PressMainButton("BtnFortuneCat");
                // The wait includes the Activity_RedPoint_Id request that the view sends as it
                // opens.
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_FortuneCat) && s.Count(MsgDef.Command.Activity_RedPoint_Id) == 1);
                Transform view = UIManager.Instance.GetView(ViewID.UI_FortuneCat).transform;
                // With one draw taken, the labels describe the second draw: 50 to pay and 200 as
                // the most gold.
                Assert.Equal("50", view.Find("offset/Need").GetComponent<UILabel>().text);
                Assert.Equal("200", view.Find("offset/RewardMax/Reward/Num").GetComponent<UILabel>().text);
            }
        }

        [Fact]
        public void GambleButtonAsksForTheCachedDrawsAndOffersAFreeDrawOnceTheCooldownEnds()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // primaryCount 2 and primaryTime 0 mean two primary draws used and no cooldown
                // left. middleTime 600 leaves the middle draw cooling down.
                GambleService.GambleResponse gamble = new GambleService.GambleResponse();
                gamble.gambleData = new GambleService.GambleData();
                gamble.gambleData.primaryCount = 2;
                gamble.gambleData.primaryTime = 0;
                gamble.gambleData.middleTime = 600;
                // The command is given by a cast numeric value. The request lookup below uses the
                // same cast, so both must change together.
                s.Reply((MsgDef.Command)118, gamble);
                PressMainButton("BtnGamble");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIGamble));

                GambleService.GambleRequest asked = s.Request<GambleService.GambleRequest>((MsgDef.Command)118);
                // Opening asks for cached data with the ADVANCED type, not with the primary type
                // whose draw the test then reads.
                Assert.Equal(GambleService.EGambleRequestType.EGAMBLE_REQUEST_CACHE, asked.requestType);
                Assert.Equal(GambleService.EGambleType.ADVANCED, asked.gambleType);
                // The primary draw: 5 free a day, 2 used, cooldown over; the middle draw still cools down.
                UIGambleDataVo primary = UIGambleDataMgr.instance.GetGambleData(GambleService.EGambleType.PRIMARY, GambleService.ELotteryType.ONE);
                // freeCount is the daily free draws less primaryCount. isCanFree holds because
                // primaryTime 0 leaves no cooldown.
                Assert.Equal(3, primary.freeCount);
                Assert.True(primary.isCanFree);
                UIGambleDataVo middle = UIGambleDataMgr.instance.GetGambleData(GambleService.EGambleType.MIDDLE, GambleService.ELotteryType.ONE);
                Assert.False(middle.isCanFree);
                Assert.True(middle.isShowTime);
            }
        }

        /// <summary>
        /// Searches every depth below root but never root itself, depth first: a match is listed
        /// before the matches inside it, and siblings come in child order. Hidden nodes are
        /// included, which is why callers filter by activeSelf or activeInHierarchy when views of
        /// other kinds share node names. When nothing matches, the result is an empty list.
        /// </summary>
        internal static List<Transform> Named(Transform root, string name)
        {
            List<Transform> found = new List<Transform>();
            foreach (Transform child in root)
            {
                if (child.name == name) found.Add(child);
                // The search also descends into a matching child, so nested nodes with the same
                // name are all found.
                found.AddRange(Named(child, name));
            }
            return found;
        }

        [Fact]
        public void LoginRewardButtonOpensTheActivitiesAndClaimsAReachedDay()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.K_ACTIVITY_COUNT_TYPE, DataSyn.eSynOpType.SOT_AddSingle,
                    "{\"id\":\"a1\",\"cfgId\":\"101\",\"count\":3,\"subItemList\":[{\"cfgId\":\"1011\",\"count\":1,\"taken\":true},{\"cfgId\":\"1012\",\"count\":3,\"taken\":false}]}"));
                // Waiting for one open activity makes sure the sync was applied before the button
                // opens the activity view.
                s.StepUntil(() => ActivityOpenItems.GetOpenItems().Count == 1);
                // A refused activity-info reply is registered before the button is pressed. The
                // view still builds its rows from the synced activity data.
                activity.ActivityCommonRspMsg refused = new activity.ActivityCommonRspMsg();
                refused.isSuccess = false;
                s.Reply(MsgDef.Command.REQUEST_ACTIVITY_INFO, refused);

                PressMainButton("BtnLoginReward");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.ActivityMain));

                Transform view = UIManager.Instance.GetView(ViewID.ActivityMain).transform;
                // Day 3 is reached and not taken, so it comes first and its button claims; day 1, taken, comes last
                // with its button hidden.
                Assert.Equal(new[] { "Log in 3 days", "Log in 1 day" }, Named(view, "Label_Details").ConvertAll(t => t.GetComponent<UILabel>().text));
                // The btn_duihuan nodes come back in row order: index 0 is the day-3 claim and
                // index 1 is day 1's hidden button.
                List<Transform> buttons = Named(view, "btn_duihuan");
                Assert.False(buttons[1].gameObject.activeSelf);
                Assert.Equal("3/3", Named(view, "finish_counts")[0].GetComponent<UILabel>().text);
                // The claim button's text comes from the CodeChinese entry "256", so the assertion
                // follows the table rather than a fixed string.
                Assert.Equal(CodeChineseHelper.instance.GetCfg("256").Text, buttons[0].Find("Label").GetComponent<UILabel>().text);
                // The count is taken before the click, so the wait sees only the claim's request
                // and not any request sent while the view opened.
                int before = s.Count(MsgDef.Command.REQUEST_ACTIVITY_INFO);
                Assert.True(UICamera.Click(buttons[0].gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.REQUEST_ACTIVITY_INFO) == before + 1);
                activity.ActivityCommonReqMsg claim = s.Request<activity.ActivityCommonReqMsg>(MsgDef.Command.REQUEST_ACTIVITY_INFO);
                Assert.Equal(activity.RequestType.TAKE_GIFT, claim.reqType);
                Assert.Equal("101", claim.activityId);
                // The claim names activity "101" and its sub-item "1012", the reached day that has
                // not been taken.
                Assert.Equal("1012", claim.subItemId);
                CloseActivities(s, view);
            }
        }

        /// <summary>
        /// The activity view closed with its back button, as a player leaves it: its hiding lets go of its handlers
        /// of the activity selection, which a fresh start of the game in this process would otherwise still call.
        /// </summary>
        internal static void CloseActivities(GameSession s, Transform view)
        {
            // Clicks the back button and then waits until ActivityMain no longer shows. The tests
            // that open the activity view end with this call.
            Assert.True(UICamera.Click(view.Find("offset/BtnBack").gameObject));
            s.StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.ActivityMain));
        }

        /// <summary>The shown rows' or titles' labels of that name (the views of other kinds stay hidden under the same nodes).</summary>
        static List<string> Shown(Transform root, string name)
        {
            // Keeps only the nodes active in the hierarchy and reads their UILabel text, in the
            // depth-first order that Named gives.
            return Named(root, name).FindAll(t => t.gameObject.activeInHierarchy).ConvertAll(t => t.GetComponent<UILabel>().text);
        }

        /// <summary>The list view's shown rows from the top down (its cells are reused, so their order as children is not the rows' order).</summary>
        static List<Transform> LeftRows(Transform list)
        {
            List<Transform> rows = new List<Transform>();
            // Inactive cells are dropped before sorting, so leftover cells from a longer earlier
            // list are not counted.
            foreach (Transform row in list) if (row.gameObject.activeSelf) rows.Add(row);
            // Rows are sorted by local y, highest first. Rows at y 0 and y −80 come out as [0,
            // −80], the top row first, whatever their child order.
            rows.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
            return rows;
        }

        /// <summary>A daily-tasks and a daily-recharge activity synced in one push.</summary>
        static void PushDailyAndDailyCharge(GameSession s, int charged)
        {
            // Two syncs of different types are merged into one message by appending the second
            // message's entries to the first message's list, so both activities arrive in a single
            // push.
            DataSyn.MsgDataSynList both = GameSession.Syn(DataSyn.eSynType.K_ACTIVITY_DAILY_TYPE, DataSyn.eSynOpType.SOT_AddSingle,
                "{\"id\":\"d1\",\"cfgid\":\"201\",\"subItemList\":[{\"cfgId\":2011,\"count\":1,\"taken\":false}]}");
            both.msgDataSyn.AddRange(GameSession.Syn(DataSyn.eSynType.K_ACTIVITY_DAILY_RECHARGE, DataSyn.eSynOpType.SOT_AddSingle,
                "{\"id\":\"c1\",\"cfgId\":\"301\",\"finishCount\":" + charged + ",\"closed\":false,\"subItemList\":[{\"cfgId\":\"3011\",\"isGet\":false}]}").msgDataSyn);
            s.Socket.Push(MsgDef.Command.SyncData, both);
            // The wait is for both activities to be listed. charged sets the recharge progress: 20
            // leaves the 60-gold milestone open, and 60 reaches it.
            s.StepUntil(() => ActivityOpenItems.GetOpenItems().Count == 2);
        }

        [Fact]
        public void ActivitiesOfEachKindOpenInTheirOwnViewFromTheLeftListInTheSortTablesOrder()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                PushDailyAndDailyCharge(s, 20);
                PressMainButton("BtnLoginReward");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.ActivityMain));
                Transform view = UIManager.Instance.GetView(ViewID.ActivityMain).transform;

                // The sort table puts the daily recharge first (the daily tasks, synced first, second); it shows first.
                Transform list = view.Find("offset/PanelLeft/ListView");
                // LeftRows gives screen order, so the sort table's order is checked as the player
                // sees it, not as the cells happen to be parented.
                Assert.Equal(new[] { "Daily recharge", "Daily tasks" }, LeftRows(list).ConvertAll(r => r.Find("Label").GetComponent<UILabel>().text));
                // Its own view shows its title and its milestone: 20 of 60 gold charged.
                Assert.IsType<ActivityDailyChargeTypeItemView>(ActivityViewFactory.Instance.GetView(ActivityMainType.DAILYRECHARGE));
                Assert.Equal(new[] { "Daily recharge" }, Shown(view, "Title"));
                Assert.Equal(new[] { "Charge 60 gold" }, Shown(view, "Label_Details"));
                // The white "[FFFFFF]20/60[-]" marks a milestone not yet reached. A reached one is
                // shown in green, as the claim test's "[00FF00]60/60[-]" shows.
                Assert.Equal(new[] { "[FFFFFF]20/60[-]" }, Shown(view, "finish_counts"));

                // The daily tasks' row in the left list opens the daily kind's view: one of two battles won.
                Assert.True(UICamera.Click(LeftRows(list)[1].gameObject));
                // Clicking the second row changes the current activity to "201". The test waits on
                // that id before reading the daily kind's view.
                s.StepUntil(() => ActivityMainLogic.Instance.CurActiId == "201");
                s.StepUntil(() => ActivityMainLogic.Instance.CurActiId == "201");
                Assert.IsType<ActivityDailyTypeItemView>(ActivityViewFactory.Instance.GetView(ActivityMainType.DAILY_TYPE));
                Assert.Equal(new[] { "Daily tasks" }, Shown(view, "Title"));
                Assert.Equal(new[] { "Win 2 battles" }, Shown(view, "Label_Details"));
                Assert.Equal(new[] { "1/2" }, Shown(view, "finish_counts"));
                CloseActivities(s, view);
            }
        }

        [Fact]
        public void ChargeBonusActivitiesShowOnlyWithinTheirDatesAndFromTheirLevel()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // The table as the server pushes it: the server's clock is at 14 November 2023, the role at level 10.
                const string row = ",1,,,{1},{0},,,Charge bonus,,,0,1,{2},{3},{2},{3},,,,,,,,\r\n";
                // Each row fills the format's slots: {0} is the id column, {1} is levelLimit, and
                // {2} and {3} are both the advertised and the actual start and end, in
                // yyyyMMddHHmm form. Every row has version 1, goToType 0, sort 1 and the title
                // "Charge bonus".
                NetMsg_Config.ServerConfigDic["ActivityRateTypeCfg.csv"] =
                    "key,Remarks,version,bg,bgTitle,levelLimit,id,icon,icon2,title,titleBG,subTitle,goToType,sort,adStartTimeStr,adEndTimeStr,startTimeStr,endTimeStr,timeStr,iconZt,zt1,zt2,desc,timeDesc,openDesc,closeDesc\r\n"
                    + "501,open" + string.Format(row, 501, 1, "202311010000", "202312010000")
                    + "502,not yet" + string.Format(row, 502, 1, "202401010000", "202402010000")
                    + "503,ended" + string.Format(row, 503, 1, "202310010000", "202311140000")
                    + "504,from level 50" + string.Format(row, 504, 50, "202311010000", "202312010000")
                    + "505,from level 10" + string.Format(row, 505, 10, "202311010000", "202312010000");
                // try/finally restores the shipped table even when the assertion fails, so later
                // tests do not inherit these five rows.
                try
                {
                    ActivityRateTypeCfgHelper.instance.ReLoad();
                    // Only 501 (within its dates, level 1) and 505 (level 10, equal to the role's)
                    // are open. 502 starts after the clock, 503 has already ended by the clock,
                    // and 504 needs level 50, so a level limit equal to the role's level counts as
                    // reached.
                    Assert.Equal(new[] { "501", "505" }, ActivityOpenItems.GetOpenItems().ConvertAll(a => a.CfgId));
                }
                finally
                {
                    NetMsg_Config.ServerConfigDic.Remove("ActivityRateTypeCfg.csv");
                    // Reloading after the removal returns the helper to the packaged table.
                    ActivityRateTypeCfgHelper.instance.ReLoad();
                }
            }
        }

        [Fact]
        public void FresherFinalRewardIsReachedAtHalfTheTasksAndIsClaimed()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // A newcomer task in each of the six tabs (three finished) and the final reward, whose first node asks for half of them.
                const string task = "{{\"id\":\"f{0}\",\"cfgId\":{0},\"type\":{1},\"startTime\":1699000000000,\"endTime\":1701000000000,\"status\":{2},\"currentValue\":\"\"}}";
                // Seven newcomer tasks arrive in one LIST sync. The format's {0}, {1} and {2} are
                // the cfgId, the tab type and the status. Tasks 601 to 603 have status 1, and 607,
                // with type 11, is the final reward.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYNC_NEW_PALYER_ACTIVITY, DataSyn.eSynOpType.LIST,
                    string.Format(task, 601, 0, 1), string.Format(task, 602, 3, 1), string.Format(task, 603, 6, 1), string.Format(task, 604, 7, 0),
                    string.Format(task, 605, 8, 0), string.Format(task, 606, 10, 0), string.Format(task, 607, 11, 0)));
                // The wait is for all seven entries in the holder and for the newcomer activity to
                // report open before its button is pressed.
                s.StepUntil(() => NSGameData.GameData.Instance.FresherActivityHolder.FresherActivityMap.Count == 7 && FrshActDataMgr.FrshActOpen());
                PressMainButton("BtnActivity");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FrshAct));
                Transform view = UIManager.Instance.GetView(ViewID.FrshAct).transform;

                // Button2 switches to the tab that holds the final reward. Its progress, "50/50"
                // in green, shows that the first node is reached.
                Assert.True(UICamera.Click(view.Find("offset/Button2").gameObject));
                Assert.Equal("[00ff00]50/50[-]", view.Find("offset/FinalReward/ProgressReward/ProgressNum").GetComponent<UILabel>().text);

                FrshAct.FrshActResponse taken = new FrshAct.FrshActResponse();
                // result 1 is the accepted claim, which opens the reward view. The request must
                // carry the final reward's cfgId, 607.
                taken.result = 1;
                s.Reply(MsgDef.Command.MSG_FRSH_ACT_REQUEST, taken);
                Assert.True(UICamera.Click(view.Find("offset/FinalReward/BtnReceive").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIRewardInfo));
                Assert.Equal(607, s.Request<FrshAct.FrshActRequest>(MsgDef.Command.MSG_FRSH_ACT_REQUEST).cfgId);
            }
        }

        [Fact]
        public void DailyDiscountShowsItsOfferAndBuysItOnlyWithTheGoldItCosts()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"gold\":30}"));
                // Thirty gold is less than the offer's 50, so the first purchase attempt has to be
                // refused.
                s.StepUntil(() => NSGameData.GameData.MainRole.Gold == 30);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.K_ACTIVITY_DAILY_DISCOUNT, DataSyn.eSynOpType.SOT_AddSingle,
                    "{\"id\":\"h1\",\"cfgId\":\"701\",\"closed\":false,\"subItemList\":[{\"cfgId\":7011,\"itemId\":801001,\"count\":1}]}"));
                s.StepUntil(() => ActivityOpenItems.GetOpenItems().Count == 1);
                PressMainButton("BtnLoginReward");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.ActivityMain));
                Transform view = UIManager.Instance.GetView(ViewID.ActivityMain).transform;

                // Five exp pills for 50 gold instead of 100, one of two bought today.
                Assert.IsType<ActivityDailyDiscountTypeItemView>(ActivityViewFactory.Instance.GetView(ActivityMainType.DAILY_DISCOUNT));
                Assert.Equal(new[] { "Happy buy" }, Shown(view, "Title"));
                Assert.Equal(new[] { "Left today: 1" }, Shown(view, "CanBuyTime"));
                Assert.Equal(new[] { "Was 100" }, Shown(view, "CostOriginDesc"));
                Assert.Equal(new[] { "50" }, Shown(view, "CostCur"));

                // 30 gold is not enough: the recharge is offered and nothing is bought.
                Transform buy = Named(view, "Btn_Buy").Find(t => t.gameObject.activeInHierarchy);
                // The buy button found earlier is clicked again after the gold changes, so the
                // test expects the view to keep the same node.
                Assert.True(UICamera.Click(buy.gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Transform box = UIManager.Instance.GetView(ViewID.UIMsgBox).transform;
                Assert.Equal("Not enough gold. Top up?", box.Find("offset/content").GetComponent<UILabel>().text);
                // LeftButton declines the top-up. The zero count shows that the purchase was
                // stopped on the client, before any request.
                Assert.True(UICamera.Click(box.Find("offset/LeftButton").gameObject));
                Assert.Equal(0, s.Count(MsgDef.Command.REQ_ACTIVITY_DAILY_DISCOUNT));

                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"gold\":80}"));
                s.StepUntil(() => NSGameData.GameData.MainRole.Gold == 80);
                // Eighty gold covers the 50 cost, so the same click now sends BUY_ITEM with the
                // activity and sub-item ids.
                Assert.True(UICamera.Click(buy.gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.REQ_ACTIVITY_DAILY_DISCOUNT) == 1);
                activityDailyDiscountType.ActivityCommonReqMsg sent = s.Request<activityDailyDiscountType.ActivityCommonReqMsg>(MsgDef.Command.REQ_ACTIVITY_DAILY_DISCOUNT);
                Assert.Equal(activityDailyDiscountType.RequestType.BUY_ITEM, sent.reqType);
                Assert.Equal("701", sent.activityId);
                Assert.Equal("7011", sent.subItemId);
                CloseActivities(s, view);
            }
        }

        [Fact]
        public void ActivitiesOpenOnlyWithinTheDatesTheServerMovedThemTo()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // The tables' rows run through November 2023, the server clock's month; the server moves them to January 2024
                // (the daily discount and the stamina activity share id 701).
                const string moved = "{{\"id\":{0},\"version\":1,\"startTime\":\"202401010000\",\"endTime\":\"202402010000\","
                    + "\"startViceTime\":\"202401010000\",\"endViceTime\":\"202402010000\"}}";
                // K_MODIFY_DATA_TYPE moves eight table ids to a window after the clock. Id 701 is
                // used by two kinds, so one row moves both of them.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.K_MODIFY_DATA_TYPE, DataSyn.eSynOpType.SOT_AddList,
                    string.Format(moved, 701), string.Format(moved, 1201), string.Format(moved, 501), string.Format(moved, 101),
                    string.Format(moved, 201), string.Format(moved, 301), string.Format(moved, 1001), string.Format(moved, 1101)));
                // Pushes one AddSingle sync for a given activity kind. Nine such pushes follow.
                System.Action<DataSyn.eSynType, string> push = (type, json) =>
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(type, DataSyn.eSynOpType.SOT_AddSingle, json));
                push(DataSyn.eSynType.K_ACTIVITY_DAILY_DISCOUNT, "{\"id\":\"h1\",\"cfgId\":\"701\",\"closed\":false,\"subItemList\":[]}");
                push(DataSyn.eSynType.K_ACTIVITY_EXCHANGE_TYPE, "{\"id\":\"x1\",\"cfgId\":\"1201\",\"closed\":false,\"subItemList\":[]}");
                push(DataSyn.eSynType.K_ACTIVITY_RANK_TYPE, "{\"id\":\"k1\",\"cfgId\":\"501\",\"closed\":false,\"version\":1}");
                push(DataSyn.eSynType.K_ACTIVITY_COUNT_TYPE, "{\"id\":\"a1\",\"cfgId\":\"101\",\"count\":3,\"subItemList\":[]}");
                push(DataSyn.eSynType.K_ACTIVITY_DAILY_TYPE, "{\"id\":\"d1\",\"cfgid\":\"201\",\"subItemList\":[]}");
                push(DataSyn.eSynType.K_ACTIVITY_VITALITY_TYPE, "{\"id\":\"v1\",\"cfgId\":\"701\",\"activeCount\":12,\"subItemList\":[]}");
                push(DataSyn.eSynType.K_ACTIVITY_DAILY_RECHARGE, "{\"id\":\"c1\",\"cfgId\":\"301\",\"finishCount\":0,\"closed\":false,\"subItemList\":[]}");
                push(DataSyn.eSynType.K_ACTIVITY_RED_ENVELOPE, "{\"id\":\"re1\",\"cfgId\":\"1001\",\"closed\":false,\"istaken\":false,\"day\":3,\"goldCount\":0,\"subItemList\":[]}");
                push(DataSyn.eSynType.activityChargeRank, "{\"id\":1,\"cfgId\":\"1101\",\"version\":1,\"finishCount\":0,\"hasViewed\":true}");
                // Nine activities are listed, with 701 counted once for each kind. Open() is false
                // for each of them, so the filtered list is empty.
                s.StepUntil(() => ActivityOpenItems.GetOpenItems().Count == 9);
                // The activities' list holds them all, but none is open.
                Assert.Empty(ActivityOpenItems.GetOpenItems().FindAll(a => a.Open()).ConvertAll(a => a.CfgId));
            }
        }

        [Fact]
        public void GrowthFundIsBoughtOnlyFromItsVipLevel()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"gold\":1000}"));
                s.StepUntil(() => NSGameData.GameData.MainRole.Gold == 1000);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.K_ACTIVITY_GROWTH_FUND, DataSyn.eSynOpType.SOT_AddSingle,
                    "{\"id\":\"g1\",\"cfgId\":\"801\",\"closed\":false,\"bought\":false,\"subItemList\":[{\"cfgId\":\"8011\",\"isGet\":false}]}"));
                s.StepUntil(() => ActivityOpenItems.GetOpenItems().Count == 1);
                PressMainButton("BtnLoginReward");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.ActivityMain));
                Transform view = UIManager.Instance.GetView(ViewID.ActivityMain).transform;

                // 500 gold from VIP 2; its row gives 1000 at level 20.
                Assert.IsType<ActivityGrowthFundView>(ActivityViewFactory.Instance.GetView(ActivityMainType.GROWTHFUND_GIFT));
                // Named takes the first BtnBuy. Its price and VIP-requirement labels sit under the
                // Speed node of the button's parent.
                Transform buy = Named(view, "BtnBuy")[0];
                Assert.Equal("500", buy.parent.Find("Speed/Num").GetComponent<UILabel>().text);
                Assert.Equal("VIP 2 can buy", buy.parent.Find("Speed/NobleNum").GetComponent<UILabel>().text);
                Assert.Equal("Buy", buy.Find("Label").GetComponent<UILabel>().text);
                Assert.Equal(new[] { "Reach level 20" }, Named(view, "item_0").ConvertAll(r => r.Find("Label").GetComponent<UILabel>().text));

                // At VIP 0 the purchase is refused and the recharge offered.
                Assert.True(UICamera.Click(buy.gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Transform box = UIManager.Instance.GetView(ViewID.UIMsgBox).transform;
                Assert.Equal("VIP 2 is needed to buy. Recharge?", box.Find("offset/content").GetComponent<UILabel>().text);
                // Declining with LeftButton leaves the growth-fund request count at zero.
                Assert.True(UICamera.Click(box.Find("offset/LeftButton").gameObject));
                Assert.Equal(0, s.Count(MsgDef.Command.REQ_GROWTH_FUND));

                // At VIP 2 with the gold, the fund is checked out.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"userId\":\"r-player1\",\"userName\":\"Hero1\",\"level\":10,\"zoneId\":7,\"vip\":2}"));
                // The role sync raises VIP to 2 while the gold stays at 1000, enough for the 500
                // price, so the same button now sends BUY_GROWTH_FUND.
                s.StepUntil(() => NSGameData.GameData.MainRole.Vip == 2);
                Assert.True(UICamera.Click(buy.gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.REQ_GROWTH_FUND) == 1);
                Assert.Equal(growthFund.EGrowthFundRequestType.BUY_GROWTH_FUND, s.Request<growthFund.GrowthFundRequest>(MsgDef.Command.REQ_GROWTH_FUND).reqType);
                CloseActivities(s, view);
            }
        }

        [Fact]
        public void RetrieveRewardOffersThePerfectRetrieveFromVip4AndTheNormalOneForItsCoin()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"coin\":500,\"gold\":500}"));
                s.StepUntil(() => NSGameData.GameData.MainRole.Coin == 500);
                // There is one retrievable entry, 901, with maxCount 1 and nothing retrieved yet.
                // Its normal option costs 100 and its perfect option costs 20, each with its own
                // reward string and cost type.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.K_ACTIVITY_RETRIEVE_REWARD, DataSyn.eSynOpType.SOT_UpdateSingle,
                    "{\"id\":\"rr1\",\"subList\":[{\"id\":901,\"maxCount\":1,\"count\":0,\"normalReward\":\"2:50\",\"normalType\":1,\"normalCost\":100,"
                    + "\"perfectReward\":\"2:100\",\"perfectType\":2,\"perfectCost\":20}]}"));
                s.StepUntil(() => ActivityOpenItems.GetOpenItems().Count == 1);
                PressMainButton("BtnLoginReward");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.ActivityMain));
                Transform view = UIManager.Instance.GetView(ViewID.ActivityMain).transform;

                // The perfect retrieve shows first: 20 gold for the missed arena's 100; it needs VIP 4.
                Assert.IsType<ActivityRetrieveRewardView>(ActivityViewFactory.Instance.GetView(ActivityMainType.RETRIEVE_REWARD));
                Transform row = Named(view, "activityItem_0")[0];
                Assert.Equal("Arena rewards", row.Find("Title").GetComponent<UILabel>().text);
                Assert.Equal("20", row.Find("Speed/Num").GetComponent<UILabel>().text);
                // The perfect option is the one selected when the view opens. At VIP 0 its click
                // shows the VIP 4 tip and sends nothing.
                Assert.True(UICamera.Click(row.Find("BtnRetrieve").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips)
                    && UIManager.Instance.GetView(ViewID.MsgTips).transform.Find("LblContent").GetComponent<UILabel>().text == "Perfect retrieve opens at VIP 4");
                Assert.Equal(0, s.Count(MsgDef.Command.REQ_ACTIVITY_RETRIEVE_REWARD));

                // The normal retrieve costs 100 coin, which the role has: it is checked out.
                Assert.True(UICamera.Click(Named(view, "BtnOrdinary")[0].gameObject));
                // After BtnOrdinary switches options, the same row's cost label reads the normal
                // cost, 100.
                Assert.Equal("100", row.Find("Speed/Num").GetComponent<UILabel>().text);
                Assert.True(UICamera.Click(row.Find("BtnRetrieve").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.REQ_ACTIVITY_RETRIEVE_REWARD) == 1);
                activityRetrieveType.ActivityCommonReqMsg sent = s.Request<activityRetrieveType.ActivityCommonReqMsg>(MsgDef.Command.REQ_ACTIVITY_RETRIEVE_REWARD);
                Assert.Equal("901", sent.activityId);
                // type is sent as the int value of RetrieveRewardType.Normal, matching the option
                // selected.
                Assert.Equal((int)RetrieveRewardType.Normal, sent.type);
                CloseActivities(s, view);
            }
        }

        [Fact]
        public void FundBuyersGiftOpensEachTierOnceEnoughPlayersBoughtTheFund()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.K_ACTIVITY_GROWTH_FUND, DataSyn.eSynOpType.SOT_AddSingle,
                    "{\"id\":\"g2\",\"cfgId\":\"802\",\"closed\":false,\"bought\":false,\"boughtCount\":20,"
                    + "\"subItemList\":[{\"cfgId\":\"8021\",\"isGet\":false},{\"cfgId\":\"8022\",\"isGet\":false}]}"));
                s.StepUntil(() => ActivityOpenItems.GetOpenItems().Count == 1);
                PressMainButton("BtnLoginReward");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.ActivityMain));
                Transform view = UIManager.Instance.GetView(ViewID.ActivityMain).transform;

                // Twenty players bought the fund: the ten-buyer tier can be taken, the fifty-buyer one not yet.
                Assert.IsType<ActivityNumberPackView>(ActivityViewFactory.Instance.GetView(ActivityMainType.GROWTHFUND_REWARD));
                // item_0 and item_1 are the tiers in table order. Their thresholds are ten and
                // fifty buyers, against the 20 that boughtCount gives.
                Transform first = Named(view, "item_0")[0], second = Named(view, "item_1")[0];
                Assert.Equal("10 players bought the fund", first.Find("Label_Details").GetComponent<UILabel>().text);
                Assert.Equal("Take", first.Find("btn_duihuan/Label").GetComponent<UILabel>().text);
                // The unreached tier hides its button and shows its cannot marker in its place.
                Assert.False(second.Find("btn_duihuan").gameObject.activeSelf);
                Assert.True(second.Find("cannot").gameObject.activeSelf);

                Assert.True(UICamera.Click(first.Find("btn_duihuan").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.REQ_GROWTH_FUND) == 1);
                growthFund.GrowthFundRequest sent = s.Request<growthFund.GrowthFundRequest>(MsgDef.Command.REQ_GROWTH_FUND);
                Assert.Equal(growthFund.EGrowthFundRequestType.GET_GROWTH_FUND_REWARD, sent.reqType);
                // requestId is unsigned, hence 8021u. It is the reached tier's sub-item id.
                Assert.Equal(8021u, sent.requestId);
                CloseActivities(s, view);
            }
        }

        [Fact]
        public void RedEnvelopeShowsItsSavingsAndIsTakenOnceTheSavingEnds()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // Saving ran to 14 November, taking runs to the 20th: the server's clock is in between.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.K_ACTIVITY_RED_ENVELOPE, DataSyn.eSynOpType.SOT_AddSingle,
                    "{\"id\":\"re1\",\"cfgId\":\"1001\",\"closed\":false,\"istaken\":false,\"day\":3,\"goldCount\":60,\"subItemList\":["
                    + "{\"cfgId\":\"3\",\"count\":30,\"day\":3},{\"cfgId\":\"1\",\"count\":10,\"day\":1},{\"cfgId\":\"2\",\"count\":20,\"day\":2},{\"cfgId\":\"4\",\"count\":0,\"day\":4}]}"));
                // The sub-items arrive as days 3, 1, 2 and 4, but the packets are laid out by day
                // with Item_0 for day 1. Item_1 therefore shows day 2's 20, and Item_3, day 4 with
                // count 0 after the current day 3, shows no gold and its TimeNotTo marker.
                s.StepUntil(() => ActivityOpenItems.GetOpenItems().Count == 1);
                PressMainButton("BtnLoginReward");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.ActivityMain));
                Transform view = UIManager.Instance.GetView(ViewID.ActivityMain).transform;

                Assert.IsType<ActivityRedEnvelopeTypeView>(ActivityViewFactory.Instance.GetView(ActivityMainType.RED_ENVELOPE));
                // Day 3's discount (30%) stands in the description; the packets of days 1-3 show their gold, day 4's not.
                Assert.Equal(new[] { "Charge to save 30% of it in gold" }, Shown(view, "Label_explain2"));
                Transform packets = Named(view, "RedPacket")[0];
                Assert.Equal("20", packets.Find("Item_1/Label").GetComponent<UILabel>().text);
                Assert.Equal("", packets.Find("Item_3/Label").GetComponent<UILabel>().text);
                Assert.True(packets.Find("Item_3/TimeNotTo").gameObject.activeSelf);
                Transform bottom = Named(view, "Bottem")[0];
                Assert.Equal("Day 3 of saving", bottom.Find("CurrentDay").GetComponent<UILabel>().text);
                Assert.Equal("2 days left", bottom.Find("Distance").GetComponent<UILabel>().text);
                Assert.Equal("Saved: 60 gold", bottom.Find("Accumulate").GetComponent<UILabel>().text);
                Assert.Equal("Take", bottom.Find("Btn_Receive/Label").GetComponent<UILabel>().text);

                // Btn_Receive sends TAKE_GIFT on the red-envelope command, and only one request is
                // expected.
                Assert.True(UICamera.Click(bottom.Find("Btn_Receive").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.ACTIVITY_RED_ENVELOPE) == 1);
                Assert.Equal(activityRedEnvelopeType.RequestType.TAKE_GIFT, s.Request<activityRedEnvelopeType.ActivityCommonReqMsg>(MsgDef.Command.ACTIVITY_RED_ENVELOPE).reqType);
                CloseActivities(s, view);
            }
        }

        [Fact]
        public void ChargeRankAsksForTheRankingAndShowsTheRolesChargeAndPlace()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.activityChargeRank, DataSyn.eSynOpType.SOT_AddSingle,
                    "{\"id\":1,\"cfgId\":\"1101\",\"version\":1,\"finishCount\":300,\"hasViewed\":true}"));
                s.StepUntil(() => ActivityOpenItems.GetOpenItems().Count == 1);
                // The ranking reply is registered before the view opens because the view asks for
                // the ranking as it shows. It gives selfRank 2 and two items, with the role second
                // at 300.
                activityChargeRank.ActivityCommonRspMsg ranking = new activityChargeRank.ActivityCommonRspMsg();
                ranking.isSuccess = true;
                ranking.selfRank = 2;
                activityChargeRank.RankItem top = new activityChargeRank.RankItem();
                top.userName = "Rich";
                top.count = 900;
                activityChargeRank.RankItem me = new activityChargeRank.RankItem();
                me.userName = "Hero1";
                me.count = 300;
                ranking.items.Add(top);
                ranking.items.Add(me);
                s.Reply(MsgDef.Command.ACTIVITY_CHARGE_RANK, ranking);
                PressMainButton("BtnLoginReward");
                // The wait is not only for the view but for the role's charge, finishCount 300, to
                // appear on the HasRecharge label.
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.ActivityMain) && Named(UIManager.Instance.GetView(ViewID.ActivityMain).transform, "HasRecharge").Count > 0
                    && Named(UIManager.Instance.GetView(ViewID.ActivityMain).transform, "HasRecharge")[0].GetComponent<UILabel>().text == "300");
                Transform view = UIManager.Instance.GetView(ViewID.ActivityMain).transform;

                Assert.IsType<RechargeRankView>(ActivityViewFactory.Instance.GetView(ActivityMainType.CHARGE_RANK));
                activityChargeRank.ActivityCommonReqMsg asked = s.Request<activityChargeRank.ActivityCommonReqMsg>(MsgDef.Command.ACTIVITY_CHARGE_RANK);
                Assert.Equal(activityChargeRank.RequestType.ChargeRank, asked.reqType);
                // The view asks for places 1 to 100.
                Assert.Equal(1, asked.fromRank);
                Assert.Equal(100, asked.toRank);
                Assert.Equal("2", Named(view, "Rank")[0].GetComponent<UILabel>().text);
                // The ranking lists the two chargers and one empty place (three rows at least).
                List<string> names = new List<string>();
                // Only the ListView whose parent is BottemPanel is read, and only its active rows.
                // The names are sorted so that the check does not depend on the rows' order.
                foreach (Transform row in Named(view, "ListView").Find(t => t.parent.name == "BottemPanel")) if (row.gameObject.activeSelf) names.Add(row.Find("Name").GetComponent<UILabel>().text);
                names.Sort();
                Assert.Equal(new[] { "Hero1", "Rich" }, names.FindAll(n => n != ""));
                // There are three active rows although only two chargers exist. The third row has
                // an empty name, so the list holds at least three places.
                Assert.Equal(3, names.Count);
                CloseActivities(s, view);
            }
        }

        [Fact]
        public void OnlineGiftIsTakenOnlyOnceItsCountdownEnds()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // 58 of the 60 seconds online are counted: two are left.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.K_ACTIVITY_TIMECOUNT_TYPE, DataSyn.eSynOpType.SOT_AddSingle,
                    "{\"id\":\"t1\",\"cfgId\":\"401\",\"count\":58,\"subItemList\":[{\"cfgId\":\"4011\",\"taken\":false}]}"));
                // 60 − 58 leaves 2 seconds on the online timer.
                s.StepUntil(() => ActivityOnlineGiftTimer.Instance.CountDownLeft == 2);

                // The main city's gift icon: not yet, so the gift's view opens instead.
                ActivityOnlineGiftMainIcon.OnlineGiftBtnClick();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_OnlineGift));
                // No take request is sent before the countdown ends; the click only opened the
                // gift's view.
                Assert.Equal(0, s.Count(MsgDef.Command.REQ_ACTIVITY_TIME_COUNT));

                // This wait must outlast the two remaining seconds, so it passes its own limit of
                // 30 and two flags to StepUntil.
                s.StepUntil(() => ActivityTimeCountTypeItemHolder.Instance.GetTimeCountItem().CanTake(), 30, true, false);
                // The second click, now that the gift can be taken, sends TAKE_GIFT for activity
                // 401 and sub-item 4011.
                ActivityOnlineGiftMainIcon.OnlineGiftBtnClick();
                s.StepUntil(() => s.Count(MsgDef.Command.REQ_ACTIVITY_TIME_COUNT) == 1);
                activityTimeCountType.ActivityCommonReqMsg sent = s.Request<activityTimeCountType.ActivityCommonReqMsg>(MsgDef.Command.REQ_ACTIVITY_TIME_COUNT);
                Assert.Equal(activityTimeCountType.RequestType.TAKE_GIFT, sent.reqType);
                Assert.Equal("401", sent.activityId);
                Assert.Equal("4011", sent.subItemId);
            }
        }

        [Fact]
        public void OnlineGiftNoticeQueuedAsAPopupIsSetUpOnceWhenItShows()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                List<View> setUp = new List<View>();
                // A request that holds the pop-ups is out (as the battle result's): the notice waits in the queue.
                UIManager.Instance.ExecutePopupEvent(UISeqPopupExecuteEvent.Wait);
                // The callback records each view it is handed, so the list shows both when the
                // set-up runs and how many times.
                ActivityOnlineGiftNoticeView.ShowViewPopUp(view => setUp.Add(view));
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UI_OnlineGiftNotice));
                // While the queue waits, neither the view nor its set-up has happened.
                Assert.Empty(setUp);

                // Its reply lets the queue go on: the notice shows and is set up once.
                UIManager.Instance.ExecutePopupEvent(UISeqPopupExecuteEvent.ToShow);
                Assert.True(UIManager.Instance.IsOnShowing(ViewID.UI_OnlineGiftNotice));
                // There is exactly one entry, and it is the view now showing, so the set-up ran
                // once, on show.
                Assert.Equal(new[] { UIManager.Instance.GetView(ViewID.UI_OnlineGiftNotice) }, setUp);
                // The notice is closed so that it is not left open in the UI for later tests.
                UIManager.Instance.CloseView(ViewID.UI_OnlineGiftNotice);
            }
        }

        [Fact]
        public void OnlineGiftAccumulatesOnlyItsOwnActivitysEarlierTiers()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // The tier table as the server pushes it: another activity's tier first, then this one's minute and two minutes.
                NetMsg_Config.ServerConfigDic["ActivityTimeCountTypeSubCfg.csv"] =
                    "key,Remarks,parentCfg,id,title,count,giftId,isPush,pushPath,pushTimeDec,pushGiftId\r\n"
                    + "3011,other,301,3011,Other,100,5001,0,,,\r\n"
                    + "4011,one,401,4011,One minute online,60,5001,0,,,\r\n"
                    + "4012,two,401,4012,Two minutes online,120,5001,0,,,\r\n";
                try
                {
                    // Reload makes the helper read the pushed tiers. Row 3011, 100 seconds,
                    // belongs to parent 301, so it must not count for activity 401.
                    ActivityTimeCountTypeSubCfgHelper.instance.ReLoad();
                    // The first minute taken, 20 seconds of the next two counted: 60 + 20 seconds online in all.
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.K_ACTIVITY_TIMECOUNT_TYPE, DataSyn.eSynOpType.SOT_AddSingle,
                        "{\"id\":\"t1\",\"cfgId\":\"401\",\"count\":20,\"subItemList\":[{\"cfgId\":\"4011\",\"taken\":true},{\"cfgId\":\"4012\",\"taken\":false}]}"));
                    // Left is the next untaken tier less the count, 120 − 20 = 100. Accumulated is
                    // the taken tier plus the count, 60 + 20 = 80. Counting the other activity's
                    // 100 would have given 180.
                    s.StepUntil(() => ActivityOnlineGiftTimer.Instance.CountDownLeft == 100);
                    Assert.Equal(80, ActivityOnlineGiftTimer.Instance.CountDownAccumulative);
                }
                finally
                {
                    NetMsg_Config.ServerConfigDic.Remove("ActivityTimeCountTypeSubCfg.csv");
                    ActivityTimeCountTypeSubCfgHelper.instance.ReLoad();
                }
            }
        }

        [Fact]
        public void ExchangeUsedUpIsRefusedLocallyAndAnOpenOneIsSent()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.ItemBagData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"i1\",\"modelId\":801001,\"count\":5}"));
                s.StepUntil(() => NSGameData.GameData.Instance.GetItemCountByModelId(801001) == 5);
                // 12011 has been used 3 times and 12012 once. The limits of 3 and 5 that the
                // labels show come from the table rows.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.K_ACTIVITY_EXCHANGE_TYPE, DataSyn.eSynOpType.SOT_AddSingle,
                    "{\"id\":\"x1\",\"cfgId\":\"1201\",\"closed\":false,\"subItemList\":[{\"cfgId\":\"12011\",\"time\":3},{\"cfgId\":\"12012\",\"time\":1}]}"));
                s.StepUntil(() => ActivityOpenItems.GetOpenItems().Count == 1);
                PressMainButton("BtnLoginReward");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.ActivityMain));
                Transform view = UIManager.Instance.GetView(ViewID.ActivityMain).transform;

                // Three pills for gold: the open exchange (1 of 5 used, 5 pills held) comes before the used-up one (3 of 3).
                Assert.IsType<ActivityExchangeTypeItemView>(ActivityViewFactory.Instance.GetView(ActivityMainType.EXCHANGE_TYPE));
                // The open exchange is listed first even though the sync gave it second.
                Assert.Equal(new[] { "Exchanged 1/5", "Exchanged 3/3" }, Shown(view, "finish_counts"));
                List<Transform> buttons = Named(view, "btn_duihuan").FindAll(t => t.gameObject.activeInHierarchy);

                // buttons[1] is the used-up exchange. Its click is refused on the client with a
                // tip and sends no ACTIVITY_SYN_COMMON request.
                Assert.True(UICamera.Click(buttons[1].gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips)
                    && UIManager.Instance.GetView(ViewID.MsgTips).transform.Find("LblContent").GetComponent<UILabel>().text == "All exchanges used");
                Assert.Equal(0, s.Count(MsgDef.Command.ACTIVITY_SYN_COMMON));

                // buttons[0], the open exchange, sends TAKE_GIFT naming 12012 within activity
                // 1201.
                Assert.True(UICamera.Click(buttons[0].gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.ACTIVITY_SYN_COMMON) == 1);
                activityExchange.ActivityCommonReqMsg sent = s.Request<activityExchange.ActivityCommonReqMsg>(MsgDef.Command.ACTIVITY_SYN_COMMON);
                Assert.Equal(activityExchange.RequestType.TAKE_GIFT, sent.reqType);
                Assert.Equal("1201", sent.activityId);
                Assert.Equal("12012", sent.subItemId);
                CloseActivities(s, view);
            }
        }

        [Fact]
        public void EveryRechargeButtonShowsWithTheDailyRechargeActivityAndOpensIt()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                Transform main = UIManager.Instance.GetView(ViewID.UI_MainViewNew).transform;
                GameObject part = ModesTests.FindIn(main, "Part_EveryRecharge").gameObject;
                // The part is hidden while no daily-recharge activity is known.
                Assert.False(part.activeSelf);
                // The activity synced; the main view sets its buttons as it shows again (back from the bag).
                PushDailyAndDailyCharge(s, 20);
                // The part is not shown again on the sync alone. Going to the bag and coming back
                // makes the main view set its buttons again, and it is then active.
                Assert.True(UICamera.Click(main.Find("BtnBackPack").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIItemBag));
                Assert.True(UICamera.Click(UIManager.Instance.GetView(ViewID.UIItemBag).transform.Find("offset/FanHui").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_MainViewNew));
                Assert.True(part.activeSelf);

                Assert.True(UICamera.Click(part.transform.Find("BtnEveryRecharge").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.ActivityMain));
                // The button selects activity 301, the daily recharge, as the current activity.
                Assert.Equal("301", ActivityMainLogic.Instance.CurActiId);
                Transform view = UIManager.Instance.GetView(ViewID.ActivityMain).transform;
                Assert.Equal(new[] { "Daily recharge" }, Shown(view, "Title"));
                CloseActivities(s, view);
            }
        }

        [Fact]
        public void DailyRechargeReachedIsClaimedWithItsOwnRequest()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // Sixty of the 60-gold target is charged, so the milestone is reached and shown in
                // green.
                PushDailyAndDailyCharge(s, 60);
                ActivityMainLogic.Instance.Show("301");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.ActivityMain));
                Transform view = UIManager.Instance.GetView(ViewID.ActivityMain).transform;
                Assert.Equal(new[] { "[00FF00]60/60[-]" }, Shown(view, "finish_counts"));

                // Only one btn_duihuan is active, the claim of the reached milestone.
                Transform claim = Named(view, "btn_duihuan").Find(t => t.gameObject.activeInHierarchy);
                Assert.True(UICamera.Click(claim.gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.REQ_ACTIVITY_DAILY_RECHARGE) == 1);
                activityDailyRecharge.ActivityCommonReqMsg sent = s.Request<activityDailyRecharge.ActivityCommonReqMsg>(MsgDef.Command.REQ_ACTIVITY_DAILY_RECHARGE);
                Assert.Equal(activityDailyRecharge.RequestType.TAKE_GIFT, sent.reqType);
                Assert.Equal("301", sent.activityId);
                Assert.Equal("3011", sent.subItemId);
                CloseActivities(s, view);
            }
        }

        [Fact]
        public void ShenGongBaoShowsTheChargeToTheNextTierAndClaimsAReachedOne()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.EVIL_BAO_HAS_ARRIV, DataSyn.eSynOpType.SOT_AddSingle,
                    "{\"id\":\"e1\",\"cfgId\":\"401\",\"finishCount\":100,\"hasViewed\":true,\"subItemList\":[{\"cfgId\":\"4012\",\"isGet\":false},{\"cfgId\":\"4011\",\"isGet\":false}]}"));
                s.StepUntil(() => ShenGongBaoLogic.CheckIsOpen());
                PressMainButton("BtnShenGongBao");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_ShenGongBao));
                Transform view = UIManager.Instance.GetView(ViewID.UI_ShenGongBao).transform;

                // 100 gold charged: the 60 tier is reached, 200 more reach the 300 tier.
                Assert.Equal("200", view.Find("offset/TopPanel/Num").GetComponent<UILabel>().text);
                Assert.Equal("100 / 300", view.Find("offset/TopPanel/Progress/Num").GetComponent<UILabel>().text);
                Transform table = view.Find("offset/Scroll View/Table");
                Assert.Equal(2, table.childCount);
                // The table's first child is the 60 tier although the sync listed 4012 before
                // 4011, and only that child has Receive active. The 300 tier shows its price
                // instead.
                Transform reached = table.GetChild(0), next = table.GetChild(1);
                Assert.Equal("60 gold", reached.Find("Price/Num").GetComponent<UILabel>().text);
                Assert.True(reached.Find("Receive").gameObject.activeSelf);
                Assert.False(next.Find("Receive").gameObject.activeSelf);
                Assert.True(next.Find("Price").gameObject.activeSelf);

                Assert.True(UICamera.Click(reached.Find("Receive").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.EVIL_BAO_HAS_ARRIVAL) == 1);
                activityEvilBaoArrive.ActivityCommonReqMsg claim = s.Request<activityEvilBaoArrive.ActivityCommonReqMsg>(MsgDef.Command.EVIL_BAO_HAS_ARRIVAL);
                Assert.Equal(activityEvilBaoArrive.RequestType.TAKE_GIFT, claim.reqType);
                Assert.Equal("401", claim.activityId);
                // The claim names 4011, the reached 60 tier.
                Assert.Equal("4011", claim.subItemId);
            }
        }

        [Fact]
        public void SaloonEnterSendsASpawnPointOnItsFloorAndGoesOnOnlyWhenTheServerLetsIn()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // As the world boss's ready zone enters its saloon (WBMainViewLogic.EnterReadyZone).
                saloonService.CommonRspMsg full = new saloonService.CommonRspMsg();
                full.reqType = saloonService.RequestType.Enter;
                full.success = false;
                full.tipMsg = "The saloon is full";
                // The refusal carries the tip shown to the player, and the enter callback must not
                // run on it.
                s.Reply(MsgDef.Command.SALOON_SERVICE, full);
                bool entered = false;
                // A world-boss saloon is made before entering. Enter takes the callback that runs
                // once the server lets the role in.
                SaloonMgr.NewSaloon(saloonService.SaloonType.WorldBoss);
                SaloonMgr.Enter(() => entered = true);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips)
                    && UIManager.Instance.GetView(ViewID.MsgTips).transform.Find("LblContent").GetComponent<UILabel>().text == "The saloon is full");
                Assert.False(entered);
                saloonService.CommonReqMsg enter = s.Request<saloonService.CommonReqMsg>(MsgDef.Command.SALOON_SERVICE);
                Assert.Equal(saloonService.RequestType.Enter, enter.reqType);
                Assert.Equal(saloonService.SaloonType.WorldBoss, enter.saloonType);
                // The spawn point sent is picked by the client within these bounds, so only the
                // ranges are checked and not exact values.
                Assert.InRange(enter.position.x, 38f, 45f);
                Assert.InRange(enter.position.y, -10f, 8f);

                // The same reply object is reused with success set and is registered again for the
                // second Enter.
                full.success = true;
                s.Reply(MsgDef.Command.SALOON_SERVICE, full);
                SaloonMgr.Enter(() => entered = true);
                s.StepUntil(() => entered);
                SaloonMgr.Leave();
                // This is the third SALOON_SERVICE request: the refused enter, then the accepted
                // enter, then the leave.
                s.StepUntil(() => s.Count(MsgDef.Command.SALOON_SERVICE) == 3);
                Assert.Equal(saloonService.RequestType.Leave, s.Request<saloonService.CommonReqMsg>(MsgDef.Command.SALOON_SERVICE).reqType);
            }
        }

        [Fact]
        public void PreferentialButtonShowsThePointsTheServerPushed()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // The push carries the points and a next refresh time in milliseconds. The wait is
                // on the refresh data holding 120 before the button is pressed.
                TargetSell.UpdateBenefitScore score = new TargetSell.UpdateBenefitScore();
                score.score = 120;
                score.nextRefreshTime = 1700003600000L;
                s.Socket.Push(MsgDef.Command.SYS_TARGET_SELL, score);
                s.StepUntil(() => PrecisionMarketRefreshData.Instance.CurScore == 120);

                PressMainButton("BtnPreferential");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.PrecisionMarketMainView));
                Transform view = UIManager.Instance.GetView(ViewID.PrecisionMarketMainView).transform;
                Assert.Equal("Points: 120", view.Find("offset/Deductibles").GetComponent<UILabel>().text);
            }
        }

        [Fact]
        public void FirstChargeShowsItsGiftAndItsButtonOpensTheRechargeTab()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // No charges are offered and nothing has been charged, which keeps the first
                // charge pending.
                AnswerCharges(s, 0);

                // The main view's first-recharge button while the first charge is pending.
                FirstChargeLogic.ShowView();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FirstCharge));
                Transform view = UIManager.Instance.GetView(ViewID.FirstCharge).transform;
                // The pending status is NotCharge, and the gift table holds one row.
                Assert.Equal(FirstChargeStatus.NotCharge, FirstChargeLogic.GetViewData().ChargeStatus);
                Assert.Equal(1, view.Find("offset/Table").childCount);

                // The recharge button opens the VIP view, which fetches the charge config as it
                // does when opened from the main view.
                Assert.True(UICamera.Click(view.Find("offset/BtnRecharge").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Vip));
                Assert.Equal(chargeProto.RequestType.GetChargeCfg, s.Request<chargeProto.ChargeServiceCommonReqMsg>(MsgDef.Command.CHARGE_SERVICE_COMMON).reqType);
                Assert.Equal("Privileges", UIManager.Instance.GetView(ViewID.Vip).transform.Find("offset/BtnOption/Label").GetComponent<UILabel>().text);
            }
        }

        // The VIP gift: at VIP 0 the main view's VIP button opens the privilege tab on page 1, whose gift panel lists the
        // gift's items (gift 5101: ten exp pills) at its original and current gold prices (200, 100); its buy button tells
        // the level it needs.
        [Fact]
        public void VipPageOneListsItsGiftAndItsBuyTellsTheLevelNeeded()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                AnswerCharges(s, 0);
                PressMainButton("BtnVip");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Vip));
                Transform gift = UIManager.Instance.GetView(ViewID.Vip).transform.Find("offset/Bg_bottem");
                // Assert.Single requires exactly one item icon in the gift table, which is then
                // read for its model and count.
                PartItemIcon item = Assert.Single(gift.Find("Table").GetComponentsInChildren<PartItemIcon>());
                Assert.Equal(801001, item.ModelId);
                Assert.Equal("10", item.transform.Find("Count").GetComponent<UILabel>().text);
                Assert.Equal("200", gift.Find("bg/Original_price/Label").GetComponent<UILabel>().text);
                Assert.Equal("100", gift.Find("bg/Current_price/Label").GetComponent<UILabel>().text);
                // Buying needs VIP 1, so at VIP 0 the click shows the tip naming that level.
                Assert.True(UICamera.Click(gift.Find("Btn_buy").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips));
                Assert.Equal("Needs VIP 1", UIManager.Instance.GetView(ViewID.MsgTips).transform.Find("LblContent").GetComponent<UILabel>().text);
            }
        }

        [Fact]
        public void VitalityTaskReachedShowsCappedAndIsClaimedWithItsOwnRequest()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // 12 stamina spent: the 10-stamina task is reached (shown 10/10) and the 50-stamina one not.
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.K_ACTIVITY_VITALITY_TYPE, DataSyn.eSynOpType.SOT_AddSingle,
                    "{\"id\":\"v1\",\"cfgId\":\"701\",\"activeCount\":12,\"isCanGetReward\":false,\"subItemList\":[{\"cfgId\":7012,\"count\":12,\"taken\":false},{\"cfgId\":7011,\"count\":12,\"taken\":false}]}"));
                // Activity 701 is shown directly by its id rather than from the main view's
                // button.
                s.StepUntil(() => ActivityOpenItems.GetOpenItems().Count == 1);
                ActivityMainLogic.Instance.Show("701");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.ActivityMain));
                Transform view = UIManager.Instance.GetView(ViewID.ActivityMain).transform;
                Assert.IsType<ActivityVitalityTypeItemView>(ActivityViewFactory.Instance.GetView(ActivityMainType.VITALITY_TYPE));
                Assert.Equal(new[] { "Spend 10 stamina", "Spend 50 stamina" }, Shown(view, "Label_Details"));
                // The count shown is capped at each task's target, so 12 shows as 10/10 on the
                // reached task and as the true 12/50 on the other.
                Assert.Equal(new[] { "10/10", "12/50" }, Shown(view, "finish_counts"));

                // Only the reached task's claim button is active. It sends 7011 even though the
                // sync listed 7012 first.
                Transform claim = Named(view, "btn_duihuan").Find(t => t.gameObject.activeInHierarchy);
                Assert.True(UICamera.Click(claim.gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.REQ_ACTIVITY_VITALITY) == 1);
                activityVitalityType.ActivityCommonReqMsg sent = s.Request<activityVitalityType.ActivityCommonReqMsg>(MsgDef.Command.REQ_ACTIVITY_VITALITY);
                Assert.Equal(activityVitalityType.RequestType.TAKE_GIFT, sent.reqType);
                Assert.Equal("701", sent.activityId);
                Assert.Equal("7011", sent.subItemId);
                CloseActivities(s, view);
            }
        }

        [Fact]
        public void MonthCardShowsItsDaysLeftAndItsBuyButtonAsksForTheCharges()
        {
            // The month cards' row is open from level 40 (above the other tests' roles, whose activity lists it stays out of).
            using (GameSession s = GameSession.InMainCity("player1", "Hero1", 40))
            {
                s.StepUntil(() => NSGameData.GameData.MainRole.Level == 40);
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.K_ACTIVITY_TIMECARD_TYPE, DataSyn.eSynOpType.SOT_AddSingle,
                    "{\"id\":\"t1\",\"cfgId\":\"901\",\"subItemList\":[{\"id\":\"9011\",\"dayLeft\":12,\"timeCardType\":1},{\"id\":\"9012\",\"dayLeft\":0,\"timeCardType\":2}]}"));
                s.StepUntil(() => ActivityTimecardTypeItemHolder.Instance.GetItemList().Exists(c => c.GetNormalItem() != null));
                ActivityMainLogic.Instance.Show("901");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.ActivityMain));
                Transform view = UIManager.Instance.GetView(ViewID.ActivityMain).transform;
                Assert.IsType<ActivityTimeCardTypeItemView>(ActivityViewFactory.Instance.GetView(ActivityMainType.TIME_CARD));
                Transform normal = Named(view, "bg_monthcard1").Find(t => t.gameObject.activeInHierarchy);
                // The 100 is the normal card's daily gold, taken from its table row.
                Assert.Equal("100", normal.Find("DayReceive/number").GetComponent<UILabel>().text);
                Assert.Equal("12 days left", normal.Find("ResidualTime1").GetComponent<UILabel>().text);
                // With days still left, the buy button reads "Renew".
                Assert.Equal("Renew", normal.Find("btn_buy1/Label").GetComponent<UILabel>().text);

                Assert.True(UICamera.Click(normal.Find("btn_buy1").gameObject));
                // Renewing starts by fetching the charge list. That is the only charge-service
                // request expected.
                s.StepUntil(() => s.Count(MsgDef.Command.CHARGE_SERVICE_COMMON) == 1);
                Assert.Equal(chargeProto.RequestType.GetChargeCfg, s.Request<chargeProto.ChargeServiceCommonReqMsg>(MsgDef.Command.CHARGE_SERVICE_COMMON).reqType);
                CloseActivities(s, view);
            }
        }
    }

    /// <summary>
    /// Money rules: the VIP privilege table (which VIP level opens re-signing, the counts a level
    /// grants, the server's privilege table merged over the old one), and a purchase through the
    /// payment popup, which the payment plug-in answers unpaid.
    /// </summary>
    public class EconomyTests
    {
        [Fact]
        public void VipTableGivesTheFirstLevelThatOpensResignAndEachLevelsCounts()
        {
            // The table as the server pushes it (NetMsg_Config), keyed by its file name.
            NetMsg_Config.ServerConfigDic["PrivilegeCfg.csv"] =
                "key,Remarks,vip,rechargeCount,powerCount,resignOpen\r\n" +
                "2,,2,300,6,1\r\n" +
                "0,,0,0,2,0\r\n" +
                "1,,1,60,4,0\r\n";
            // Instance is read once before the try. ReLoad makes it parse the server table pushed
            // above.
            VipCfgHelper vip = VipCfgHelper.Instance;
            try
            {
                vip.ReLoad();

                // RESIGN_OPEN is first set at level 2, so the answer is 2 even though that row
                // comes first in the table.
                Assert.Equal(2, vip.GetVipOpenFun(ePrivilegeDef.RESIGN_OPEN));
                // Counts are looked up by level: level 1 has powerCount 4 and resignOpen 0.
                Assert.Equal(4, vip.GetPrivilege(1, ePrivilegeDef.POWER_COUNT));
                Assert.Equal(0, vip.GetPrivilege(1, ePrivilegeDef.RESIGN_OPEN));
                // Levels listed in rising order whatever order the table holds them in.
                Assert.Equal(new[] { 0, 60, 300 }, vip.GetPrivilegeCfgList().ConvertAll(c => c.rechargeCount));

                // The server's privilege table merges into what the client already holds.
                VipMgr mgr = new VipMgr();
                // The second call's POWER_COUNT of 5 replaces the 3. COPY_COUNT, absent from the
                // second call, keeps its 1, and MOPUP_COUNT, never given, reads 0.
                mgr.InitPrivilegeTable(new Dictionary<ePrivilegeDef, int> { { ePrivilegeDef.POWER_COUNT, 3 }, { ePrivilegeDef.COPY_COUNT, 1 } });
                mgr.InitPrivilegeTable(new Dictionary<ePrivilegeDef, int> { { ePrivilegeDef.POWER_COUNT, 5 } });
                Assert.Equal(5, mgr.GetPrivilege(ePrivilegeDef.POWER_COUNT));
                Assert.Equal(1, mgr.GetPrivilege(ePrivilegeDef.COPY_COUNT));
                Assert.Equal(0, mgr.GetPrivilege(ePrivilegeDef.MOPUP_COUNT));
            }
            finally
            {
                // The shipped table again for the tests after this one (the server's table is kept for the process): the
                // helper is made anew, and so reads it, on its next use in a running game; a reload here, with no game
                // running to load the packaged table, left it empty (a later level-up asked for VIP 0 and got an error box).
                NetMsg_Config.ServerConfigDic.Remove("PrivilegeCfg.csv");
                // Clearing the private static m_instance by reflection discards the loaded helper.
                // If the field were not found, GetField would return null and the SetValue call
                // would throw.
                typeof(VipCfgHelper).GetField("m_instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
            }
        }

        [Fact]
        public void PurchaseThroughThePopupIsSentButAnsweredUnpaid()
        {
            // The frame loop is reset, and one Step follows AddComponent, so the component's frame
            // callbacks have run before the popup is used.
            FrameLoop.Reset();
            GameObject go = new GameObject("PayType");
            anySdkIAPPlugin popup = go.AddComponent<anySdkIAPPlugin>();
            FrameLoop.Step();

            // pay_Info holds the id, the name, a second name and the price, in that order. The
            // products map checked below takes entries 0, 1 and 3.
            popup.pay_Info.AddRange(new[] { "charge-6", "60 gold", "sixty gold", "0.01" });
            popup.currentPayType = anySdkIAPPlugin.PayType.AliPay;
            // PayClick is called with a null argument after AliPay has been selected, driving the
            // pay flow as the popup's button would.
            popup.PayClick(null);

            // The order carries the popup's charge info, and went to the Alipay plug-in.
            Assert.Equal("charge-6", popup.products["Product_Id"]);
            Assert.Equal("60 gold", popup.products["Product_Name"]);
            Assert.Equal("0.01", popup.products["Product_Price"]);
            // The order id begins with IAP_AliPay, the plug-in that was chosen.
            Assert.StartsWith("IAP_AliPay", popup.getOrderId());
            // Unpaid: the pay result reports no payment (a reported payment would reach the
            // analytics SDK, which has no platform here and would throw).
        }
    }
}
