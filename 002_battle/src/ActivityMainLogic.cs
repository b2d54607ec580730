/*
 * Controller singleton for the activity page, fetched through SingletonPool. Most public members
 * first ask CSharpFunctionToLua.Check whether a Lua function of the same name exists under
 * "ActivityMainLogic". If it does, they pass their arguments to Lua and return its result;
 * otherwise they run the C# body. Show checks that activities are open and that the requested one
 * is among them, stores it as current and opens ActivityMainView. The reward and purchase requests
 * send typed messages, and their callbacks show rewards and call UpdateView so an open page
 * reflects the new data. CurActiId is the selection read and written by ActivityMainView and
 * ActivityLeftBtn.
 */
using activity;
using activityDailyDiscountType;
using activityDailyType;
using activityVitalityType;
using GameFramework;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 兑换活动页面逻辑
/// </summary>
public class ActivityMainLogic
{
    private ActivityMainViewData viewData;

    /// <summary>
    /// This is the C# copy of the selected activity id, used whenever Lua does not override the
    /// property.
    /// </summary>
    private string curActiId;

    public ActivityMainLogic()
    {

    }

    public string CurActiId
    {
        get
        {
            // When Lua supplies the getter, its value is returned and the C# field is not read.
            if (CSharpFunctionToLua.Check("ActivityMainLogic", "GetCurActiId"))
            {
                object luaResult = CSharpFunctionToLua.CallLuaFunction("ActivityMainLogic", "GetCurActiId", new object[0]);
                return (string)CSharpFunctionToLua.ConvertReturnValue(luaResult, "string");
            }
            return curActiId;
        }
        // The value is passed to Lua, so Lua and C# are each told separately; curActiId is
        // always updated here as well.
        set
        {
            if (CSharpFunctionToLua.Check("ActivityMainLogic", "SetCurActiId"))
            {
                CSharpFunctionToLua.CallLuaFunction("ActivityMainLogic", "SetCurActiId", new object[] { value });
            }
            curActiId = value;
        }
    }

    public static ActivityMainLogic Instance
    {
        get
        {
            return SingletonPool.Get<ActivityMainLogic>();
        }
    }

