/*
 * Opens and refreshes the history rank reward view through one static instance that keeps the last
 * best place and history response. ShowView creates the view, and once it is ready, wires the
 * close button and fills it. UpdateView refreshes that same view and needs ShowView to have run
 * first.
 */
using GameFramework;
using UnityEngine;

public class ArenaRankRewardLogic
{
    private ArenaRankRewardView m_View;
    private int arenaMaxPlace;
    private ArenaService.ArenaHistoryResponse historyReward;
    static ArenaRankRewardLogic m_ViewLogic = new ArenaRankRewardLogic();

    public static void ShowView(int arenaMaxPlace, ArenaService.ArenaHistoryResponse historyReward)
    {
        m_ViewLogic.arenaMaxPlace = arenaMaxPlace;
        m_ViewLogic.historyReward = historyReward;
        m_ViewLogic.m_View = ArenaRankRewardView.Show(m_ViewLogic.InitView);
    }

    void InitView(ArenaRankRewardView view)
    {
        view.EvtBtnClose(() =>
        {
            if (view)
            {
                 UIManager.Instance.CloseView(view);
            }
        });
        view.UpdateView(arenaMaxPlace, historyReward, true);
    }

    public static void UpdateView(int arenaMaxPlace, ArenaService.ArenaHistoryResponse historyReward)
    {
        m_ViewLogic.arenaMaxPlace = arenaMaxPlace;
        m_ViewLogic.historyReward = historyReward;
        m_ViewLogic.m_View.UpdateView(arenaMaxPlace, historyReward, false);
    }
}
