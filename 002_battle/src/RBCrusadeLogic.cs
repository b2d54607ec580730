/*
 * Runs the crusade detail popup: it builds reward categories from a boss config, opens
 * RBCrusadeView, and switches the view between the reward tab and the battle-log tab. Handlers
 * only change the shared RBCrusadeViewData and call Fire, which pushes the whole state to the
 * view's UpdateView. The log is fetched from the server on the first log-tab click and kept until
 * the view is hidden. Show hands the call to Lua instead when CSharpFunctionToLua.Check returns
 * true.
 */
using NSGameData;
using System.Collections.Generic;

public class RBCrusadeLogic
{
    private RBCrusadeViewData m_ViewData = new RBCrusadeViewData();

    public RBCrusadeLogic()
    {}

    public static RBCrusadeLogic Instance()
    {
        return SingletonPool.Get<RBCrusadeLogic>();
    }

    public static void Show(RandomBossCfg bossCfg, string bossServerID)
    {
        if (!CSharpFunctionToLua.Check("RBCrusadeLogic", "Show"))
        {
            // SetViewData has to run before the view opens, because InitViewEvent fires the data
            // straight away.
            Instance().SetViewData(bossCfg,bossServerID);
            RBCrusadeView.show(Instance().InitViewEvent);
        }
        else
        {
            CSharpFunctionToLua.CallLuaFunction("RBCrusadeLogic", "Show", bossCfg, bossServerID);
        }
    }

    /// <summary>
    /// Can be reached with the view that ShowView returns and also from its callback. The `if
    /// (view)` check skips a missing view, and Register replaces the earlier monitor, so a repeat
    /// call adds no second update.
    /// </summary>
    private void InitViewEvent(RBCrusadeView view)
    {
        if (view)
        {
            view.SetViewHideEvent(OnHideViewEvent);
            view.SetShowViewEvent(OnShowViewEvent);
            view.SetClickRewardEvent(OnClickRewardEvent);
            view.SetClickCrusadeEvent(OnClickCrusadeEvent);
            // Each opening starts on the reward tab.
            m_ViewData.SetViewState(true);
            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
        }
    }

    private void OnClickRewardEvent(RBCrusadeView view)
    {
        m_ViewData.SetViewState(true);
        m_ViewData.Fire();
    }

    private void OnClickCrusadeEvent(RBCrusadeView view)
    {
        // An empty list counts as not loaded, so a log with no entries is requested again on every
        // click.
        if (m_ViewData.CrusadeDatas == null || m_ViewData.CrusadeDatas.Count == 0)
        {
            NetMsg_RandomBoss.SendCrusadeView(m_ViewData.BossServerID, (List<string> datas) =>
            {
                List<BattleNewsData> newsDatas = new List<BattleNewsData>();
                if (datas != null && datas.Count > 0)
                {
                    foreach (string data in datas)
                    {
                        BattleNewsData info = DataSynHelper.ToNoOptObj<BattleNewsData>(data);
                        if (info != null)
                            newsDatas.Add(info);
                    }
                }
                if (newsDatas.Count > 0)
                {
                    string selfUserID = GameData.MainRole.UserId;
                    // Puts the player's own entries after everyone else's, and sorts each group
                    // newest BattleTime first. For example, others at 5 and 9 and own at 7 give 9,
                    // 5, 7.
                    newsDatas.Sort((BattleNewsData d1, BattleNewsData d2) =>
                    {
                        if (d1.RoleID == selfUserID && d2.RoleID != selfUserID)
                        {
                            return 1;
                        }
                        else if (d2.RoleID == selfUserID && d1.RoleID != selfUserID)
                        {
                            return -1;
                        }
                        else if (d1.BattleTime == d2.BattleTime)
                        {
                            return 0;
                        }
                        else
                        {
                            return d1.BattleTime < d2.BattleTime ? 1 : -1;
                        }
                    });
                }
                m_ViewData.SetCrusadeData(newsDatas);
                // The tab changes only after the reply is stored, so Fire draws the freshly sorted
                // list.
                m_ViewData.SetViewState(false);
                m_ViewData.Fire();
            });
        }
        else
        {
            m_ViewData.SetViewState(false);
            m_ViewData.Fire();
        }
    }

    private void SetViewData(RandomBossCfg bossCfgData, string bossServerID)
    {
        RandomBossCfg cfgData = bossCfgData;
        if (cfgData != null)
        {
            Dictionary<string, List<TagItemInfo>> rewardDatas = new Dictionary<string, List<TagItemInfo>>();
            // Discovery rewards use the '~' item format; the other two use the '_' format that
            // GetRewards parses.
            List<TagItemInfo> findRewards = RandomBossCfgHelper.instance.GetFindRewards(cfgData.FindReward);
            List<TagItemInfo> damageRewards = RandomBossCfgHelper.instance.GetRewards(cfgData.BattleReward);
            List<TagItemInfo> finalRewards = RandomBossCfgHelper.instance.GetRewards(cfgData.KillReward);
            // Each non-null reward list becomes one category keyed by its localized title. An
            // empty config string gives null, and that category is left out.
            if (damageRewards != null)
                rewardDatas.Add(ChineseCfgHelper.instance.GetString("RB_ParticipationAward"), damageRewards);
            if (findRewards != null)
                rewardDatas.Add(ChineseCfgHelper.instance.GetString("RB_DiscoveryPackage"), findRewards);
            if (finalRewards != null)
                rewardDatas.Add(ChineseCfgHelper.instance.GetString("RB_FianlBlow"), finalRewards);
            Monster m = battle.MonsterCfgMgr.Instance.GetById(cfgData.Id);
            m_ViewData.SetViewRewardData(cfgData, rewardDatas, bossServerID,m.name);

        }
    }

    private void OnShowViewEvent(RBCrusadeView view)
    { }

    private void OnHideViewEvent()
    {
        // Dropping both lists makes the next log-tab click fetch from the server again.
        m_ViewData.ClearViewData();
        (GameFramework.UIManager.Instance as GameFramework.ViewManager).CloseView(ViewID.RBCrusadeView);
    }
}
