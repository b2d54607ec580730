/*
 * Controls the donation screen through static state: one shared GroupDonateViewData backs the
 * view, and cancelDonateBtnEvt collects the unsubscribe actions for its handlers. ShowDonateView
 * asks the server for the donation list and, on success, shows the view and wires its events
 * through InitDonateReactiveEvt. The tab buttons switch DonateType and refresh the view. A donate
 * click runs client checks and may ask for confirmation; reqDonate then sends the request and
 * refreshes both this view and the main group view from the reply. Both public entry points hand
 * off to a Lua function of the same name when one is registered.
 */
using System;
using System.Collections.Generic;
using FP;
using GameFramework;
using Privilege;
using groupproto;

public class GroupDonateLogic
{
    /// <summary>
    /// Shared across every opening of the view; each successful open response is passed to it
    /// through UpdateDonateMsg.
    /// </summary>
    static GroupDonateViewData groupDonateViewData = new GroupDonateViewData();

    /// <summary>
    /// Combined unsubscribe action for every handler added in InitDonateReactiveEvt; the close
    /// handler runs it and then nulls it.
    /// </summary>
    static System.Action cancelDonateBtnEvt;

    public static void InitDonateReactiveEvt(IGroupDonateView view)
    {
        // When Lua provides this function, the C# body is skipped entirely.
        if (CSharpFunctionToLua.Check("GroupDonateLogic", "InitDonateReactiveEvt"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupDonateLogic", "InitDonateReactiveEvt", new object[] { view });
            return;
        }
        if (view == null)
        {
            return;
        }
        cancelDonateBtnEvt.DoOnceNull();
        // Closing first drops all handlers and then closes the view, so no stream calls into this
        // class after the view is gone.
        cancelDonateBtnEvt = view.OncloseBtnClick.SetReactiveHandler(obj =>
        {
            cancelDonateBtnEvt = cancelDonateBtnEvt.DoOnceNull();
            UIManager.Instance.CloseView(ViewID.GuildDonateView);
        });

        //金币捐献
        cancelDonateBtnEvt += view.OnMoneyDonateBtnClick.SetReactiveHandler(btn =>
        {
            // DonateType 1 matches the money case that donate clicks test below, and 2 the token
            // case; the view redraws once fireDataUpdate runs.
            groupDonateViewData.DonateType = 1;
            groupDonateViewData.fireDataUpdate();
        });

        //贡献捐献
        cancelDonateBtnEvt += view.OnTokenDonateBtnClick.SetReactiveHandler(btn =>
        {
            groupDonateViewData.DonateType = 2;
            groupDonateViewData.fireDataUpdate();
        });

        //捐献
        cancelDonateBtnEvt += view.OnDonateClick.SetReactiveHandler(donateID =>
        {
            // IDs that are not in DonateDic skip all client checks and go straight to the server.
            Dictionary<int, IDonateInfo> dict = groupDonateViewData.DonateDic;
            if (dict.ContainsKey(donateID))
            {
                IDonateInfo info = dict[donateID];
                bool isMoneyDonate = info.donateCfg.DonateType == 1;
                if (isMoneyDonate)   //金币
                {
                    CheckMoneyAndDonate(info);
                }
                else
                {
                    CheckTokenAndDonate(info);
                }
            }
            else
            {
                reqDonate(donateID);
            }

        });
    }

    /// <summary>
    /// Runs its checks in order: remaining donate times through the privilege manager, then the
    /// cost item check, then the group's daily exp and supply caps. Going over a cap only warns,
    /// because the confirm button still sends the request. Example: DayExp 900, reward 200 and cap
    /// 1000 give 1100 &gt; 1000, so the box is shown.
    /// </summary>
    static void CheckMoneyAndDonate(IDonateInfo info)
    {
        int count;
        if (!PrivilegeDataMgr.CheckCntByLeftCnt(GroupPrivilegeNames.DonateTimes, groupDonateViewData.LeftDonateTimes, out count))
        {
			string codeStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("651").Text;
            UIMsgTips.Show(codeStr);
            return;
        }

        int donateID = info.DonateID;
        int itemModeID = info.donateCfg.DonateItemType;
		if (GameUtil.checkEnoughByType((eSpecialItemId)itemModeID, info.donateCfg.DonateVal))
		{
			return;
		}

        GroupBaseData data = GroupBaseDataHolder.Instance.get();
        // If the group data or the base config is missing, the cap warning is skipped and the
        // donation is sent directly.
        if(data != null)
        {
            GroupBaseCfg cfg = ICfgHelper<GroupBaseCfgHelper, GroupBaseCfg>.instance.getBaseCfg();
            if (cfg != null)
            {
                //warn
                int maxExpLimit = cfg.MaxExpLimitPerDay;
                int fulidLimit = cfg.MaxSupplyLimitPerDay;

                int historyExpVal = data.DayExp;
                int historySupplyVal = data.DaySupplies;

                int expVal = info.donateCfg.RewardGroupExp;
                int supplyVal = info.donateCfg.RewardGroupSupply;

                if (historyExpVal + expVal > maxExpLimit || historySupplyVal + supplyVal > fulidLimit)
                {
                    var msgBox = UIMsgBox.Show(CONFIG_Group.DonateTips.GetByKey(CONFIG_Group.DonateTips.key.GroupExpOrSupplyLimit).desc, (string)null, eMsgBoxType.MB_YESNO);
                    msgBox.SetRightBtnClickedDelegate((obj) =>
                    {
                        reqDonate(donateID);
                    });
                    return;
                }
            }
        }
        reqDonate(donateID);
    }

    /// <summary>
    /// A token donation needs at least DonateVal of the item in the bag; otherwise a tip names the
    /// item, or a generic tip appears when the item config is missing. The personal daily
    /// contribution cap then only warns. Example: DayContribution 80, DonateVal 30 and cap 100 give
    /// 110 &gt; 100, so a confirm box is shown.
    /// </summary>
    static void CheckTokenAndDonate(IDonateInfo info)
    {
        int donateID = info.DonateID;
        int itemModeID = info.donateCfg.DonateItemType;
        if(NSGameData.GameData.Instance.GetItemCountByModelId(itemModeID) < info.donateCfg.DonateVal)
        {
            var itemCfg = ItemCfgHelper.instance.GetConfig(itemModeID);
            if(itemCfg == null)
            {
                UIMsgTips.ShowText(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("95").Text);
            }
            else
            {
                UIMsgTips.ShowText(string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("652").Text, itemCfg.name));
            }
            return;
        }

        UserGroupData data = UserGroupDataHolder.Instance.get();
        if (data != null)
        {
            GroupBaseCfg cfg = ICfgHelper<GroupBaseCfgHelper, GroupBaseCfg>.instance.getBaseCfg();
            if (cfg != null)
            {
                //warn
                int maxContributionLimit = cfg.MaxContributionLimitPerDay;
                int historyContributionVal = data.DayContribution;

                int contributionVal = info.donateCfg.DonateVal;

                if (contributionVal + historyContributionVal > maxContributionLimit)
                {
                    var msgBox = UIMsgBox.Show(string.Format(CONFIG_Group.DonateTips.GetByKey(CONFIG_Group.DonateTips.key.ContributionGetFromTokenLimit).desc, maxContributionLimit), (string)null, eMsgBoxType.MB_YESNO);
                    msgBox.SetRightBtnClickedDelegate((obj) =>
                    {
                        reqDonate(donateID);
                    });
                    return;
                }
            }
        }
        reqDonate(donateID);
    }


