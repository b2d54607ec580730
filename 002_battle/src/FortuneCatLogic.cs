/*
 * Runs the lottery flow between the server, the shared FortuneCatViewData and FortuneCatView.
 * ShowView checks that the activity is open, opens the view and wires its callbacks to this
 * object. A click that passes the local checks asks the server for a gold amount, stores it with
 * GenANumber and starts the view's animation; when the animation ends, the reward is shown and the
 * data is refired. The view also polls ReqLotteryMsg for recent win records. ShowView, FireData
 * and IsOpening run a Lua function of the same name instead whenever CSharpFunctionToLua.Check
 * reports one.
 */
using GameFramework;
using UnityEngine;
using System.Collections.Generic;
using System;

public class FortuneCatLogic {
    FortuneCatViewData viewData = new FortuneCatViewData();

    /// <summary>
    /// Comes from SingletonPool, so every caller shares the same viewData.
    /// </summary>
    public static FortuneCatLogic Instance
    {
        get
        {
            return SingletonPool.Get<FortuneCatLogic>();
        }
    }

    public void ShowView()
    {
        if(CSharpFunctionToLua.Check("FortuneCatLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("FortuneCatLogic", "ShowView", new object[0]);
            return;
        }

        if (!IsOpening())
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("244").Text);
            return;
        }

