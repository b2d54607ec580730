/*
 * Drives the boss list screen. Show opens RBMainView, and InitViewEvent wires the view's buttons,
 * builds the list and binds the view to m_ViewData. RefreshView asks the server for fresh data
 * before rebuilding. SetViewData wraps each RandomBossData from RandomBossDataHolder with its
 * RandomBossCfg and sorts the result so the current user's bosses come first. The instance comes
 * from SingletonPool, so m_ViewData outlives one opening of the view and is reused on the next.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using GameFramework;
public class RBMainLogic
{
    const string BOSS_NOT_FOUND = "RB_BOSS_NOT_FOUND";
    /// <summary>
    /// Shared by every opening of the view; Register swaps in the latest view's update callback
    /// each time.
    /// </summary>
    RBMainViewData m_ViewData = new RBMainViewData();
    public static RBMainLogic Instance()
    {
        return SingletonPool.Get<RBMainLogic>();
    }
    public static void Show()
    {
        // When CSharpFunctionToLua.Check returns true, the call goes to the Lua function of the
        // same name and the C# path below is skipped; RefreshView uses the same gate.
        if (CSharpFunctionToLua.Check("RBMainLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("RBMainLogic", "Show");
            return;
        }
        // If the holder says the icon should not be shown, a localized tip appears instead of the
        // view.
        if (!RandomBossDataHolder.Instance.GetIconShowState())
        {
            var content = ChineseCfgHelper.instance.GetString(BOSS_NOT_FOUND);
            UIMsgTips.Show(content);
            return;
        }

        RBMainView.show(Instance().InitViewEvent);

    }
    /// <summary>
    /// Can run twice per opening because RBMainView.show calls it from the ShowView callback and
    /// again with the returned view; the null check skips a missing view. The list is built before
    /// Register so the first Fire already shows the sorted data.
    /// </summary>
    void InitViewEvent(RBMainView view)
    {
        if (view)
        {
            view.SetViewHideEvent(OnHideViewEvent);
            view.SetShowViewEvent(OnShowViewEvent);
            view.SetClickRuleEvent(ClickRuleBtnEvent);
            SetViewData();
            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
        }
    }
    
    private void ClickRuleBtnEvent()
    {
        RBRuleLogic.Show();
    }
    private void OnShowViewEvent(RBMainView view)
    {

    }
    private void OnHideViewEvent(RBMainView view)
    {
        UIManager.Instance.CloseView(ViewID.RBMainView);
    }

    private void SetViewData()
    {
        var list = RandomBossDataHolder.Instance.getList();
        GameDebug.Log(string.Format(CodeChineseHelper.instance.GetCfg("741").Text, list != null ? list.Count : 0));
        // With a null or empty list, m_ViewData keeps whatever boss list it held before.
        if (list != null && list.Count > 0)
        {
            var times = 0;
            List<RBBossInfo> bossInfoList = new List<RBBossInfo>();
            foreach (var serverData in list)
            {
                times += serverData.BattleTime;
                var bossCfg = RandomBossCfgHelper.instance.GetCfgByKey(serverData.BossTemplateId);
                RBBossInfo temp = new RBBossInfo(serverData, bossCfg);
                bossInfoList.Add(temp);

            }

            if (bossInfoList.Count > 0)
            {
                string uid = NSGameData.GameData.MainRole.UserId;
                    // Bosses owned by the current user come before all others. Among owned bosses,
                    // living ones come first: living ones in ascending LeftHp, dead ones in
                    // ascending ExcapeTime. Among other owners' bosses the alive/dead order is
                    // reversed, so a dead boss sorts before a living one, with the same HP and
                    // escape-time tiebreaks. Example: own bosses at 500 HP and 0 HP plus another
                    // player's boss at 200 HP sort as 500, 0, then 200.
                    bossInfoList.Sort((d1, d2) =>
                     {
                         
                         if (uid == d1.bossHolderData.OwnerID && uid == d2.bossHolderData.OwnerID)
                         {
                             if (d1.bossHolderData.LeftHp > 0 && d2.bossHolderData.LeftHp <= 0)
                             {
                                 return -1;
                             }

                             if (d1.bossHolderData.LeftHp > 0 && d2.bossHolderData.LeftHp > 0)
                             {
                                 return (int)(d1.bossHolderData.LeftHp - d2.bossHolderData.LeftHp);
                             }

                             if (d1.bossHolderData.LeftHp <= 0 && d2.bossHolderData.LeftHp <= 0)
                             {
                                 return (int)(d1.bossHolderData.ExcapeTime - d2.bossHolderData.ExcapeTime);
                             }

                             return 1;
                         }
                         
                         if (uid == d1.bossHolderData.OwnerID && uid != d2.bossHolderData.OwnerID)
                         {
                             return -1;
                         }
                         
                         if (uid != d1.bossHolderData.OwnerID && uid == d2.bossHolderData.OwnerID)
                         {
                             return 1;
                         }

                         if (d1.bossHolderData.LeftHp > 0 && d2.bossHolderData.LeftHp <= 0)
                         {

                             return 1;
                         }

                         if (d1.bossHolderData.LeftHp > 0 && d2.bossHolderData.LeftHp > 0)
                         {
                             return (int)(d1.bossHolderData.LeftHp - d2.bossHolderData.LeftHp);
                         }


                         if (d1.bossHolderData.LeftHp <= 0 && d2.bossHolderData.LeftHp <= 0)
                         {
                             return (int)(d1.bossHolderData.ExcapeTime - d2.bossHolderData.ExcapeTime);
                         }

                         return -1;

                     });
            }

            m_ViewData.SetViewData(bossInfoList);

        }
    }

    public void RefreshView()
    {
        if (CSharpFunctionToLua.Check("RBMainLogic", "RefreshView"))
        {
            CSharpFunctionToLua.CallLuaFunction("RBMainLogic", "RefreshView");
            return;
        }
        // Rebuild and Fire run inside the SendEntryView callback, so the list is redrawn only
        // after that request answers.
        NetMsg_RandomBoss.SendEntryView(() =>
        {
            SetViewData();
            m_ViewData.Fire();
        });
    }
}
