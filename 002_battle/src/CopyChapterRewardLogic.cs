/*
 * Singleton controller for the chapter reward chest popup. Each public entry point first asks
 * CSharpFunctionToLua whether a Lua override exists under its name, and if so delegates to it and
 * returns its result. Otherwise ShowView opens the view only when the current map has a nonzero
 * godBoxID, and InitView wires the view's callbacks, registers its UpdateView on the shared
 * viewData and fires it once. A chest click branches on the chest status; a claimable chest sends
 * a server request, and a successful reply refreshes the views and queues the summon and reward
 * panels. The same viewData instance is what GetViewData hands to the simple reward view.
 */
using System;
using GameFramework;
using NSGameData;
using UnityEngine;

public class CopyChapterRewardLogic
{
    /// <summary>
    /// One instance for the singleton's lifetime, reused across openings and read by
    /// CopyChapterRewardSimpleLogic through GetViewData.
    /// </summary>
    private CopyChapterRewardViewData viewData = new CopyChapterRewardViewData();

    public static CopyChapterRewardLogic Instance
    {
        get
        {
            return SingletonPool.Get<CopyChapterRewardLogic>();
        }
    }

    public void ShowView(bool firstTimeFinish =false,bool fromPlot = false)
    {
        if (CSharpFunctionToLua.Check("CopyChapterRewardLogic","ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopyChapterRewardLogic","ShowView",firstTimeFinish,fromPlot);
            return;
        }
        if (!CanShow())
            return;
        viewData.FirstTimeFinish = firstTimeFinish;
        viewData.FromPlot = fromPlot;
        CopyChapterRewardView.ShowView(InitView);
        viewData.RevertStatus();
    }

    public bool CanShow()
    {
        if (CSharpFunctionToLua.Check("CopyChapterRewardLogic","CanShow"))
        {
            var obj = CSharpFunctionToLua.CallLuaFunction("CopyChapterRewardLogic","CanShow");
            return (bool)CSharpFunctionToLua.ConvertReturnValue(obj, "bool");
        }
        WorldMapCfg mapCfg = MainCopyLogic.GetCurWorldMapCfg();
        // A chapter has a chest to show only when its godBoxID is nonzero.
        return mapCfg.godBoxID != 0;
    }

    private void InitView(View view)
    {
        CopyChapterRewardView copyChapterRewardView = view as CopyChapterRewardView;
        copyChapterRewardView.SetBtnBattleCallback();
        copyChapterRewardView.SetBtnCloseCallback();
        copyChapterRewardView.SetChestClickCallback(OnChestClick);
        copyChapterRewardView.SetGetViewDataFunc(() => { return viewData; });
        // Register replaces any earlier monitor, so only the latest opened view receives updates;
        // Fire then pushes the current data to it straight away.
        viewData.Register(copyChapterRewardView.UpdateView);
        viewData.Fire();
    }

    public CopyChapterRewardViewData GetViewData()
    {
        if (CSharpFunctionToLua.Check("CopyChapterRewardLogic","GetViewData"))
        {
            var obj = CSharpFunctionToLua.CallLuaFunction("CopyChapterRewardLogic","GetViewData");
            return (CopyChapterRewardViewData)CSharpFunctionToLua.ConvertReturnValue(obj,"CopyChapterRewardViewData");
        }
        return viewData;
    }

    public void FireData()
    {
        viewData.Fire();
    }

    private void OnChestClick(GameObject go)
    {
        WorldMapCfg mapCfg = MainCopyLogic.GetCurWorldMapCfg();
        MapRecord record = CopyDataMgr.Instance.GetMapRecord(mapCfg.id);
        switch (viewData.ChestStatus)
        {
            // The summon panel opens only for Summon-type rewards whose hero can be summoned and
            // is not yet gained; every other claimed case shows tip 306.
            case GeneralBoxStatus.Gained:
                //英雄ID不为空，召唤未满足，展示召唤面板
                if (viewData.ChapterRewardCfg.FullCall == SliderFullCall.Summon
                    && viewData.HeroCanSummon
                    && !viewData.TargetHeroGained)
                {
                    CopyChapterRewardSimpleLogic.Instance.ShowView();
                }
                else
                {
                    UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("306").Text);
                }
                break;
            case GeneralBoxStatus.CanGain:
                // Order matters: data and main copy views refresh first, then the summon panel
                // (opened in popup-list mode) and the reward list are queued, and
                // ExecutePopupEvent ToShow finally displays the queue.
                Action OnSucc = () => 
                {
                    //刷新UI
                    viewData.Fire();
                    MainCopyLogic.UpdateView();
                    if (viewData.ChapterRewardCfg.ModelId != 0)
                    {
                        //展示英雄召唤面板
                        CopyChapterRewardSimpleLogic.Instance.ShowView(true);
                    }
                    //展示奖励面板
                    ShowReward(mapCfg.godBoxID.ToString());
                    UIManager.Instance.ExecutePopupEvent(UISeqPopupExecuteEvent.ToShow);
                };
                //领取奖励
                RequestGainChapterReward(mapCfg.id, mapCfg.godBoxID.ToString(), OnSucc);
                break;
            // Any status other than Gained or CanGain shows tip 425.
            default:
                UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("425").Text);
                break;
        }
    }

    private void RequestGainChapterReward(int mapId,string giftId, Action OnSucc)
    {
        CopyService.MsgCopyRequest req = new CopyService.MsgCopyRequest();
        req.requestType = CopyService.ERequestType.ERT_CraftGodGiftGift;
        CopyService.GodGiftRequest giftReq = new CopyService.GodGiftRequest();
        giftReq.mapID = mapId;
        req.godGift = giftReq;
        // OnSucc runs only when the result type is ERT_GainGodGift; any other result does nothing
        // here.
        Action<int, int, CopyService.MsgCopyResponse> callback = (arg1, arg2, rsp) => 
        {
            if(rsp.eResultType == CopyService.EResultType.ERT_GainGodGift)
            {
                //执行外部回调逻辑
                OnSucc();
            }
        };
        // No network failure handler is passed, so a failed send triggers nothing from this class.
        Action<int, string> OnNetFail = null;
        var task = RequestSender.SendMessage<CopyService.MsgCopyRequest, CopyService.MsgCopyResponse>(MsgDef.Command.Copy, req, callback, OnNetFail, false);
        //等待界面弹出完成后，再发送请求
        task.SenderSeqPopupEvent = UISeqPopupExecuteEvent.Wait;
    }

    private void ShowReward(string giftId)
    {
        // Adds the reward list to the popup queue rather than showing it at once; OnSucc flushes
        // that queue afterwards.
        ActivityUtil.ShowRewardListPopUpView(giftId, toPopupList:true);
    }
}
