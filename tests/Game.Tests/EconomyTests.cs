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
            AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClick" + button);
        }

        /// <summary>The sign-in month as the server answers it: days 1-12 signed, 13 to re-sign, 14 (today) to sign.</summary>
        static SignService.MsgSignResponse SignMonth(SignService.EResultType result)
        {
            SignService.MsgSignResponse month = new SignService.MsgSignResponse();
            month.resultype = result;
            month.year = 2023;
            month.month = 11;
            month.currentSignRewardId = "1";
            month.signNum = 12;
            month.requireSignNum = 5;
            for (int d = 1; d <= 12; d++) month.tagSignData.Add("2023_11_" + d + ",0,0");
            month.tagSignData.Add("2023_11_13,0,1");
            month.tagSignData.Add("2023_11_14,1,1");
            return month;
        }

        [Fact]
        public void SignButtonAsksForTheMonthAndShowsItsSignedDays()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Reply(MsgDef.Command.PLAYER_SIGN, SignMonth(SignService.EResultType.ERT_SIGN_FINISH));
                PressMainButton("BtnSign");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UISign));

                Assert.Equal(SignService.ERequestType.MSG_UPDATE, s.Request<SignService.MsgSignRequest>(MsgDef.Command.PLAYER_SIGN).requestType);
                SignDataMgr sign = SignDataMgr.GetMyself();
                Assert.Equal(30, sign.signRecords.Count);
                Assert.Equal(12, sign.getSignCount());
                Assert.Equal(EBtnStatus.RESIGNABLE, sign.signRecords["2023_11_13"]);
                Assert.Equal(EBtnStatus.CURRENT, sign.signRecords["2023_11_14"]);
                Assert.Equal(EBtnStatus.NOT_SIGN, sign.signRecords["2023_11_20"]);
                Assert.True(sign.getSignable());
                Transform view = UIManager.Instance.GetView(ViewID.UISign).transform;
                Assert.Equal("12", view.Find("offset/SignTitleBG/CountTitle/num").GetComponent<UILabel>().text);
            }
        }

        [Fact]
        public void SevenDaysButtonAsksForTheGiftsAndPutsTheClaimedOnesLast()
        {
            using (GameSession s = GameSession.InMainCity())
            {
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
                foreach (Transform slot in view.Find("Scroll View/Grid")) days.Add(slot.Find("Label").GetComponent<UILabel>().text);
                // Unclaimed gifts fill the front slots, the two claimed ones follow in id order.
                Assert.Equal(new[] { "Day 3", "Day 4", "Day 5", "Day 6", "Day 7", "Day 1", "Day 2" }, days);
                Assert.Equal("2", view.Find("Right_Tips").GetComponent<UILabel>().text);
            }
        }

        static TaskService.MsgTaskResponse TaskList(params int[] idAndClaimable)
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
                s.Reply(MsgDef.Command.taskMessage, TaskList(101, 0, 103, 1, 102, 1));
                DailyActivityLogic.RequestAndShow();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIDailyView) && DailyActivityMgr.instance.AllTask.Count == 3);

                Assert.Equal(TaskService.ETaskRequestType.eTQT_FETCH_TASK_LIST, s.Request<TaskService.MsgTaskRequest>(MsgDef.Command.taskMessage).requestType);
                // 102 and 103 can be claimed (102 sorts first in the table), 101 cannot.
                Assert.Equal(new[] { 102, 103, 101 }, DailyActivityMgr.instance.AllTask.ConvertAll(t => t.taskId));
            }
        }

        [Fact]
        public void TaskButtonOpensTheTaskViewAndFetchesTheList()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Reply(MsgDef.Command.taskMessage, TaskList(101, 1, 102, 0));
                PressMainButton("BtnTask");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Task) && s.Count(MsgDef.Command.taskMessage) == 1);
                s.StepUntil(() => DailyActivityMgr.instance.AllTask.Count == 2);

                Assert.Equal(TaskService.ETaskRequestType.eTQT_FETCH_TASK_LIST, s.Request<TaskService.MsgTaskRequest>(MsgDef.Command.taskMessage).requestType);
                Assert.Equal(1, DailyActivityMgr.instance.AllTask[0].canGetReward);

                // Finishing a task sends its id; the reply's list replaces the old one.
                s.Reply(MsgDef.Command.taskMessage, TaskList(102, 0));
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
                used.reqType = GiftCode.RequestType.REQUEST_TYPE_REQUEST;
                used.resultType = GiftCode.ResultType.SUCCESS;
                used.tipMsg = "Gift received";
                s.Reply(MsgDef.Command.USE_GIFT_CODE, used);
                UIExchangeCodeWin.Show();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIExchangeCodeWin));
                Transform view = UIManager.Instance.GetView(ViewID.UIExchangeCodeWin).transform;
                view.Find("offset/Input").GetComponent<UIInput>().value = "ABC123";
                Assert.True(UICamera.Click(view.Find("offset/BtnSure").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.MsgTips)
                    && UIManager.Instance.GetView(ViewID.MsgTips).transform.Find("LblContent").GetComponent<UILabel>().text == "Gift received");

                GiftCode.UseGiftCodeReqMsg sent = s.Request<GiftCode.UseGiftCodeReqMsg>(MsgDef.Command.USE_GIFT_CODE);
                Assert.Equal("ABC123", sent.code);
                Assert.Equal(GiftCode.RequestType.REQUEST_TYPE_REQUEST, sent.reqType);
            }
        }

        [Fact]
        public void VipButtonShowsTheChargeToTheNextLevelAndAPurchaseStaysUnpaid()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // The packaged privilege table (VIP 1 at 60 gold, VIP 2 at 300): no copy from the server.
                NetMsg_Config.ServerConfigDic.Remove("PrivilegeCfg.csv");
                VipCfgHelper.Instance.ReLoad();
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.eSyT_ChargeInfo, DataSyn.eSynOpType.SOT_UpdateSingle,
                    "{\"totalChargeGold\":30,\"isChargeOn\":true}"));
                s.StepUntil(() => ChargeInfoHolder.Instance.get() != null && ChargeInfoHolder.Instance.get().TotalChargeGold == 30);
                chargeProto.ChargeServiceCommonRspMsg charges = new chargeProto.ChargeServiceCommonRspMsg();
                charges.reqType = chargeProto.RequestType.GET_ALL_CONFIG;
                charges.isSuccess = true;
                chargeProto.ChargeCfgData sixty = new chargeProto.ChargeCfgData();
                sixty.key = sixty.id = "c60";
                sixty.chargeType = (int)ChargeType.Normal;
                sixty.title = sixty.productName = "60 gold";
                sixty.moneyCount = 600;
                sixty.goldCount = 60;
                sixty.displayMoney = "6";
                sixty.icon = "Vip/charge60";
                charges.allChargeCfgs.Add(sixty);
                s.Reply(MsgDef.Command.CHARGE_SERVICE_COMMON, charges);

                PressMainButton("BtnVip");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.Vip));

                Assert.Equal(chargeProto.RequestType.GET_ALL_CONFIG, s.Request<chargeProto.ChargeServiceCommonReqMsg>(MsgDef.Command.CHARGE_SERVICE_COMMON).reqType);
                Transform view = UIManager.Instance.GetView(ViewID.Vip).transform;
                Assert.Equal("1", view.Find("offset/Label/vip/Label").GetComponent<UILabel>().text);
                Assert.Equal("30", view.Find("offset/Label/Label").GetComponent<UILabel>().text);
                Assert.Equal("30/60", view.Find("offset/Progress Bar/Label").GetComponent<UILabel>().text);

                // The recharge tab lists the server's charge; its click goes to the platform's payment, which
                // answers unpaid: nothing is credited and the VIP level stays.
                Assert.True(UICamera.Click(view.Find("offset/BtnOption").gameObject));
                Transform grid = view.Find("offset/recharge/Scroll View/grid");
                Assert.Equal(1, grid.childCount);
                Assert.Equal("60 gold", grid.GetChild(0).Find("name").GetComponent<UILabel>().text);
                Assert.True(UICamera.Click(grid.GetChild(0).gameObject));
                s.Steps(30);
                Assert.Equal(30, ChargeInfoHolder.Instance.get().TotalChargeGold);
                Assert.Equal(0, NSGameData.GameData.MainRole.Vip);
                Assert.Equal(1, s.Count(MsgDef.Command.CHARGE_SERVICE_COMMON));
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
            VipCfgHelper vip = VipCfgHelper.Instance;
            vip.ReLoad();

            Assert.Equal(2, vip.GetVipOpenFun(ePrivilegeDef.RESIGN_OPEN));
            Assert.Equal(4, vip.GetPrivilege(1, ePrivilegeDef.POWER_COUNT));
            Assert.Equal(0, vip.GetPrivilege(1, ePrivilegeDef.RESIGN_OPEN));
            // Levels listed in rising order whatever order the table holds them in.
            Assert.Equal(new[] { 0, 60, 300 }, vip.GetPrivilegeCfgList().ConvertAll(c => c.rechargeCount));

            // The server's privilege table merges into what the client already holds.
            VipMgr mgr = new VipMgr();
            mgr.InitPrivilegeTable(new Dictionary<ePrivilegeDef, int> { { ePrivilegeDef.POWER_COUNT, 3 }, { ePrivilegeDef.COPY_COUNT, 1 } });
            mgr.InitPrivilegeTable(new Dictionary<ePrivilegeDef, int> { { ePrivilegeDef.POWER_COUNT, 5 } });
            Assert.Equal(5, mgr.GetPrivilege(ePrivilegeDef.POWER_COUNT));
            Assert.Equal(1, mgr.GetPrivilege(ePrivilegeDef.COPY_COUNT));
            Assert.Equal(0, mgr.GetPrivilege(ePrivilegeDef.MOPUP_COUNT));
        }

        [Fact]
        public void PurchaseThroughThePopupIsSentButAnsweredUnpaid()
        {
            FrameLoop.Reset();
            GameObject go = new GameObject("PayType");
            anySdkIAPPlugin popup = go.AddComponent<anySdkIAPPlugin>();
            FrameLoop.Step();

            popup.pay_Info.AddRange(new[] { "charge-6", "60 gold", "sixty gold", "0.01" });
            popup.currentPayType = anySdkIAPPlugin.PayType.AliPay;
            popup.PayClick(null);

            // The order carries the popup's charge info, and went to the Alipay plug-in.
            Assert.Equal("charge-6", popup.products["Product_Id"]);
            Assert.Equal("60 gold", popup.products["Product_Name"]);
            Assert.Equal("0.01", popup.products["Product_Price"]);
            Assert.StartsWith("IAP_AliPay", popup.getOrderId());
            // Unpaid: the pay result reports no payment (a reported payment would reach the
            // analytics SDK, which has no platform here and would throw).
        }
    }
}
