/*
 * Drives a popup that exchanges a common soul item for one hero's soul stones. ShowView first
 * defers to a Lua override when one is registered. Otherwise it resets the shared
 * CommonSoulViewData and opens CommonSoulView with InitEvent, which binds the buttons and gives
 * the view that same data object. Button handlers keep ChoiceNum within its limits and raise
 * UIEventMgr events that the view listens for. ClickChange sends the exchange request, and on
 * success the count is reset and ExchangeSucc is raised.
 */
using GameFramework;
using NSGameData;
using UnityEngine;

public partial class  CommonSoulLogic
{

    public static CommonSoulLogic Instance
    {
        get { return SingletonPool.Get<CommonSoulLogic>(); }
    }

    /// <summary>
    /// One data object is reused across openings, and the view holds a reference to this same
    /// instance.
    /// </summary>
    CommonSoulViewData viewData = new CommonSoulViewData();

    public void ShowView(int heroModelId)
    {
        if (CSharpFunctionToLua.Check("CommonSoulLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("CommonSoulLogic", "ShowView", new object[] { heroModelId });
            return;
        }
        InitViewData(heroModelId);
        CommonSoulView.ShowView(InitEvent);
    }

    private void InitViewData(int heroModelId)
    {
        viewData.HeroModelId = heroModelId;
        // Each opening starts the count at MinLimit, which is 0.
        viewData.ChoiceNum = viewData.MinLimit;
    }

    private void InitEvent(View activeView)
    {
        CommonSoulView view = activeView as CommonSoulView;
        view.ClickClose(() =>
        {          
            UIManager.Instance.CloseView(ViewID.UI_CommonSoul);
        });
        view.ClickAdd(ClickAdd);
        view.ClickMinus(ClickMinus);
        view.ClickChange(ClickChange);
        view.ClickMax(ClickMax);
        view.SetViewData(viewData);
        // Raised after SetViewData so the view draws from the new data.
        UIEventSystem.UIEventMgr.Raise(CommonSoulEvents.UpdateView.ToString(), null);
    }

    //计算出最大兑换的次数
    private int CalMaxExhangeCount()
    {
        int ownNum = GameData.Instance.GetItemCountByModelId(viewData.CommonSoulId);
        int rate = ExchangeRateHelper.instance.GetExchangeRate(viewData.HeroSoulId);

        // No owned items or no configured rate gives MinLimit. Example: 250 owned at rate 20 gives
        // 12; 5000 owned at rate 10 gives 500, capped to 99.
        if (ownNum == 0 || rate == 0)
        {
            return viewData.MinLimit;
        }
        int tradeCount = ownNum / rate;
        if (tradeCount > viewData.MaxLimit)
        {
            return viewData.MaxLimit; 
        }
        else if(tradeCount < viewData.MinLimit)
        {
            return viewData.MinLimit;
        }
        return tradeCount;
    }

    private void ClickAdd()
    {
        // At MaxLimit the click is ignored silently; at the affordable limit a tip is shown
        // instead.
        if (viewData.ChoiceNum >= viewData.MaxLimit)
        {
            return;
        }
        if (viewData.ChoiceNum >= CalMaxExhangeCount())
        {
            UIMsgTips.Show(ChineseCfgHelper.instance.GetString("CommonSoul_Max"));
            return;
        }
        viewData.ChoiceNum++;
        UIEventSystem.UIEventMgr.Raise(CommonSoulEvents.UpdateCount.ToString(), null);
    }

    private void ClickMinus()
    {
        if (viewData.ChoiceNum <= viewData.MinLimit)
        {
            return;
        }
        viewData.ChoiceNum--;
        UIEventSystem.UIEventMgr.Raise(CommonSoulEvents.UpdateCount.ToString(), null);
    }

    private void ClickMax()
    {
        // Jumps straight to the affordable maximum, with the same two stop checks as ClickAdd.
        int maxNum = CalMaxExhangeCount();
        if (viewData.ChoiceNum >= viewData.MaxLimit)
        {
            return;
        }
        if (viewData.ChoiceNum >= maxNum)
        {
            UIMsgTips.Show(ChineseCfgHelper.instance.GetString("CommonSoul_Max"));
            return;
        }
        viewData.ChoiceNum = maxNum;
        UIEventSystem.UIEventMgr.Raise(CommonSoulEvents.UpdateCount.ToString(), null);
    }


    //兑换
    private void ClickChange()
    {
        // A zero count is refused with a tip and no request is sent.
        if (viewData.ChoiceNum == 0)
        {
            UIMsgTips.Show(ChineseCfgHelper.instance.GetString("CommonSoul_Zero"));
            return;
        }
        RequestCommonSoulChange();
    }

    private void RequestCommonSoulChange()
    {
        var req = new CommonSoulService.CommonSoulRequest();
        req.requestType = CommonSoulService.RequestType.exchange;
        // HeroSoulId is looked up from role config on each read.
        req.soulItemId = (uint)viewData.HeroSoulId;
        req.exchangeCount = (uint)viewData.ChoiceNum;
        RequestSender.SendMessage<CommonSoulService.CommonSoulRequest, CommonSoulService.CommonSoulResponse>(MsgDef.Command.COMMONSOUL_REQ, req, (cmdId, seqId, rsp) =>
        {
            if (rsp.resultType == CommonSoulService.ResultType.success)
            {
                // On failure with an empty tips string nothing is shown and the count stays
                // unchanged.
                viewData.ResetNum();
                UIEventSystem.UIEventMgr.Raise(CommonSoulEvents.ExchangeSucc.ToString(), null);
            }
            else if (!string.IsNullOrEmpty(rsp.tips))
            {
                UIMsgTips.Show(rsp.tips);
            }
        });
    }
}
