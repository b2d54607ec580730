/*
 * Coordinates the ShenGongBao reward activity between its view, its view data and the server. Most
 * public entry points first ask CSharpFunctionToLua whether a Lua override exists; if one does,
 * they forward the call there and return. Otherwise Show opens the view with InitViewEvent, which
 * wires the buttons and registers the view for refreshes. A claim runs from OnClickGetRewardBtn
 * through the server request, then the ShowReward popup, then UpdateView, which refreshes only
 * while the view is showing.
 */
using UnityEngine;
using System.Collections.Generic;
using activityEvilBaoArrive;

public class ShenGongBaoLogic
{
    /// <summary>
    /// Shared by every view opening through the pooled instance; it keeps claimed ids and the
    /// current refresh callback.
    /// </summary>
    private ShenGongBaoViewData m_ViewData = new ShenGongBaoViewData();

    public ShenGongBaoLogic()
    {
    }

    public static ShenGongBaoLogic Instance()
    {
        return SingletonPool.Get<ShenGongBaoLogic>();
    }

    public static void Show()
    {
        if (CSharpFunctionToLua.Check("ShenGongBaoLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("ShenGongBaoLogic", "Show", new object[0]);
            return;
        }

        ShenGongBaoView.Show(Instance().InitViewEvent);
    }

    private void InitViewEvent(ShenGongBaoView view)
    {
        // Show can pass a null view, so the wiring is skipped in that case.
        if (null != view)
        {
            view.SetCloseBtnEvent(OnHideViewEvent);
            view.SetShowViewEvent(OnShowViewEvent);
            view.SetGoRechargeBtnEvent(OnGoRechargeEvent);

            // Register replaces any earlier callback, so Fire refreshes only the latest view; the
            // immediate Fire paints it once.
            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
        }
    }

    public void SaveGetedReward(int id)
    {
        m_ViewData.SaveGetedReward(id);
    }

    public List<int> GetGetedReward()
    {
        return m_ViewData.GetedReward;
    }

    public void UpdateView()
    {
        if (CSharpFunctionToLua.Check("ShenGongBaoLogic", "UpdateView"))
        {
            CSharpFunctionToLua.CallLuaFunction("ShenGongBaoLogic", "UpdateView", new object[0]);
            return;
        }

        GameFramework.View view = GameFramework.UIManager.Instance.GetView(ViewID.UI_ShenGongBao);
        // Firing only while the view is on show keeps refreshes away from a closed view's widgets.
        if (null != view && view.IsOnShowing)
        {
            m_ViewData.Fire();
        }
    }

    public static bool CheckIsOpen()
    {
        if (CSharpFunctionToLua.Check("ShenGongBaoLogic", "CheckIsOpen"))
        {
            object result = CSharpFunctionToLua.CallLuaFunction("ShenGongBaoLogic", "CheckIsOpen", new object[0]);
            return (bool)CSharpFunctionToLua.ConvertReturnValue(result, "bool");
        }

        ShenGongBaoItem activeItem = ShenGongBaoHolder.Instance.GetItem();
        // The activity counts as open while the active item still has a next sub item; null means
        // no tier is left.
        ShenGongBaoSubItem subItem = activeItem.GetNextSubItem();
        if(subItem == null)
        {
            return false;
        }
        return true;
    }

    private void OnHideViewEvent(ShenGongBaoView view)
    {
        GameFramework.UIManager.Instance.CloseView(view);
    }

    private void OnShowViewEvent(ShenGongBaoView view)
    {
    }

    private void OnGoRechargeEvent(ShenGongBaoView view)
    {
        VipLogic.Instance.ShowView(eTabVip.Recharge);
    }

    public void OnClickGetRewardBtn(string activityId, string subID)
    {
        if (CSharpFunctionToLua.Check("ShenGongBaoLogic", "OnClickGetRewardBtn"))
        {
            CSharpFunctionToLua.CallLuaFunction("ShenGongBaoLogic", "OnClickGetRewardBtn", new object[] { activityId, subID });
            return;
        }

        // An unknown subID sends no request, so the click does nothing.
        ShenGongBaoSubCfg cfg = ICfgHelper<ShenGongBaoSubCfgHelper, ShenGongBaoSubCfg>.instance.GetCfg(subID);
        if (cfg != null)
        {
            //向服务器发送领取活动
            ActivityCommonReqMsg req = new ActivityCommonReqMsg();
            req.reqType = RequestType.TAKE_GIFT;
            req.activityId = activityId;
            req.subItemId = subID;
            // The reward popup is shown only from the send callback.
            NetMsg_ShenGongBao.Send(req, () =>
            {
                ShowReward(subID);
            });
        }
    }

    public void ShowReward(string cfgId)
    {
        if (CSharpFunctionToLua.Check("ShenGongBaoLogic", "ShowReward"))
        {
            CSharpFunctionToLua.CallLuaFunction("ShenGongBaoLogic", "ShowReward", new object[] { cfgId });
            return;
        }

        List<TagItemInfo> rewardItemList = ICfgHelper<ShenGongBaoSubCfgHelper, ShenGongBaoSubCfg>.instance.GetCfgReward(cfgId);
        if (null == rewardItemList)
        {
            GameDebug.LogError ("获取奖励数据为空。。。");
            return;
        }
        // Closing the popup calls UpdateView so the part items pick up the claimed state.
        ShowRewardLogic.ShowRewardView (CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.Common, rewardItemList,true, string.Empty, () =>
        {
            UpdateView();
        },true);
    }
}
