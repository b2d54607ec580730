/*
 * Runs the chest reward popup as a singleton. ShowView stores the chosen box config and opens the
 * popup, and the popup's init hands it getters for the main activity data and for that config.
 * Claiming a chest sends a TakeBox request; on success it shows the box's rewards, fires the main
 * activity data and redraws the popup. ShowView and RequestOpenChest hand off to Lua when an
 * override exists.
 */
using System;
using GameFramework;
using limitHeroType;

public class ActivityLimitHeroRewardLogic
{
    private ActivityLimitHeroBoxCfg boxCfg;
    public static ActivityLimitHeroRewardLogic Instance
    {
        get { return SingletonPool.Get<ActivityLimitHeroRewardLogic>(); }
    }

    public void ShowView(ActivityLimitHeroBoxCfg boxCfg)
    {
        if (CSharpFunctionToLua.Check("ActivityLimitHeroRewardLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("ActivityLimitHeroRewardLogic", "ShowView", boxCfg);
            return ;
        }
        // The config is stored in a field because InitView runs later as a callback and reads it
        // through the getter it passes to the view.
        this.boxCfg = boxCfg;
        ActivityLimitHeroRewardView.ShowView(InitView);
    }

    private void InitView(View view)
    {
        var mView = view as ActivityLimitHeroRewardView;
        mView.SetGetViewDataFunc(() =>
        {
            return ActivityLimitHeroLogic.Instance.GetViewData();
        });

        mView.SetGetBoxCfgFunc(() => { return boxCfg;});
        mView.SetBtnCloseEvt();
        mView.UpdateView();
    }

    /// <summary>
    /// The popup is looked up by its ID, and this method is called only after a successful claim.
    /// </summary>
    void FireData()
    {
        var viewRef = UIManager.Instance.GetView(ViewID.UI_LimitHeroChest);
        var mView = viewRef as ActivityLimitHeroRewardView;
        mView.UpdateView();
    }

    public void RequestOpenChest(ActivityLimitHeroBoxCfg cfg)
    {
        if (CSharpFunctionToLua.Check("ActivityLimitHeroRewardLogic", "RequestOpenChest"))
        {
            CSharpFunctionToLua.CallLuaFunction("ActivityLimitHeroRewardLogic", "RequestOpenChest", cfg);
            return ;
        }
        ActivityCommonReqMsg msg = new limitHeroType.ActivityCommonReqMsg();
        msg.reqType = RequestType.TakeBox;
        msg.boxCfgId = cfg.Id;
        Action<int, int, ActivityCommonRspMsg> msgCallback = (int arg1, int arg2, ActivityCommonRspMsg rsp) =>
        {
            if (rsp.isSuccess)
            {
                ActivityUtil.ShowRewardListPopUpView(cfg.Rewards.ToString(), false);
                ActivityLimitHeroLogic.Instance.FireData();
                FireData();
            }
            else
            {
                UIMsgTips.Show(rsp.tipMsg);
            }
        };
        Action<int, string> errorCallback = null;
        RequestSender.SendMessage(MsgDef.Command.CS_REQUEST_LIMIT_HERO, msg, msgCallback, errorCallback, false);
    }
    
}
