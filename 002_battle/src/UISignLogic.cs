/*
 * Runs the sign-in flow through two static facades. Each public method first asks
 * CSharpFunctionToLua whether a Lua function is registered under its class and method name; if one
 * is, the arguments are forwarded to it and the C# body is skipped. UISignLogic keeps one private
 * instance that holds the opened view, the day key last clicked and a pending double-claim flag.
 * OnClickSignBtn sets the key and flag before dispatching on the cell status, and
 * UISignGainItemLogic reads them back through GetCurrentSignId and IsSecondGain to build the
 * reward popup before refreshing the view. Requests go out through NetMsg_Sign.sendSignMsg as
 * update, sign or cumulative-award messages.
 */
using GameFramework;
using UnityEngine;
using System.Collections.Generic;

public class UISignGainItemLogic
{
    static UISignGainItemLogic uiSignGainItemLogic = new UISignGainItemLogic();  
    public static void ShowView(bool showDouble = true)
    {
        if (CSharpFunctionToLua.Check("UISignGainItemLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("UISignGainItemLogic", "ShowView", new object[] { showDouble });
            return;
        }

        // Uses the day key stored by the last OnClickSignBtn; if no config matches, it returns
        // without a popup or refresh.
        CONFIG_sign.sign cfg = CONFIG_sign.sign.GetByKey(UISignLogic.GetCurrentSignId());
        if (cfg == null)
        {
            return;
        }

        // A non-numeric itemID is a role key, so the gain-hero scene opens instead of the reward
        // popup. Reaching the list below requires itemID to parse as an integer.
        if (!cfg.itemID.Equals(string.Empty))
        {
            bool isNumber = GameUtil.isNumberic(cfg.itemID);
            if (!isNumber)
            {
                UIGainHeroScene.Show(cfg.itemID, null);
                UISignLogic.RefreshSignView();
                return;
            }
        }

        List<TagItemInfo> tavItemInfoList = new List<TagItemInfo>();
        TagItemInfo taginfo = new TagItemInfo();
        taginfo.itemID = int.Parse(cfg.itemID);
        taginfo.itemNum = cfg.itemNum;
        tavItemInfoList.Add(taginfo);
        bool isDouble = false;
        bool canRefresh = true;

        // The reward doubles only when showDouble is set, the second-gain flag is set and the VIP
        // level meets a positive limit; the same TagItemInfo object is then added twice. For
        // example, limit 3, VIP 5 and a set flag give two entries with isDouble true. canRefresh
        // stays true only when a limit exists and the reward is not doubled.
        int cfgVipLimit = cfg.vipLimit;
        if (cfgVipLimit > 0)
        {
            if (showDouble && UISignLogic.IsSecondGain() && NSGameData.GameData.MainRole.Vip >= cfgVipLimit)
            {
                isDouble = true;
                canRefresh = false;
                tavItemInfoList.Add(taginfo);
            }
        } else
        {
            canRefresh = false;
        }


        // Passes the VIP limit to the reward view as its extra argument.
        object[] args = {
                cfgVipLimit,
            };


        // 展示奖励界面
        ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.Sign, tavItemInfoList, true, string.Empty, null, true, null, canRefresh, isDouble, args);

        // 更新
        UISignLogic.RefreshSignView();
    }

    /// <summary>
    /// Parses the same "id,count;..." reward format as UISign.SetSignReward and shows the popup
    /// with refresh and double both off. It does not refresh the sign view.
    /// </summary>
    public static void ShowSignRewardView(string signRewardId)
    {
        if (CSharpFunctionToLua.Check("UISignGainItemLogic", "ShowSignRewardView"))
        {
            CSharpFunctionToLua.CallLuaFunction("UISignGainItemLogic", "ShowSignRewardView", new object[] { signRewardId });
            return;
        }

        CONFIG_sign.signStatistics signStatisticsCfg = SignStatisticsCfgHelper.GetSignStatisticsCfgById(signRewardId);
        string reward = signStatisticsCfg.reward;
        string[] rewardArray = reward.Split(new char[] { ';' });
        List<TagItemInfo> list = new List<TagItemInfo>();
        foreach (string item in rewardArray)
        {
            string[] items = item.Split(new char[] { ',' });
            int itemId = int.Parse(items[0]);
            int num = int.Parse(items[1]);
            TagItemInfo taginfo = new TagItemInfo();
            taginfo.itemID = itemId;
            taginfo.itemNum = num;
            list.Add(taginfo);
        }
        ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.Sign, list, true, string.Empty, null, true, null, false, false, null);
    }
}

