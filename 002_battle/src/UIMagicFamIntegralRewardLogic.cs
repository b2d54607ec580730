/*
 * Drives the score reward popup. Show opens the view unless a Lua override takes the call.
 * InitViewEvent wires the close and press handlers, registers the view's UpdateView on m_viewData,
 * loads the milestone configs and the player's earned scores and rewards, and fires one refresh.
 * The static UpdateView later reloads only the earned data and fires again, so it relies on a
 * Register made by an earlier InitViewEvent.
 */
using System.Collections.Generic;
using GameFramework;
using magicSecret;

public class UIMagicFamIntegralRewardLogic
{
    UIMagicFamIntegralRewardViewData m_viewData = new UIMagicFamIntegralRewardViewData();

    public UIMagicFamIntegralRewardLogic()
    {
    }

    public static UIMagicFamIntegralRewardLogic Instance()
    {
        return SingletonPool.Get<UIMagicFamIntegralRewardLogic>();
    }

    public static void Show()
    {
        if(CSharpFunctionToLua.Check("UIMagicFamIntegralRewardLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamIntegralRewardLogic", "Show");
            return;
        }
        UIMagicFamIntegralRewardView.show(Instance().InitViewEvent);
    }

    /// <summary>
    /// The view's show can reach this both through the ShowView callback and directly, so it may
    /// run more than once; each run re-registers and refreshes the same shared data.
    /// </summary>
    void InitViewEvent(UIMagicFamIntegralRewardView view)
    {
        if (view)
        {
            view.SetHideEvent(Instance().Hide);
            view.SetCalculationShowEvent(Instance().ShowCalculationFormalu);
            m_viewData.Register(view.UpdateView);
            setScoreRewards();
            setGotAndRewards();
            m_viewData.Fire();
        }
    }

    private void Hide(UIMagicFamIntegralRewardView view)
    {
        if (view)
        {
            UIManager.Instance.CloseView(view, null);
        }
    }

    /// <summary>
    /// pressed follows the button's press state, so the formula shows while the button is held and
    /// hides on release.
    /// </summary>
    private void ShowCalculationFormalu(UIMagicFamIntegralRewardView view, bool pressed)
    {
        if (view)
        {
            if (pressed)
            {
                view.ShowCalculationFormula(Instance().m_viewData);
            }
            else
            {
                view.HideCalculationFormula();
            }
        }
    }

    // 設置底部積分獎勵
    private void setScoreRewards()
    {
        List<DungeonScoreCfg> datas = ICfgHelper<DungeonScoreCfgHelper, DungeonScoreCfg>.instance.getAllScoresInfo();
        Instance().m_viewData.refreshScores(datas);
    }

    // 設置History 獲得的積分 和 總的積分獎勵
    private void setGotAndRewards()
    {
        // The history score, today's score and the GotScoreReward list all come from the holder's
        // first data entry, and the config turns that list into reward items.
        UserMagicSecretData firstData = MagicFamDataHolder.Instance.getFirstData();
        int totalIntegral = MagicFamDataHolder.Instance.getTotalIntegral();
        List<int> gotRewardScores = MagicFamDataHolder.Instance.getFirstData().GotScoreReward;
        List<tagItemData> rewards = ICfgHelper<DungeonScoreCfgHelper, DungeonScoreCfg>.instance.getScoreTotalReward(gotRewardScores);
        Instance().m_viewData.refreshGotAndRewards(firstData.HistoryScore, firstData.TodayScore,totalIntegral, gotRewardScores, rewards);
    }

    public static void UpdateView()
    {
        if(CSharpFunctionToLua.Check("UIMagicFamIntegralRewardLogic", "UpdateView"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamIntegralRewardLogic", "UpdateView");
            return;
        }
        Instance().setGotAndRewards();
        Instance().m_viewData.Fire();
    }

    public static void getScoreReward(List<MSItemInfo> rewards)
    {
        if(CSharpFunctionToLua.Check("UIMagicFamIntegralRewardLogic", "getScoreReward"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamIntegralRewardLogic", "getScoreReward", rewards);
            return;
        }

        // Nothing is shown for a null or empty reward list.
        if (rewards == null || rewards.Count == 0)
            return;

        List<TagItemInfo> items = new List<TagItemInfo>();
        for (int i = 0; i < rewards.Count; i++)
        {
            TagItemInfo itemInfo = new TagItemInfo();
            // Item ids arrive as strings and are parsed with int.Parse, which throws on
            // non-numeric text.
            itemInfo.itemID = int.Parse(rewards[i].itemID);
            itemInfo.itemNum = rewards[i].itemCount;
            items.Add(itemInfo);
        }

        ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.Common, items, true,string.Empty);
    }
}
