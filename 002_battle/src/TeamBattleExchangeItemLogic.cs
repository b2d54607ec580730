/*
 * Drives the exchange-detail popup for one store entry. Show fills the shared view data with the
 * entry, the owned count and a starting count of 1, then opens the view and wires its buttons. The
 * add, reduce and max buttons keep the count within 1 to 99, and Fire pushes each new state to the
 * view's UpdateView. Buy checks the total cost against the player's score and sends the purchase.
 * On reply it closes the popup, shows the reward and refreshes the exchange list.
 */
using UnityEngine;
using teamBattle;
using System.Collections.Generic;
using GameFramework;
using Table;

public class TeamBattleExchangeItemLogic
{
    /// <summary>
    /// Reused across every Show; SetViewData overwrites its fields instead of a new object being
    /// made.
    /// </summary>
    private TeamBattleExchangeItemViewData m_ViewData = new TeamBattleExchangeItemViewData();

    public static TeamBattleExchangeItemLogic Instance()
    {
        return SingletonPool.Get<TeamBattleExchangeItemLogic>();
    }

    public static void Show(TeamStoreCfg data, int costId)
    {
        // If a Lua override is registered for Show, it takes over and the C# path below is
        // skipped.
        if (CSharpFunctionToLua.Check("TeamBattleExchangeItemLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("TeamBattleExchangeItemLogic", "Show", new object[] { data, costId });
            return;
        }

        // The data is filled before the view opens, so the first Fire in InitViewEvent already has
        // the entry and a count of 1.
        Instance().SetViewData(data, costId);
        TeamBattleExchangeItemView.show(Instance().InitViewEvent);
    }

    private void InitViewEvent(TeamBattleExchangeItemView view)
    {
        // The view may be null here, and this may run twice for one opening. Register builds a new
        // monitor each time, so a second call replaces the update binding rather than stacking it.
        if (view)
        {
            view.SetViewHideEvent(OnHideViewEvent);
            view.SetShowViewEvent(OnShowViewEvent);

            view.SetAddEvent(OnClickAddEvent);
            view.SetReduceEvent(OnClickReduceEvent);
            view.SetMaxEvent(OnClickMaxEvent);
            view.SetBuyEvent(OnClickBuyEvent);            

            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
        }
    }

    private void OnClickReduceEvent()
    {
        int count = m_ViewData.ExchangeCount;
        // The lower bound is 1: a count of 5 becomes 4, and a count of 1 stays 1.
        count = count > 1 ? count - 1 : count;
        m_ViewData.SetCostData(count);
        m_ViewData.Fire();
    }

    private void OnClickAddEvent()
    {
        int count = m_ViewData.ExchangeCount;
        // The upper bound is 99: 98 becomes 99, and 99 stays 99.
        count = count < 99 ? count + 1 : count;
        m_ViewData.SetCostData(count);
        m_ViewData.Fire();
    }

    private void OnClickMaxEvent()
    {
        // Jumps to the cap without looking at the score; an unaffordable total is caught when Buy
        // is pressed.
        m_ViewData.SetCostData(99);
        m_ViewData.Fire();
    }

    private void OnClickBuyEvent(TeamBattleExchangeItemView view)
    {

        var myInte = UserTeamBattleDataHolder.Instance.get();
        int myIntegral = myInte.Score;
        // TotalCost is the count times the entry's Score. For example, 3 items at 20 cost 60 and
        // are refused when the score is below 60.
        if (m_ViewData.TotalCost > myIntegral)
        {
            var teamcount = CodeChineseHelper.instance.GetCfg("978").Text;
            UIMsgTips.Show(teamcount);
            return;
        }

        TeamBattleReqMsg req = new TeamBattleReqMsg();
        req.reqType = TBRequestType.TeamReqBuyGoods;
        req.rewardID = m_ViewData.ItemInfo.Id.ToString();
        req.count = m_ViewData.ExchangeCount;
        // The callback reads m_ViewData when the reply arrives, so the count and entry used for
        // the reward are whatever the view data holds at that moment.
        NetMsg_TeamBatlle.SendBuyGoods(req, () =>
        {
            if (view)
            {
                UIManager.Instance.CloseView(view); 
            }
            List<TagItemInfo> rewards = new List<TagItemInfo>();
            TagItemInfo info = new TagItemInfo();
            info.itemID = m_ViewData.ItemInfo.GoodsId;
            // The reward quantity is the count times GoodsNumber: 3 exchanges of a 5-piece entry
            // show 15.
            info.itemNum = m_ViewData.ExchangeCount * m_ViewData.ItemInfo.GoodsNumber;
            rewards.Add(info);
            ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.Common,rewards,true,string.Empty,null,true);

            // Refreshes the exchange list, which reads the score again so the new balance is
            // shown.
            TeamBattleExchangeLogic.Instance().UpdateView();
        });
    }

    private void SetViewData(TeamStoreCfg data, int costId)
    {
  
        BaseItemCfg itemcfg = ItemCfgHelper.instance.GetConfig(data.GoodsId);
        // With no item config, a tip is shown and nothing is stored; Show still goes on to open
        // the view afterwards.
        if(itemcfg == null)
        {
            UIMsgTips.Show("没有id为:" + data.GoodsId + "的数据");
            return;          
        }
        // The owned count is read once here and is not refreshed while the popup stays open.
        int owen = NSGameData.GameData.Instance.GetItemCountByModelId(data.GoodsId);
        m_ViewData.SetViewData(data, data.Name, owen,itemcfg.description, itemcfg.quality, costId);
        m_ViewData.SetCostData(1);
    }

    private void OnShowViewEvent(TeamBattleExchangeItemView view)
    {
    }

    private void OnHideViewEvent(TeamBattleExchangeItemView view)
    {
        UIManager.Instance.CloseView(view);
    }
}