        FortuneCatView.ShowView(InitView);
        // Sent after the view is asked to open, to clear the activity's red point keyed by the
        // item's CfgId.
        ActivityShowed();
    }

    private void InitView(GameFramework.View baseView)
    {
        if (baseView == null)
        {
            return;
        }
        FortuneCatView v = baseView as FortuneCatView;
        // The view reads data through this getter instead of holding it, so it always sees the
        // current viewData.
        v.SetGetViewDataCallback(() => { return viewData; });
        v.SetLotteryBtnCallback(OnLotteryBtnClick);
        v.SetLotteryEndCallback(OnLotteryEnd);
        v.SetReqMsgAction(ReqLotteryMsg);
        v.SetBtnCloseCallback();
        // Register builds a new monitor each time, so Fire calls only the latest view's
        // UpdateView.
        viewData.Register(v.UpdateView);
        FireData();
    }

    public void FireData()
    {
        if(CSharpFunctionToLua.Check("FortuneCatLogic", "FireData"))
        {
            CSharpFunctionToLua.CallLuaFunction("FortuneCatLogic", "FireData", new object[0]);
            return;
        }

        viewData.Fire();
    }

    void OnLotteryBtnClick()
    {
        // Clicks are ignored while an animation runs; the flag is set only after the server
        // answers.
        if(viewData.IsLottering)
        {
            return;
        }

        if(viewData.SynItem.IsUseAllTimes())
        {
            UIMsgTips.Show(FortuneCatView.strUseAllTimes);
            return;
        }

        // The checks run in order: rolls used up, VIP level below the current sub-item's Cfg.Vip
        // (the box's right button opens the VIP view), then gold below the roll cost.
        int vipLvLimit = viewData.SynItem.CurSubItem().Cfg.Vip;
        if(vipLvLimit > NSGameData.GameData.MainRole.Vip)
        {
            UIMsgBox box = UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("268").Text, null, eMsgBoxType.MB_YESNO, null, null);
            box.SetRightBtnClickedDelegate((GameObject a) => {
                VipLogic.Instance.ShowView(eChargeEntranceType.Tips);
            });
            return;
        }

        if(viewData.SynItem.GetLotteryCost() > NSGameData.GameData.MainRole.Gold)
        {
            GameUtil.checkEnoughByType(eSpecialItemId.Gold, viewData.SynItem.GetLotteryCost());
            return;
        }

        Action OnSucc = () => {

            FortuneCatView view = GameFramework.UIManager.Instance.GetView(ViewID.UI_FortuneCat) as FortuneCatView;
            if (view == null)
            {
                return;
            }

            // If the view closed while the request was out, no animation starts and IsLottering
            // stays false.
            viewData.IsLottering = true;
            view.StartLottery();
        };

        ReqLotteryNumFromServer(OnSucc);
    }

    void OnLotteryEnd()
    {
        // Called by the view after its coroutine has started every digit pair; the reward is the
        // full stored server amount.
        ShowReward(viewData.ARandomNum);
        viewData.IsLottering = false;
        // Refiring after the flag is cleared redraws the view with the post-roll state.
        viewData.Fire();
    }

    void ReqLotteryNumFromServer(Action OnSucc)
    {
        fortuneCatType.ActivityCommonReqMsg reqmsg = new fortuneCatType.ActivityCommonReqMsg();
        reqmsg.reqType = fortuneCatType.RequestType.ActivityRollMoney;
        Action<int, int, fortuneCatType.ActivityCommonRspMsg> OnRsp = (a1, a2, rsp) =>
        {
            if (!rsp.isSuccess)
            {
                UIMsgTips.Show(rsp.tipMsg);
                return;
            }

            // Stores the gold won and resets the digit place to 0, which the view's coroutine
            // needs before it starts.
            viewData.GenANumber(rsp.getGold);
            OnSucc();
        };
        Action<int, string> OnErr = null;
        RequestSender.SendMessage<fortuneCatType.ActivityCommonReqMsg, fortuneCatType.ActivityCommonRspMsg>(MsgDef.Command.Activity_Comm, reqmsg, OnRsp, OnErr, false);
    }

    void ShowReward(int gainGold)
    {
        List<ActivityCfgGoods> reward = new List<ActivityCfgGoods>();
        ActivityCfgGoods g = new ActivityCfgGoods((int)eSpecialItemId.Gold, gainGold);
        reward.Add(g);
        ActivityUtil.ShowRewardListPopUpView(reward, false);
    }

    void ReqLotteryMsg()
    {
        fortuneCatType.ActivityCommonReqMsg reqmsg = new fortuneCatType.ActivityCommonReqMsg();
        reqmsg.reqType = fortuneCatType.RequestType.ActivityGetRecord;
        Action<int, string> OnErr = null;
        Action<int, int, fortuneCatType.ActivityCommonRspMsg> OnRsp = (a1, a2, rsp) => {
            if (!rsp.isSuccess)
            {
                UIMsgTips.Show(rsp.tipMsg);
                return;
            }

            List<fortuneCatType.getRecord> records = rsp.getRecord;
            if (records != null)
            {
                UpdateMsgs(records);
            }
        };
        RequestSender.SendMessage<fortuneCatType.ActivityCommonReqMsg, fortuneCatType.ActivityCommonRspMsg>(MsgDef.Command.Activity_Comm, reqmsg, OnRsp, OnErr, true);
    }

    void UpdateMsgs(List<fortuneCatType.getRecord> records)
    {
        List<FortuneCatMsgData> allMsgs = new List<FortuneCatMsgData>();
        if (records != null)
        {
            for (int i = 0; i < records.Count; i++) {
                FortuneCatMsgData data = new FortuneCatMsgData();
                data.Num = records[i].getGold;
                data.Name = records[i].name;
                allMsgs.Add(data);
            }
            // An empty list from the server clears the feed; the panel refresh below is skipped
            // when the view is not open.
            viewData.Msgs = allMsgs;
        }

        FortuneCatView view = GameFramework.UIManager.Instance.GetView(ViewID.UI_FortuneCat) as FortuneCatView;
        if (view)
        {
            view.UpdateMsgPanel();
        }
    }

    public bool IsOpening()
    {
        if(CSharpFunctionToLua.Check("FortuneCatLogic", "IsOpening"))
        {
            object ret = CSharpFunctionToLua.CallLuaFunction("FortuneCatLogic", "IsOpening", new object[0]);
            // The Lua result is converted to bool before the cast.
            return (bool)CSharpFunctionToLua.ConvertReturnValue(ret, "bool");
        }

        // With no current item the activity counts as closed.
        if (viewData.SynItem == null)
        {
            return false;
        }
        return viewData.SynItem.Open();
    }

    void ActivityShowed()
    {
        RedPointService.RedPointServiceRequest req = new RedPointService.RedPointServiceRequest();
        req.reqType = RedPointService.RequestType.ClearRedPointInfo;
        req.id = CONFIG_RedPoint.RedPointMap.GetRedPointTypeByIndex(51);
        req.extraInfo = viewData.SynItem.CfgId;

        // The red-point response is ignored.
        Action<int, int, RedPointService.RedPointServiceResponse> OnRsp = (arg1, arg2, resp) => { };

        RequestSender.SendMessage<RedPointService.RedPointServiceRequest, RedPointService.RedPointServiceResponse>(MsgDef.Command.Activity_RedPoint_Id, req, OnRsp, null, true);
    }
}