    /// <summary>
    /// 显示活动页面
    /// </summary>
    /// <param name="targetActiId">默认展示的活动Id 如果为空，则展示第一个活动</param>
    public void Show(string targetActiId = "")
    {
        if (CSharpFunctionToLua.Check("ActivityMainLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("ActivityMainLogic", "Show", new object[] { targetActiId });
            return;
        }
        // The checks run in order: the first rejects when nothing is open, the second rejects a
        // specific id that is not open. Each shows a configured tip and leaves the page closed.
        if (!CheckHasActivityOpen())
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("244").Text);
            return;
        }
        if (!CheckSpecifyActivityOpen(targetActiId))
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("245").Text);
            return;
        }

        // This writes the field rather than the property, so Lua's SetCurActiId is not called
        // here. An empty id stays empty until ActivityMainView.UpdateItemView replaces it with the
        // first open activity.
        curActiId = targetActiId;

        // viewInitFunc runs on the shown view to wire its close button.
        ActivityMainView.Show(viewInitFunc);
    }

    public bool CheckHasActivityOpen()
    {
        if (CSharpFunctionToLua.Check("ActivityMainLogic", "CheckHasActivityOpen"))
        {
            object luaResult = CSharpFunctionToLua.CallLuaFunction("ActivityMainLogic", "CheckHasActivityOpen", new object[0]);
            return (bool)CSharpFunctionToLua.ConvertReturnValue(luaResult, "bool");
        }

        // The page can open as long as ActivityOpenItems returns at least one item.
        List<IActivityItem> items = ActivityOpenItems.GetOpenItems();

        if (items.Count == 0)
        {
            return false;
        }

        return true; 
    }

    public bool CheckSpecifyActivityOpen(string targetActiId)
    {
        if (CSharpFunctionToLua.Check("ActivityMainLogic", "CheckSpecifyActivityOpen"))
        {
            object luaResult = CSharpFunctionToLua.CallLuaFunction("ActivityMainLogic", "CheckSpecifyActivityOpen", new object[] { targetActiId });
            return (bool)CSharpFunctionToLua.ConvertReturnValue(luaResult, "bool");
        }

        // A null or empty id means no specific target, so it is accepted and the view later falls
        // back to the first open activity.
        if (string.IsNullOrEmpty(targetActiId))
        {
            return true;
        }

        List<IActivityItem> items = ActivityOpenItems.GetOpenItems();

        for (int i = 0; i < items.Count; ++i)
        {
            // For example, with open ids "5" and "9", target "9" matches at i = 1 and returns
            // true, while "7" ends the loop and returns false.
            if (items[i].CfgId.Equals(targetActiId))
            {
                return true;
            }
        }

        return false;
    }

    private void viewInitFunc(ActivityMainView view)
    {
        if (view == null)
            return;

        view.OnBtnCloseClick(() =>
        {
            // A Unity object tests false once destroyed, so a click arriving after the view is
            // gone does not try to close it.
            if (view)
            {
                UIManager.Instance.CloseView(view);
            }
        });
    }

    public void UpdateView()
    {
        if (CSharpFunctionToLua.Check("ActivityMainLogic", "UpdateView"))
        {
            CSharpFunctionToLua.CallLuaFunction("ActivityMainLogic", "UpdateView", new object[0]);
            return;
        }

        // Only a view that UIManager currently holds is refreshed; with no view, nothing happens.
        ActivityMainView view = UIManager.Instance.GetView(ViewID.ActivityMain) as ActivityMainView;
        if (view)
        {
            view.UpdateWhenDataChange();
        }
    }

    public void SendGainReq(string actiId, string actiSubId, string giftId)
    {
        if (CSharpFunctionToLua.Check("ActivityMainLogic", "SendGainReq"))
        {
            CSharpFunctionToLua.CallLuaFunction("ActivityMainLogic", "SendGainReq", new object[] { actiId, actiSubId, giftId });
            return;
        }

        // General activities take their gift through the activity namespace message sent on
        // REQUEST_ACTIVITY_INFO.
        activity.ActivityCommonReqMsg reqMsg = new activity.ActivityCommonReqMsg
        {
            reqType = activity.RequestType.TAKE_GIFT,
            activityId = actiId,
            subItemId = actiSubId
        };

        System.Action<int, int, activity.ActivityCommonRspMsg> cb = (arg1, arg2, resp) =>
        {
            // Only a successful response shows the reward and refreshes; otherwise the callback
            // does nothing.
            if (resp.isSuccess)
            {
                ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.DailyGift, giftId);

                UpdateView();

                return;
            }
        };

        RequestSender.SendMessage<activity.ActivityCommonReqMsg, activity.ActivityCommonRspMsg>(MsgDef.Command.REQUEST_ACTIVITY_INFO, reqMsg, cb);
    }

    public void SendGainReqDaily(string actiId, string actiSubId, string giftId)
    {
        if (CSharpFunctionToLua.Check("ActivityMainLogic", "SendGainReqDaily"))
        {
            CSharpFunctionToLua.CallLuaFunction("ActivityMainLogic", "SendGainReqDaily", new object[] { actiId, actiSubId, giftId });
            return;
        }

        // Daily activities build the same TAKE_GIFT request through their own helper and message
        // types, with the same success handling.
        activityDailyType.ActivityCommonReqMsg reqMsg = NetMsg_ActivityDailyType.getCommonReqMsg(activityDailyType.RequestType.TAKE_GIFT);
        reqMsg.activityId = actiId;
        reqMsg.subItemId = actiSubId;

        Action<activityDailyType.ActivityCommonRspMsg> cb = (resp) =>
        {
            if (resp.isSuccess)
            {
                ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.DailyGift, giftId);
                UpdateView();
                return;
            }
        };

        NetMsg_ActivityDailyType.Send(reqMsg, cb);
    }

    public void SendGainReqVitalityType(string actiId, string actiSubId, string giftId)
    {
        if (CSharpFunctionToLua.Check("ActivityMainLogic", "SendGainReqVitalityType"))
        {
            CSharpFunctionToLua.CallLuaFunction("ActivityMainLogic", "SendGainReqVitalityType", new object[] { actiId, actiSubId, giftId });
            return;
        }

        // Vitality activities use the same TAKE_GIFT flow through the vitality helper.
        activityVitalityType.ActivityCommonReqMsg reqMsg = NetMsg_ActivityVitalityType.getCommonReqMsg(activityVitalityType.RequestType.TAKE_GIFT);
        reqMsg.activityId = actiId;
        reqMsg.subItemId = actiSubId;

        Action<activityVitalityType.ActivityCommonRspMsg> cb = (resp) =>
        {
            if (resp.isSuccess)
            {
                ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.DailyGift, giftId);
                UpdateView();
                return;
            }
        };

        NetMsg_ActivityVitalityType.Send(reqMsg, cb);
    }

    public void SendOpenBoxVitalityType(string cfgId, string gifId)
    {
        if (CSharpFunctionToLua.Check("ActivityMainLogic", "SendOpenBoxVitalityType"))
        {
            CSharpFunctionToLua.CallLuaFunction("ActivityMainLogic", "SendOpenBoxVitalityType", new object[] { cfgId, gifId });
            return;
        }

        // An OPEN_BOX request carries cfgId in boxId; no activityId or subItemId is set.
        activityVitalityType.ActivityCommonReqMsg reqMsg = NetMsg_ActivityVitalityType.getCommonReqMsg(activityVitalityType.RequestType.OPEN_BOX);
        reqMsg.boxId = cfgId;

        Action<activityVitalityType.ActivityCommonRspMsg> cb = (resp) =>
        {
            if (resp.isSuccess)
            {
                ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.DailyGift, gifId);
                UpdateView();
                return;
            }
        };

        NetMsg_ActivityVitalityType.Send(reqMsg, cb);
    }

    /// <summary>
    /// 每日折扣活动页面点击购买
    /// </summary>
    /// <param name="item"></param>
    /// <param name="subItem"></param>
    public void ActivityDailyDiscountTypeBuyItem(ActivityDailyDiscountTypeItem item, ActivityDailyDiscountTypeSubItem subItem)
    {
        if (CSharpFunctionToLua.Check("ActivityMainLogic", "ActivityDailyDiscountTypeBuyItem"))
        {
            CSharpFunctionToLua.CallLuaFunction("ActivityMainLogic", "ActivityDailyDiscountTypeBuyItem", new object[] { item, subItem });
            return;
        }

        Action cb = () => 
        {
            // The goods are looked up inside the callback, so they are resolved only when BuyItem
            // invokes it. They are shown as a one-element list before the page refreshes.
            ActivityCfgGoods goods = subItem.Cfg.GetCfgGood(item);
            List<ActivityCfgGoods> goodsList = new List<ActivityCfgGoods>();
            goodsList.Add(goods);
            ActivityUtil.ShowRewardListPopUpView(goodsList, false);

            UpdateView();
        };
        // Both config ids are sent as strings.
        NetMsg_ActivityDailyDiscountType.BuyItem(item.CfgId.ToString(), subItem.CfgId.ToString(), cb);
    }


    /// <summary>
    /// 买月卡请求
    /// </summary>
    public void BuyMonthCardReq(int chargeType, string firendId = null)
    {
        if (CSharpFunctionToLua.Check("ActivityMainLogic", "BuyMonthCardReq"))
        {
            CSharpFunctionToLua.CallLuaFunction("ActivityMainLogic", "BuyMonthCardReq", new object[] { chargeType, firendId });
            return;
        }

        // Charge data is requested first; the config lookup and payment run only inside its
        // callback.
        VipLogic.Instance.RequireChargeData(obj =>
        {
            ChargeCfg chargeCfg = ChargeCfgDataManager.Instance.GetChargeCfg(chargeType);

            // A missing charge config logs an error and starts no payment.
            if (chargeCfg == null)
            {
                GameDebug.LogError("找不到充值配置表");
                return;
            }

            // The quantity is fixed at 1; firendId is passed through and stays null when the
            // caller omits it.
            BaseChargeHandler.Instance.DoCharge(chargeCfg.Id, chargeCfg.ProductName, chargeCfg.ProductDesc, chargeCfg.MoneyCount, 1, chargeCfg.ChannelItemId, chargeCfg.IOSPayment, firendId);
        });
    }
}