public class UISignLogic
{
    /// <summary>
    /// Day key of the last clicked cell; OnClickSignBtn sets it, and ShowDouble and SendResignMsg
    /// send it as the MSG_SIGN argument.
    /// </summary>
    private string currentSignId;
    private bool isSecondGain = false;
    /// <summary>
    /// Set by ShowView. RefreshSignView dereferences it, so ShowView must have run first.
    /// </summary>
    private UISign signView;
    static UISignLogic uisignLogic = new UISignLogic();    



    //请求快要进行显示
    public static void RequestShowSign()
    {
        if (CSharpFunctionToLua.Check("UISignLogic", "RequestShowSign"))
        {
            CSharpFunctionToLua.CallLuaFunction("UISignLogic", "RequestShowSign", new object[0]);
            return;
        }

        // Opens nothing directly; it sends an MSG_UPDATE request only when the open-level check
        // for SIGN passes.
        if (OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.SIGN, true))
        {
            NetMsg_Sign.sendSignMsg(SignService.ERequestType.MSG_UPDATE, null);
        }
    }


    public static UISign ShowView()
    {
        if (CSharpFunctionToLua.Check("UISignLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("UISignLogic", "ShowView", new object[0]);
            return null;
        }

        uisignLogic.signView = UISign.Show();
        return uisignLogic.signView;
    }

    public static void ShowNotEnoughDiamond()
    {
        if (CSharpFunctionToLua.Check("UISignLogic", "ShowNotEnoughDiamond"))
        {
            CSharpFunctionToLua.CallLuaFunction("UISignLogic", "ShowNotEnoughDiamond", new object[0]);
            return;
        }

        // Asks about the shortfall with a yes/no box; ShowVip opens the VIP charge view on yes.
        UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("911").Text, null, eMsgBoxType.MB_YESNO, ShowVip);
    }

    static void ShowVip(eMsgBoxType nType)
    {
        if (nType == eMsgBoxType.MB_YES)
        {
            VipLogic.Instance.ShowView(eChargeEntranceType.Tips);
        }
    }

    public static void ShowError()
    {
        if (CSharpFunctionToLua.Check("UISignLogic", "ShowError"))
        {
            CSharpFunctionToLua.CallLuaFunction("UISignLogic", "ShowError", new object[0]);
            return;
        }

        // Responds to an error by sending another MSG_UPDATE request.
        NetMsg_Sign.sendSignMsg(SignService.ERequestType.MSG_UPDATE, null);
    }

    public static string GetCurrentSignId()
    {
        if (CSharpFunctionToLua.Check("UISignLogic", "GetCurrentSignId"))
        {
            object result = CSharpFunctionToLua.CallLuaFunction("UISignLogic", "GetCurrentSignId", new object[0]);
            return (string)CSharpFunctionToLua.ConvertReturnValue(result, "string");
        }

        return uisignLogic.currentSignId;
    }

    public static bool IsSecondGain()
    {
        if (CSharpFunctionToLua.Check("UISignLogic", "IsSecondGain"))
        {
            object result = CSharpFunctionToLua.CallLuaFunction("UISignLogic", "IsSecondGain", new object[0]);
            return (bool)CSharpFunctionToLua.ConvertReturnValue(result, "bool");
        }

        return uisignLogic.isSecondGain;
    }

    public static void RefreshSignView()
    {
        if (CSharpFunctionToLua.Check("UISignLogic", "RefreshSignView"))
        {
            CSharpFunctionToLua.CallLuaFunction("UISignLogic", "RefreshSignView", new object[0]);
            return;
        }

        uisignLogic.signView.RefreshView();
    }

    /// <summary>
    /// With lessVipCanShowTip true, as on a DOUBLE_ABLE click, a met VIP limit sends MSG_SIGN, and
    /// otherwise a VIP prompt appears. With false, as on a CURRENT click, nothing is sent or shown.
    /// strId only selects the config; the request carries the currentSignId field, which
    /// OnClickSignBtn has just set to the same key.
    /// </summary>
    public void ShowDouble(string strId, bool lessVipCanShowTip = true)
    {
        if (CSharpFunctionToLua.Check("UISignLogic", "ShowDouble"))
        {
            CSharpFunctionToLua.CallLuaFunction("UISignLogic", "ShowDouble", new object[] { strId, lessVipCanShowTip });
            return;
        }

        CONFIG_sign.sign cfg = CONFIG_sign.sign.GetByKey(strId);
        if (NSGameData.GameData.MainRole.Vip >= cfg.vipLimit)
        {
            if (lessVipCanShowTip)
            {
                NetMsg_Sign.sendSignMsg(SignService.ERequestType.MSG_SIGN, currentSignId);
            }

            // isSecondGain is not reset here. OnClickSignBtn clears it on each day click, so it
            // holds only for the current claim.
            isSecondGain = true;
        }
        else
        {
            if (lessVipCanShowTip)
            {
                UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("912").Text + cfg.vipLimit + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("913").Text, null, eMsgBoxType.MB_YESNO, ShowVip);
            }
        }
    }

    /// <summary>
    /// Sends the sign request for currentSignId only when the player confirms.
    /// </summary>
    void SendResignMsg(eMsgBoxType eType)
    {
        if (eType == eMsgBoxType.MB_YES)
        {
            NetMsg_Sign.sendSignMsg(SignService.ERequestType.MSG_SIGN, currentSignId);
        }
    }

    public void ShowReSign(string strId)
    {
        if (CSharpFunctionToLua.Check("UISignLogic", "ShowReSign"))
        {
            CSharpFunctionToLua.CallLuaFunction("UISignLogic", "ShowReSign", new object[] { strId });
            return;
        }

        // The resign cost is keyed by the next resign number, so after 2 resigns the key is "3".
        // The message joins string entries with the count and the diamond cost.
        int count = SignDataMgr.GetMyself().reSignCount;
        CONFIG_sign.reSign cfg = CONFIG_sign.reSign.GetByKey((count + 1).ToString());
        UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("914").Text + count + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("915").Text + cfg.diamondNum + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("916").Text, ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("917").Text, eMsgBoxType.MB_YESNO, SendResignMsg);
    }

    //点击单元格时候
    public static void OnClickSignBtn(PartSignItem button)
    {
        if (CSharpFunctionToLua.Check("UISignLogic", "OnClickSignBtn"))
        {
            CSharpFunctionToLua.CallLuaFunction("UISignLogic", "OnClickSignBtn", new object[] { button });
            return;
        }

        tagUserData userData = button.GetUserData();
        string value = userData.m_strValue;
        int status = (int)userData.m_nValue;
        // Stores the key and clears the second-gain flag before dispatching, so ShowDouble,
        // ShowReSign and the gain popup all see this click.
        uisignLogic.currentSignId = value;
        uisignLogic.isSecondGain = false;

        switch (status)
        {
            case EBtnStatus.SIGN_YET:
            case EBtnStatus.NOT_SIGN:
                UISignTipsLogic.ShowView(value);
                break;
            // Sends the sign request and then calls ShowDouble with false, which only sets the
            // second-gain flag when the VIP level meets the limit and sends no second request.
            case EBtnStatus.CURRENT:
                NetMsg_Sign.sendSignMsg(SignService.ERequestType.MSG_SIGN, value);
                uisignLogic.ShowDouble(value, false);
                break;
            case EBtnStatus.RESIGNABLE:
                // A resign goes through the replenish privilege check first.
                ProcessResign(value);
                break;
            case EBtnStatus.DOUBLE_ABLE:
                uisignLogic.ShowDouble(value);
                break;
            default:
                Debug.Log("别的状态暂时没有");
                break;
        }

    }

    public static void OnClickSignRewardBtn()
    {
        if (CSharpFunctionToLua.Check("UISignLogic", "OnClickSignRewardBtn"))
        {
            CSharpFunctionToLua.CallLuaFunction("UISignLogic", "OnClickSignRewardBtn", new object[0]);
            return;
        }

        // Requests the cumulative award with no argument.
        NetMsg_Sign.sendSignMsg(SignService.ERequestType.MSG_DELIVER_SIGN_SUM_AWARD, null);
    }

    private static void ProcessResign(string strId)
    {
        // When the isAllowReplenish privilege is disabled, the click does nothing.
        bool isEnable = Privilege.PrivilegeDataMgr.CheckIsEnable<Privilege.GeneralPrivilegeNames>(Privilege.GeneralPrivilegeNames.isAllowReplenish, true);
        if (isEnable)
        {
            uisignLogic.ShowReSign(strId);
        }
    }
}
