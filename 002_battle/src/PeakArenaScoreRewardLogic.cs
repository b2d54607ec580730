/*
 * Drives the peak-arena score reward popup through a pooled singleton. Show fetches the claimed
 * reward IDs and the current score, stores them in m_ViewData and opens the view; the view's setup
 * hooks the one-tap claim button and binds the view to m_ViewData. Claiming sums every unclaimed
 * reward whose score has been reached, sends the claim, shows the summed items and then stores the
 * server's claimed list, which refreshes the view. Show and SetGetedReward hand over to a Lua
 * function of the same name when one is registered.
 */
using UnityEngine;
using GameFramework;
using System.Collections.Generic;
using System;

public class PeakArenaScoreRewardLogic
{ 
    #region Message
    #endregion

    #region ViewData
    private PeakArenaScoreRewardViewData m_ViewData = new PeakArenaScoreRewardViewData();
    #endregion

    #region 数据
    static public PeakArenaScoreRewardLogic Instance()
    {
        return SingletonPool.Get<PeakArenaScoreRewardLogic>();
    }
    static public void Show()
    {
        if (CSharpFunctionToLua.Check("PeakArenaScoreRewardLogic", "Show")) {
            CSharpFunctionToLua.CallLuaFunction("PeakArenaScoreRewardLogic", "Show");
            return;
        }
        PeakArena.PeakArenaDataMgr.NetMsg_PeakArena.SendRequestScoreData((data) => {
            // The data goes into the pooled instance before the view opens, so the first Fire in
            // InitViewEvent shows the fetched values.
            var logic = PeakArenaScoreRewardLogic.Instance();
            logic.SetViewData(data.alreadyGetRewardId, data.currentScore);
            PeakArenaScoreRewardView.Show(logic.InitViewEvent);
        });
    }

    private void InitViewEvent(PeakArenaScoreRewardView view)
    {
        if (view)
        {
            view.SetClickFastGetEvent(ClickFastGetEvetn);

            // Register binds this view's UpdateView, and Fire pushes the stored data to it at
            // once.
            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
        }
    }

    private void ClickFastGetEvetn(bool have)
    {
        //领取
        if (have)
        {
            // Rewards are summed before the request, from the claimed list held at click time, and
            // that sum is what the reward popup shows.
            var rewards = GetAllCanGetReward();
            PeakArena.PeakArenaDataMgr.NetMsg_PeakArena.SendGetAllScoreReward((data) =>
            {
                ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.Common,
                    rewards,
                    true, string.Empty, () => {
                    }, true);

                // The server's list replaces the local one, so the rewards just claimed drop out
                // of later sums.
                SetGetedReward(data.alreadyGetRewardId);
            });
            
        }
        else
        {
            //请加油
            var cfgData = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("333");
            UIMsgTips.Show(cfgData.Text);
        }
    }

    private List<TagItemInfo> GetAllCanGetReward() 
    {
        // Uses the adjusted config list. A config is skipped if its TypeId is already claimed or
        // its Score exceeds the current score, and the items of the rest are summed by item ID.
        // For example, eligible rewards "1001_5,1002_1" and "1001_3" give item 1001 ×8 and item
        // 1002 ×1.
        var cfgs = ICfgHelper<PeakArenaScoreRewardCfgHelper, PeakArenaScoreRewardCfg>.instance.GetAdjustAllCfg();
        Dictionary<int, int> zuhes = new Dictionary<int, int>();
        for (int i = 0; i < cfgs.Count; i++)
        {
            //已领取
            if (m_ViewData.Geted.Contains((uint)cfgs[i].TypeId))
            {
                continue;
            }
            //分数不够
            if (m_ViewData.CurScore < cfgs[i].Score)
            {
                continue;
            }
            var rewards = GetRewards(cfgs[i].Reward);
            for(int j = 0; j < rewards.Count; j++)
            {
                if (zuhes.ContainsKey(rewards[j].itemID))
                {
                    zuhes[rewards[j].itemID] += rewards[j].itemNum;
                }
                else
                {
                    zuhes.Add(rewards[j].itemID, rewards[j].itemNum);
                }
            }
        }
        // Produces one TagItemInfo per item ID, in the dictionary's enumeration order.
        var allRewards = new List<TagItemInfo>();
        foreach (var item in zuhes)
        {
            var tag = new TagItemInfo();
            tag.itemID = item.Key;
            tag.itemNum = item.Value;
            allRewards.Add(tag);
        }
        return allRewards;
    }

    private List<TagItemInfo> GetRewards(string rewardStr)
    {
        List<TagItemInfo> rewardList = new List<TagItemInfo>();
        // The string holds comma-separated id_count pairs. int.Parse throws on a non-numeric side,
        // and a part with no underscore fails at itemInfo[1].
        var nums = rewardStr.Split(new char[] { ',' });
        foreach (var item in nums)
        {
            var itemInfo = item.Split(new char[] { '_' });
            TagItemInfo info = new TagItemInfo();
            info.itemID = int.Parse(itemInfo[0]);
            info.itemNum = int.Parse(itemInfo[1]);
            rewardList.Add(info);
        }
        return rewardList;
    }
    #endregion

    private void SetViewData(List<uint> geted, uint cur) 
    {
        m_ViewData.SetViewData(geted, cur);
    }

    public void SetGetedReward(List<uint> geted)
    {
        // When a Lua version is registered, the list goes to it and m_ViewData is left unchanged.
        if (CSharpFunctionToLua.Check("PeakArenaScoreRewardLogic", "SetGetedReward")) {
            CSharpFunctionToLua.CallLuaFunction("PeakArenaScoreRewardLogic", "SetGetedReward", geted);
            return;
        }
        m_ViewData.SetGeted(geted);
        m_ViewData.Fire();
    }
}
