/*
 * Controls the team-battle main screen. It builds the paged hard-to-monster data from the user's
 * synced team-battle data and the team config, and pushes it through TeamBattleMainViewData to the
 * view's UpdateView. Show resets to page 1 and opens the view. InitViewEvent handles a view that
 * was just returned, and RecovertViewEvent handles the one passed to the show callback.
 * RecovertViewEvent also checks whether an unfinished challenge wave should be reopened. The page
 * arrows, show and active events, and FreshView all refresh by changing the view data and calling
 * Fire. Show and FreshView pass control to Lua instead when a Lua function of the same name is
 * registered.
 */
using GameFramework;
using InterLayer;
using MultiTasks;
using System.Collections.Generic;
using teamBattle;
using UnityEngine;
using Table;

public class TeamBattleMainLogic
{
    public static TeamBattleMainLogic Instance() { return SingletonPool.Get<TeamBattleMainLogic>(); }

    private TeamBattleMainViewData m_ViewData = new TeamBattleMainViewData();

    public static void Show()
    {
      // When a Lua override exists for this name, Lua handles the whole call and none of the C#
      // path runs.
      if (CSharpFunctionToLua.Check("TeamBattleMainLogic", "Show"))
        {
          CSharpFunctionToLua.CallLuaFunction("TeamBattleMainLogic", "Show");
            return;
        }
      // The page is reset before ClearData and before the view opens, so each Show starts on page
      // 1.
      Instance().m_ViewData.CurrentPage = 1;
        Instance().m_ViewData.ClearData();
        TeamBattleMainView.show((view) => { Instance().InitViewEvent(view); }, (view) => { Instance().RecovertViewEvent(view); });
    }

    private void RecovertViewEvent(TeamBattleMainView view)
    {
      // This runs the same wiring as InitViewEvent but does not register the active event. It then
      // checks for a wave to resume, even when the view is null.
      if (view)
        {
          view.SetViewHideEvent(OnHideViewEvent);
            view.SetShowViewEvent(OnShowViewEvent);
            view.SetClickExchangeEvent(OnClickExchangeEvent);

            view.SetClickRuleEvent(OnClickRuleEvent);
            view.SetLeftArrowEvent(ClickLeftArrowEvent);
            view.SetRightArrowEvent(ClickRightArrowEvent);

            SetViewData();
            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
            AddRedPointListener(view);
        }
        CheckAndEntryTeamView();
    }

    private void CheckAndEntryTeamView()
    {
      TeamBattleModulesData modelsData = TeamBattleModulesData.Instance().GetCurData();
    
        // 读配置获得总波数
        int totalWaveCount = ICfgHelper<TBMonsterCombinationCfgHelper, TBMonsterCombinationCfg>.instance.GetTotalWave(modelsData.MonsterID);

        UserTeamBattleData data = UserTeamBattleDataHolder.Instance.get();

        // Nothing is reopened unless the current hard ID from TeamBattleModulesData is in the view
        // data's HardAndMonster map, so SetViewData must have filled that map first.
        if (m_ViewData.HardAndMonster.ContainsKey(modelsData.HardID))
        {
          KeyValuePair<string, string> monsterData = new KeyValuePair<string, string>(modelsData.HardID, m_ViewData.HardAndMonster[modelsData.HardID]);
            int curWave = 1;

            if (null != data.FinishedLoops)
            {
              // The wave to enter comes after the finished loops. With 2 finished and a total of
              // 3, curWave is 3 and the challenge opens; with 3 finished, curWave is 4 and nothing
              // opens.
              curWave = data.FinishedLoops.Count + 1;
            }
            else
            {
              GameDebug.Log("FinishedLoops为null，不用打开");
                return;
            }

            if (curWave <= totalWaveCount)
            {
              GameDebug.Log(string.Format("当前进入的波数为{0},总波数为{1}..", curWave, totalWaveCount));
                AsynUITask.ScheduleOnceEndFrame(() =>
                {
                  TeamBattleChallengeLogic.Show(monsterData, curWave);
                }, 9);
            }
        }
    }

