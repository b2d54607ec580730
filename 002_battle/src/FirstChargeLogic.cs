/*
 * Drives the first-charge popup. One static instance is built when the class loads; it fetches
 * config entry "1001" and owns the view data and the current view. ShowView opens the view, and
 * InitView wires its close button to HideView and its main button to OnViewBtnClick.
 * OnViewBtnClick then opens the charge page, claims the reward or shows a tip, depending on the
 * status derived from charge info. Nearly every public method first asks CSharpFunctionToLua
 * whether a Lua version exists; if so, it calls that version and returns without running the C#
 * body.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using ProtoBuf;
using UnityEngine;
using UIEventSystem;
using chargeProto;
using static CONFIG_RewardInfoCfg.RewardInfoCfg;

public class FirstChargeLogic
{
    private FirstChargeViewData viewData;
    private FirstChargeView view;
    private FirstChargeCfg cfg;

    private FirstChargeLogic()
    {   
        viewData = new FirstChargeViewData();
        string fileters = "1001";
        // The config is read once, here, and GetCfg and the view both use this cached entry.
        cfg = ICfgHelper<FirstChargeCfgHelper, FirstChargeCfg>.instance.GetChargeCfg(fileters);
    }

    private static FirstChargeLogic logic = new FirstChargeLogic();

    #region Static Methods

    public static void ShowView()
    {
        if (CSharpFunctionToLua.Check("FirstChargeLogic", "ShowView")) { CSharpFunctionToLua.CallLuaFunction("FirstChargeLogic", "ShowView"); return; }
        // The view returned here may be null if it does not exist yet; InitView sets logic.view
        // again once the view activates.
        logic.view = FirstChargeView.ShowView(logic.InitView);
    }      

    public void InitView(FirstChargeView view)
    {
        if (CSharpFunctionToLua.Check("FirstChargeLogic", "InitView")) { CSharpFunctionToLua.CallLuaFunction("FirstChargeLogic", "InitView"); return; }
        logic.view = view;
        view.CloseView(HideView);
        view.ViewBtnClick(OnViewBtnClick);
    }

    public static FirstChargeViewData GetViewData()
    {
        if (CSharpFunctionToLua.Check("FirstChargeLogic", "GetViewData"))
        {
            object luaResult = CSharpFunctionToLua.CallLuaFunction("FirstChargeLogic", "GetViewData");
            return (FirstChargeViewData)CSharpFunctionToLua.ConvertReturnValue(luaResult, "FirstChargeViewData");
        }
        return logic.viewData;
    }

    public void HideView()
    {
        if (CSharpFunctionToLua.Check("FirstChargeLogic", "HideView")) { CSharpFunctionToLua.CallLuaFunction("FirstChargeLogic", "HideView"); return; }
        GameFramework.UIManager.Instance.CloseView(logic.view);
    }

    private void UpdateView()
    {
        // Needs a shown view, because logic.view is only set by ShowView and InitView.
        logic.view.UpdateView(logic.viewData);
    }

    public void GainFirstChargeReward()
    {
        if (CSharpFunctionToLua.Check("FirstChargeLogic", "GainFirstChargeReward")) { CSharpFunctionToLua.CallLuaFunction("FirstChargeLogic", "GainFirstChargeReward"); return; }
        ChargeServiceCommonReqMsg sendData = new ChargeServiceCommonReqMsg();
        sendData.reqType = RequestType.FirstChargeReward;
        sendData.chargeItemId = string.Empty;
        // The reward popup appears only from the send callback. The view refresh below runs right
        // after sending, not after the reply.
        Action cb = () =>
        {
            ShowRewardListPopUpView();
        };
        NetMsg_Charge.Send(sendData, cb);
        logic.UpdateView();
    }

    public void OnViewBtnClick()
    {
        if (CSharpFunctionToLua.Check("FirstChargeLogic", "OnViewBtnClick")) { CSharpFunctionToLua.CallLuaFunction("FirstChargeLogic", "OnViewBtnClick"); return; }
        // The status is recomputed from ChargeInfo on each read, so the branch follows the latest
        // synced charge data. RewardGained only shows a tip text.
        switch (viewData.ChargeStatus)
        {
            case FirstChargeStatus.NotCharge:
                GoToCharge();
                break;
            case FirstChargeStatus.NotGainReward:
                GainFirstChargeReward();
                break;
            case FirstChargeStatus.RewardGained:
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("372").Text);
                break;
        }
    }

    public static bool HasFirstChargeFinish()
    {
        if (CSharpFunctionToLua.Check("FirstChargeLogic", "HasFirstChargeFinish"))
        {
            object luaResult = CSharpFunctionToLua.CallLuaFunction("FirstChargeLogic", "HasFirstChargeFinish");
            return (bool)CSharpFunctionToLua.ConvertReturnValue(luaResult, "bool");
        }
        // True only once the first award has been taken; having charged alone gives false.
        return logic.viewData.ChargeStatus == FirstChargeStatus.RewardGained;
    }

    public void GoToCharge()
    {
        if (CSharpFunctionToLua.Check("FirstChargeLogic", "GoToCharge")) { CSharpFunctionToLua.CallLuaFunction("FirstChargeLogic", "GoToCharge"); return; }
        VipLogic.Instance.ShowView(eChargeEntranceType.FirstCharge);
    }

    public static FirstChargeCfg GetCfg()
    {
        return logic.cfg;
    }

    #endregion

    private void ShowRewardListPopUpView()
    {
        object[] tArgs = { "haha" };
        // Gift ids are parsed with int.Parse, so a non-numeric id throws. HideView is passed to
        // the popup as its callback, which closes the first-charge view.
        ComGiftCfg comGiftCfg = ICfgHelper<ComGiftCfgHelper, ComGiftCfg>.instance.GetCfg(logic.cfg.Reward);
        List<TagItemInfo> _tagItemInfo = new List<TagItemInfo>();

        foreach (GiftCount gitf in comGiftCfg.GiftList)
        {
            TagItemInfo itemInfo = new TagItemInfo();
            itemInfo.itemID = int.Parse(gitf.GiftId);
            itemInfo.itemNum = gitf.Count;
            _tagItemInfo.Add(itemInfo);
        }
        
        ShowRewardLogic.ShowRewardView(RewardID.DailyGift, _tagItemInfo,
            true, string.Empty, HideView, true, tArgs, true);    
    }
}
