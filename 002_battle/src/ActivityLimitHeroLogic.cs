/*
 * Controls the limited hero activity screen as a singleton that owns one
 * ActivityLimitHeroViewData. That data is registered with the view, shared with the reward popup
 * through GetViewData, and pushed out with Fire. Opening the view wires the buy, refresh, switch
 * and close buttons, sends a red point request and a rank request, then fires the data. A purchase
 * checks gold and sends a gamble request; on success it shows the rewards, with heroes first
 * through the gain hero screen, fires the data and fetches the rank again. Each public entry point
 * first checks for a Lua override and, when one exists, calls it instead of the C# path.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NSGameData;
using limitHeroType;
using GameFramework;
using RedPointService;

public class ActivityLimitHeroLogic
{
    private ActivityLimitHeroViewData viewData = new ActivityLimitHeroViewData();

    public static ActivityLimitHeroLogic Instance
    {
        get { return SingletonPool.Get<ActivityLimitHeroLogic>(); }
    }

    public void ShowView()
    {
        if (CSharpFunctionToLua.Check("ActivityLimitHeroLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("ActivityLimitHeroLogic", "ShowView");
            return ;
        }
        ActivityLimitHeroView.ShowView(InitView);
    }

    private void InitView(View view)
    {
        // InitView does nothing when it is given no view.
        if (view == null)
        {
            return;
        }
        var mView = view as ActivityLimitHeroView;
        // UpdateView is registered before the Fire at the end of this method, so that Fire reaches
        // this view.
        viewData.Register(mView.UpdateView);
        mView.SetGetViewDataAction(() =>
        {
            return viewData;
        });
        mView.SetBtnBuyOneEvt(() => { RequestBuyHero(limitHeroType.GambleType.SINGLE); });
        mView.SetBtnBuyTenEvt(() => { RequestBuyHero(limitHeroType.GambleType.TEN); });
        mView.SetBtnRefreshEvt(RequestScoreRankInfo);
        mView.SetBtnCloseEvt();
        mView.SetBtnLeftEvt(SwithHero);
        ActivityShowed();
        RequestScoreRankInfo();
        viewData.Fire();
    }

    private void SwithHero()
    {
        viewData.SwithHero();
        // The view is looked up by its ID each time, because this class keeps no reference to it.
        var mView = UIManager.Instance.GetView(ViewID.UI_LimitHero) as ActivityLimitHeroView;
        mView.SetHeroModel(viewData);
    }

    private void RefreshRankScore()
    {
        var mView = UIManager.Instance.GetView(ViewID.UI_LimitHero) as ActivityLimitHeroView;
        mView.RefreshScoreRank(viewData);
    }

    private void RequestBuyHero(limitHeroType.GambleType gt)
    {
        // SINGLE uses the sync item's GetBuyOneCost, and any other gamble type, here TEN, uses
        // Tencost from the config. For example, with 5000 gold and a ten pull costing 2800, the
        // check passes and the request is sent.
        int needMoney = gt == GambleType.SINGLE
            ? viewData.SynItem.GetBuyOneCost
            : viewData.SynItem.Cfg.Tencost;
        // When gold is below the cost, no request goes out, and checkEnoughByType is given the
        // full cost.
        if (NSGameData.GameData.MainRole.Gold < needMoney)
        {
            GameUtil.checkEnoughByType(eSpecialItemId.Gold, needMoney);
            return;
        }

        ActivityCommonReqMsg msg = new ActivityCommonReqMsg();
        msg.reqType = limitHeroType.RequestType.GAMBLE;
        msg.gambleType = gt;
        Action<int, int, limitHeroType.ActivityCommonRspMsg> msgCallback = (arg1, arg2, rsp) =>
        {
            // A success that carries no reward list falls through to the else branch and shows
            // tipMsg.
            if (rsp.isSuccess && rsp.gamebleReward != null)
            {
                ShowReward(rsp.gamebleReward);
                viewData.Fire();
                RequestScoreRankInfo();
            }
            else
            {
                UIMsgTips.Show(rsp.tipMsg);
            }
        };
        Action<int, string> errCallback = null;
        RequestSender.SendMessage(MsgDef.Command.CS_REQUEST_LIMIT_HERO, msg, msgCallback, errCallback, false);
    }

    private void ShowReward(List<limitHeroType.GamebleReward> rewards)
    {
        List<TagItemInfo> items;
        List<string> heroList;
        GenReward(rewards, out items, out heroList);

        // The flag says whether the reward view joins the popup list. It is true when the gain
        // hero screen runs first and false when the rewards show directly.
        var ShowReward = new Action<bool>((toPopUpList) =>
        {
            ShowRewardLogic.ShowRewardView(
            CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.GeneralActivity,
            items, true, string.Empty, null, true, null, true, false, null, toPopUpList);
        });

        // This is the follow-up handed to the gain hero screen: it queues the reward view in the
        // popup list, then fires the ToShow popup event.
        var showReward = new Action(() =>
        {
            ShowReward.Invoke(true);
            UIManager.Instance.ExecutePopupEvent(UISeqPopupExecuteEvent.ToShow);
        });

        // If at least one hero is among the rewards, the hero screen runs before the item list;
        // otherwise the list shows at once.
        if (heroList.Count > 0)
        {
            GainHeroLogic.Instance.ShowGainHeroes(heroList, showReward);
        }
        else
        {
            ShowReward.Invoke(false);
        }
    }

    private void GenReward(List<limitHeroType.GamebleReward> rewards, out List<TagItemInfo> items, out List<string> heroList)
    {
        items = new List<TagItemInfo>();
        heroList = new List<string>();
        // Each reward id is parsed as an int. An id that does not parse leaves itemId at 0 and is
        // looked up as a role template id; a match is added as a hero item using its modelId and
        // starLevel, and it is also added to heroList. For example, "1001" becomes item 1001. An
        // id that matches no role, or that parses to 0 and finds no role, is dropped.
        for (int i = 0; i < rewards.Count; i++)
        {
            var tmp = rewards[i];
            int itemId = 0;
            int.TryParse(tmp.rewardId, out itemId);
            if (itemId == 0)
            {
                var hero = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByTemplateID(tmp.rewardId);
                if (hero != null)
                {
                    heroList.Add(tmp.rewardId);
                    var heroTmp = new TagItemInfo(hero.modelId, tmp.rewardNum);
                    heroTmp.star = hero.starLevel;
                    heroTmp.isHero = true;
                    items.Add(heroTmp);
                }
            }
            else
            {
                var itemTmp = new TagItemInfo(itemId, tmp.rewardNum);
                items.Add(itemTmp);
            }
        }
    }

    private void RequestScoreRankInfo()
    {
        var msg = new ActivityCommonReqMsg();
        msg.reqType = limitHeroType.RequestType.VIEW_RANK;
        Action<int, int, limitHeroType.ActivityCommonRspMsg> msgCallback = (arg1, arg2, rsp) =>
        {
            if (rsp.isSuccess && rsp.record != null)
            {
                // The rank record is stored in the shared data, and then only the score and rank
                // part of the open screen is redrawn.
                viewData.ScoreRank = rsp.record;
                RefreshRankScore();
            }
            else
            {
                UIMsgTips.Show(rsp.tipMsg);
            }
        };
        Action<int, string> errCallback = null;
        RequestSender.SendMessage(MsgDef.Command.CS_REQUEST_LIMIT_HERO, msg, msgCallback, errCallback, true);
    }

    public bool IsOpen()
    {
        if (CSharpFunctionToLua.Check("ActivityLimitHeroLogic", "IsOpen"))
        {
            var b = CSharpFunctionToLua.CallLuaFunction("ActivityLimitHeroLogic", "IsOpen");
            return (bool)CSharpFunctionToLua.ConvertReturnValue(b, "bool");
        }
        // Without sync data, the activity counts as closed.
        if (viewData.SynItem == null)
            return false;
        return viewData.SynItem.Open();
    }

    private void ActivityShowed()
    {
        if (viewData.SendRedPoint) //红点只发送一次
           return ;
        var msg = new RedPointServiceRequest();
        msg.reqType = RedPointService.RequestType.SetSetuped;
        msg.id = CONFIG_RedPoint.RedPointMap.GetRedPointTypeByIndex(52);
        // extraInfo carries the sync item's config id, so SynItem must already be set when the
        // view opens.
        msg.extraInfo = viewData.SynItem.CfgId;
        // The response is ignored.
        Action<int, int, RedPointServiceResponse> msgCallback = (arg1, arg2, resp) => { };
        RequestSender.SendMessage(MsgDef.Command.CS_COMMAND_REDPOINT, msg, msgCallback, null, true);
    }

    public ActivityLimitHeroViewData GetViewData()
    {
        if (CSharpFunctionToLua.Check("ActivityLimitHeroLogic", "GetViewData"))
        {
            var b = CSharpFunctionToLua.CallLuaFunction("ActivityLimitHeroLogic", "GetViewData");
            return (ActivityLimitHeroViewData)CSharpFunctionToLua.ConvertReturnValue(b, "ActivityLimitHeroViewData");
        }
        // The reward popup reads its data through this method, so it sees the same instance as the
        // main screen unless Lua overrides it.
        return viewData;
    }

    public void FireData()
    {
        if (CSharpFunctionToLua.Check("ActivityLimitHeroLogic", "FireData"))
        {
            CSharpFunctionToLua.CallLuaFunction("ActivityLimitHeroLogic", "FireData");
            return ;
        }
        // The chest reward logic calls this after a successful claim so that the main screen
        // redraws.
        viewData.Fire();
    }
}
