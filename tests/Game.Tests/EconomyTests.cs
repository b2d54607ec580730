using System.Collections.Generic;
using Assets.Script.NetMsg;
using anysdk;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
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
