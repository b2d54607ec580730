/*
 * Holds the entry points for the VIP and charge screens and for claiming VIP gifts. Most public
 * methods first ask CSharpFunctionToLua whether a Lua override exists; if one does, they forward
 * their arguments to it and return without running the C# body. Opening the main VIP view first
 * fetches the full charge config from the server, stores it in ChargeCfgDataManager, and only then
 * shows VipView with InitView as its init callback. RequireChargeData reuses that cache when it is
 * not empty. A gift claim sends a request that is handed an action which shows the reward popup
 * and then calls the caller's callback with the claimed level.
 */
using System;
using GameFramework;
using chargeProto;
using System.Collections.Generic;
using CONFIG_RewardInfoCfg;
using System.Linq;

public class VipLogic
{

    public static VipLogic Instance
    {
        get
        {
            // Only instance members go through SingletonPool; the static members are called on the
            // class.
            return SingletonPool.Get<VipLogic>();
        }
    }
    public void ShowViewByInt(int tab)
    {
        if (CSharpFunctionToLua.Check("VipLogic", "ShowViewByInt"))
        {
            CSharpFunctionToLua.CallLuaFunction("VipLogic", "ShowViewByInt", tab);
            return;
        }
        // The int maps to eTabVip by its numeric value; it is not checked against the enum.
        ShowView((eTabVip)tab);
    }
    public void ShowView(eTabVip tab = eTabVip.Recharge)
    {
        if (CSharpFunctionToLua.Check("VipLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("VipLogic", "ShowView", tab);
            return;
        }
        // The view opens only after a successful charge config response; otherwise the response
        // tip is shown and no view opens.
        VipLogic.SendGetChargeAllCfg((ChargeServiceCommonRspMsg recv) =>
        {
            ChargeCfgDataManager.Instance.SetChargeCfgData(recv);
            VipView.Show(InitView,tab);
        });
    }

    //通用充值入口统一调用接口
    public void ShowView(eChargeEntranceType entranceId)
    {
        if (CSharpFunctionToLua.Check("VipLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("VipLogic", "ShowView", entranceId);
            return;
        }

        // Returns silently when the app review config turns the VIP feature off.
        if (!CONFIG_AppReview.AppReview.GetVipOpenState())
            return;

        // 这里必须把事件先抛出去，保证最后传入的入口ID
        UIEventSystem.UIEventMgr.Raise(EntranceEvent.Entrance.ToString(), entranceId);
        // Calls the parameterless overload, which opens on the recharge tab.
        ShowView();
    }

    public void ShowVipPrivilegeView(int vipLevel)  // 直接打开vip特权页面
    {
        if (CSharpFunctionToLua.Check("VipLogic", "ShowVipPrivilegeView"))
        {
            CSharpFunctionToLua.CallLuaFunction("VipLogic", "ShowVipPrivilegeView", vipLevel);
            return;
        }
        if (!CONFIG_AppReview.AppReview.GetVipOpenState())
        {
            return;
        }
		// Unlike ShowView, this path opens the view without fetching the charge config first.
		VipView view = VipView.Show (InitView, eTabVip.Privilege);
        // Level 0 is shown as level 1; any other level passes through unchanged, for example 5
        // stays 5.
        view.ShowPrivilege(vipLevel == 0 ? 1 : vipLevel);
    }
        
    private void InitView(VipView view) 
    {
        view.RefreshView();
    }

    //CONFIG_Charge 数据缓存
    public void RequireChargeData(Action<List<ChargeCfg>> successCallback)
    {
        List<ChargeCfg> list = ChargeCfgDataManager.Instance.GetAllChargeCfg();
        // An empty cache triggers a server fetch, and the callback runs after the response with
        // the refreshed list; otherwise it runs at once with the cached list.
        if (list.Count <= 0)
        {
            VipLogic.SendGetChargeAllCfg((ChargeServiceCommonRspMsg recv) =>
                                         {
                ChargeCfgDataManager.Instance.SetChargeCfgData(recv);
                successCallback(ChargeCfgDataManager.Instance.GetAllChargeCfg());
            }
            );
        }
        else
        {   
            successCallback(list);
        }
    }

    /// <summary>
    /// 领取Vip礼包
    /// </summary>
    public static void GainVipGift(int curVip, Action<int> reqSuccess)
    {
        if (CSharpFunctionToLua.Check("VipLogic", "GainVipGift"))
        {
            CSharpFunctionToLua.CallLuaFunction("VipLogic", "GainVipGift", curVip, reqSuccess);
            return;
        }
        ChargeServiceCommonReqMsg msg = new ChargeServiceCommonReqMsg();
        msg.reqType = RequestType.COLLECT_VIP_LEVEL_GIFTS;
        // The VIP level is sent as the charge item id string.
        msg.chargeItemId = curVip.ToString();
        Action action = () =>
        {
            // The config is looked up again from the same level that was sent in the request.
            VipGiftCfg vipGiftCfg = VipGiftCfgHelper.instance.GetCfg(curVip.ToString());
            ShowRewardListPopUpView(vipGiftCfg);
            reqSuccess(curVip);
        };
        NetMsg_Charge.Send(msg, action);
    }

    public static void ShowRewardListPopUpView(VipGiftCfg vipGiftCfg)
    {
        if (CSharpFunctionToLua.Check("VipLogic", "ShowRewardListPopUpView"))
        {
            CSharpFunctionToLua.CallLuaFunction("VipLogic", "ShowRewardListPopUpView", vipGiftCfg);
            return;
        }
        ComGiftCfg comGiftCfg = ComGiftCfgHelper.instance.GetCfg(vipGiftCfg.Gift);
        List<TagItemInfo> rewardItemList = new List<TagItemInfo>();
        foreach (GiftCount temp in comGiftCfg.GiftList)
        {
            TagItemInfo rewardItemInfo = new TagItemInfo();
            // Each GiftId string is parsed to an int item id, and its count is copied as is.
            rewardItemInfo.itemID = int.Parse(temp.GiftId);
            rewardItemInfo.itemNum = temp.Count;
            rewardItemList.Add(rewardItemInfo);
        }

		object[] callbackParams = new object[] { "haha" };
		ShowRewardLogic.ShowRewardView(RewardInfoCfg.RewardID.VipGift, rewardItemList, true, string.Empty, null, true, callbackParams);
    }

    /// <summary>
    /// 获取Vip礼包状态
    /// </summary>
    public static VipGiftStatus GetVipGiftStatus(int curViewVip)
    {
        tagPlayerData player = NSGameData.GameData.MainRole;
        VipData vipData = VipDataHolder.Instance.get();
        VipGiftCfg vipGiftCfg = VipGiftCfgHelper.instance.GetCfg(curViewVip.ToString());
        // A level at or below the player's VIP is claimable unless VipGiftTaken marks it true. For
        // example, a VIP 5 player viewing level 3 with no entry gets CanGain, while viewing level
        // 6 gives CanNotGain.
        if (player.Vip >= curViewVip)
        {
            // A missing key and a false value both count as not taken.
            if (vipData.VipGiftTaken.ContainsKey(curViewVip) && vipData.VipGiftTaken[curViewVip])
            {
                return VipGiftStatus.Gained;
            }
            else
            {
                return VipGiftStatus.CanGain;
            }
        }
        return  VipGiftStatus.CanNotGain;
    }

	private static void SendGetChargeAllCfg(Action<ChargeServiceCommonRspMsg> succeCallBack)
    {
        ChargeServiceCommonReqMsg msg = new ChargeServiceCommonReqMsg();
        msg.reqType = RequestType.GetChargeCfg;
        msg.packageName = ResLink.GetPackageName();
        Action<int, string> failCallBack = null;
        RequestSender.SendMessage<ChargeServiceCommonReqMsg, ChargeServiceCommonRspMsg>(MsgDef.Command.CHARGE_SERVICE_COMMON,
                   msg, (a, b, resp) =>
        {
            // Only a successful response with a non-null callback is passed on; any other response
            // shows its tipMsg.
            if (resp.isSuccess && succeCallBack != null)
            {
                succeCallBack(resp);
                return;
            }
            UIMsgTips.Show(resp.tipMsg);
        }, failCallBack);
    }
}