    private void InitViewEvent(TeamBattleMainView view)
    {
      if (view)
        {
          view.SetViewHideEvent(OnHideViewEvent);
            view.SetShowViewEvent(OnShowViewEvent);
            view.SetClickExchangeEvent(OnClickExchangeEvent);
            view.SetActiveViewEvent(OnActiveViewEvent);
            view.SetClickRuleEvent(OnClickRuleEvent);
            view.SetLeftArrowEvent(ClickLeftArrowEvent);
            view.SetRightArrowEvent(ClickRightArrowEvent);

            SetViewData();
            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
            AddRedPointListener(view);
        }
    }

    private void AddRedPointListener(TeamBattleMainView view)
    {
      // The callback checks both the node type and that the view is still non-null before passing
      // the current HardID and the "default" state on to the view.
      InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.TEAMBATTLE_FULL_MEMBER, view, (node) =>
        {
          CONFIG_RedPoint.RedPointMap.RedPointType retType = node.GetNodeType();
            if (CONFIG_RedPoint.RedPointMap.RedPointType.TEAMBATTLE_FULL_MEMBER == retType && null != view)
            {
              view.UpdateRedPoint(m_ViewData.HardID, node.IsShow("default"));
            }
        });
    }

    private void OnShowViewEvent(TeamBattleMainView view)
    {
      SetViewData();
        m_ViewData.Fire();
    }

    private void OnActiveViewEvent(TeamBattleMainView view)
    {
        SetViewData();
        m_ViewData.Fire();
    }

    private void OnHideViewEvent(TeamBattleMainView view)
    {
      if (view)
        {
          UIManager.Instance.CloseView(view);
        }

        // The stop-sync request is sent even when view is null, so closing always tells the server
        // to stop syncing.
        teamBattle.TeamBattleReqMsg msg = new teamBattle.TeamBattleReqMsg();
        msg.reqType = teamBattle.TBRequestType.AFTER_INTER_BACK;
        NetMsg_TeamBatlle.SendStopSynData(msg, () =>
        {
          GameDebug.Log("告诉服务器停止同步数据。。。。");
        });
    }

    //设置界面数据
    private void SetViewData()
    {
      UserTeamBattleData tbData = UserTeamBattleDataHolder.Instance.get();
        TBTeamItem tbItemData = TBTeamItemHolder.Instance.get();

        // Nothing is computed when the synced data is null; only an error is logged, and the view
        // data keeps its old values.
        if (null != tbData)
        {
          string hardId = string.Empty;
            if (null != tbItemData)
            {
              // hardId stays empty only when both team IDs are non-empty and differ. If either is
              // empty, the team item's HardID is used.
              if (tbData.TeamID != tbItemData.TeamID && !string.IsNullOrEmpty(tbData.TeamID) && !string.IsNullOrEmpty(tbItemData.TeamID))
                {
                  GameDebug.LogError("数据同步错误，两个同步数据teamId不同，分别为： " + tbData.TeamID + "       " + tbItemData.TeamID);
                }
              else
                {
                  hardId = tbItemData.HardID;
                }
            }

            //目前根据怪物id来区分关卡，一个关卡配置中配置6个怪物id，也就是一页数据是6个关卡
            Dictionary<int, Dictionary<string, string>> pageToHardData = new Dictionary<int, Dictionary<string, string>>();
            Dictionary<string, string> pageShowData = new Dictionary<string, string>();

            if (null != tbData.EnimyMap)
            {
              pageToHardData.Clear();
                List<TeamBattleTeamCfg> teamConfig = ICfgHelper<TeamBattleTeamCfgHelper, TeamBattleTeamCfg>.instance.GetAllCfg();
                // Pages follow the order of the team config, and only config IDs present in
                // EnimyMap are kept. With 8 matching IDs, page 1 gets the first 6 and page 2 the
                // other 2.
                int page = 1;

                if (null != teamConfig && teamConfig.Count > 0)
                {
                  for (int i = 0; i < teamConfig.Count; i++)
                    {
                      if (tbData.EnimyMap.ContainsKey(teamConfig[i].Id))
                        {
                          if (pageToHardData.ContainsKey(page))
                            {
                              // A page is full at 6 entries. The next matching ID opens a new page
                              // and goes in as its first entry.
                              if (pageToHardData[page].Count < 6)
                                {
                                  pageToHardData[page].Add(teamConfig[i].Id, tbData.EnimyMap[teamConfig[i].Id]);
                                }
                              else
                                {
                                  page++;
                                    pageToHardData.Add(page, new Dictionary<string, string>());
                                    pageToHardData[page].Add(teamConfig[i].Id, tbData.EnimyMap[teamConfig[i].Id]);
                                }
                            }
                          else
                            {
                              pageToHardData.Add(page, new Dictionary<string, string>());
                                pageToHardData[page].Add(teamConfig[i].Id, tbData.EnimyMap[teamConfig[i].Id]);
                            }
                        }
                    }
                }
                else
                {
                  GameDebug.LogError("TeamBattleTeamCfg is null.............");
                }
            }
            else
            {
              GameDebug.LogError("组队同步关卡怪物选择数据为null。。。。。。。。。");
            }

            // A stored page outside 1..page count falls back to 1. With no pages at all, the page
            // count is 0 and it becomes 1.
            if (m_ViewData.CurrentPage > pageToHardData.Count || m_ViewData.CurrentPage < 1)
            {
              m_ViewData.CurrentPage = 1;
            }

            // If the page is missing, which happens when there are no pages, TryGetValue sets
            // pageShowData to null, and null is what SetViewData receives.
            pageToHardData.TryGetValue(m_ViewData.CurrentPage, out pageShowData);
            m_ViewData.SetViewData(pageToHardData, pageShowData, tbData.TeamID, hardId, tbData.FinishedLoops);
        }
        else
        {
          GameDebug.LogError("数据同步错误，同步数据为NULL。。。。。。。。。");
        }
    }

    /// <summary>
    /// 打开组队积分兑换界面
    /// </summary>
    private void OnClickExchangeEvent()
    {
      TeamBattleExchangeLogic.Show();
    }

    /// <summary>
    /// 打开组队关卡规则说明界面
    /// </summary>
    private void OnClickRuleEvent()
    {
      string rule = ChineseCfgHelper.instance.GetString("TeamBattleRule");
        TeamBattleRuleLogic.Show(rule);
    }

    
    /// <summary>
    /// 点击上一页按钮
    /// </summary>
    private void ClickLeftArrowEvent()
    {
      // Pages start at 1, so the left arrow does nothing on the first page.
      if (m_ViewData.CurrentPage == 1)
        {
          return;
        }

      int page = m_ViewData.CurrentPage - 1;

        Dictionary<string, string> hardInfo = new Dictionary<string, string>();
        // The page changes only when ShowInfo has that key, so an absent page leaves the current
        // page and data as they are.
        if (m_ViewData.ShowInfo.TryGetValue(page, out hardInfo))
        {
          m_ViewData.CurrentPage = page;
            m_ViewData.SetShowInfo(hardInfo);
            m_ViewData.Fire();
        }
    }

    /// <summary>
    /// 点击下一页
    /// </summary>
    private void ClickRightArrowEvent()
    {
      // On the last page nothing happens. With no pages, Count is 0 and the lookup of page 2
      // simply fails.
      if (m_ViewData.CurrentPage == m_ViewData.ShowInfo.Count)
        {
          return;
        }

      int page = m_ViewData.CurrentPage + 1;
        Dictionary<string, string> hardInfo = new Dictionary<string, string>();
        if (m_ViewData.ShowInfo.TryGetValue(page, out hardInfo))
        {
          m_ViewData.CurrentPage = page;
            m_ViewData.SetShowInfo(hardInfo);
            m_ViewData.Fire();
        }
    }

    public void FreshView()
    {
      if (CSharpFunctionToLua.Check("TeamBattleMainLogic", "FreshView"))
        {
          CSharpFunctionToLua.CallLuaFunction("TeamBattleMainLogic", "FreshView");
            return;
        }
      var view = UIManager.Instance.GetView(ViewID.UI_TeamBattleMainView);
        TeamBattleMainView mainView = view as TeamBattleMainView;
        // The data is only re-fired when the main view is currently open; the view data is not
        // rebuilt here.
        if (mainView)
        {
          m_ViewData.Fire();
        }
    }

    public static TeamBattleMainViewData GetCurViewData()
    {
      return Instance().m_ViewData;
    }
}