    /// <summary>
    /// Wraps the donate request in the common personal request message; the reply updates the
    /// shared view data and fires both this view's stream and the main group view's update.
    /// </summary>
    static void reqDonate(int donateID)
    {
        GroupDonateReqMsg reqMsg = new GroupDonateReqMsg();
        reqMsg.donateId = donateID;
        GroupPersonalCommonReqMsg commonReqMsg = NetMsg_GroupPersonal.getCommonReqMsg(RequestType.GROUP_DONATE_REQ);
        commonReqMsg.groupDonateReq = reqMsg;

        System.Action<GroupPersonalCommonRspMsg> reqCallback = resp =>
        {
            GroupDonateRspMsg donateRsp = resp.groupDonateRsp;
            groupDonateViewData.UpdateDonateMsg(donateRsp);
            groupDonateViewData.fireDataUpdate();
            GroupMainLogic.fireDataUpdate();
        };
        NetMsg_GroupPersonal.Send(commonReqMsg, reqCallback);
    }

    
    /// <summary>
    /// The view is shown only after a successful response, and the response's tip text is displayed
    /// first.
    /// </summary>
    public static void ShowDonateView(System.Action successCallback = null, System.Action<RequestType, int, string> onFailed = null)
    {
        if (CSharpFunctionToLua.Check("GroupDonateLogic", "ShowDonateView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupDonateLogic", "ShowDonateView", new object[] { successCallback, onFailed });
            return;
        }
        GroupPersonalCommonReqMsg reqMsg = NetMsg_GroupPersonal.getCommonReqMsg(RequestType.GROUP_OPEN_DONATE_VIEW_REQ);
        System.Action<GroupPersonalCommonRspMsg> rspDelegate = resp =>
        {
            if (resp.isSuccess)
            {
                UIMsgTips.ShowText(resp.tipMsg);
                OpenDonateViewRspMsg donateItemsRsp = resp.openDonateViewRsp;
                groupDonateViewData.UpdateDonateMsg(donateItemsRsp);
                // Passes the shared data stream to the view and wires the handlers in the show
                // callback, so each opening binds InitDonateReactiveEvt again.
                FRP.BaseView<GroupDonateView, IGroupDonateView, GroupDonateViewData>.Show(groupDonateViewData.DataStream, view =>
                {
                    InitDonateReactiveEvt(view);
                });
            }

        };
        NetMsg_GroupPersonal.Send(reqMsg, rspDelegate);
    }
}
