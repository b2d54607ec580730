/*
 * Drives the enemy-mine screen: it opens the view, wires its buttons, fills a shared view-data
 * object from the sync holders, and pushes updates to the view. Each public entry point first asks
 * CSharpFunctionToLua whether a Lua override exists; if so, it calls the Lua version and returns
 * without running the C# body. Show opens the view with InitViewEvent as its setup callback, and
 * that callback registers view.UpdateView on m_ViewData before the first Fire. The find button
 * plays an effect and then sends a search request; a successful search with a result refreshes the
 * data. The reward button requests the reward and then shows a reward popup, and closing that
 * popup closes the screen.
 */
using GameFramework;
using System.Collections.Generic;
using System;
using UnityEngine;
using LuaInterface;

public class GroupSecretEnermyLogic
{
    /// <summary>
    /// Shared by every path: SetViewData writes into it, the view's UpdateView listens on it, Fire
    /// pushes to that listener, and ShowRewardNumbers reads SecretData from it.
    /// </summary>
    GroupSecretEnermyViewData m_ViewData = new GroupSecretEnermyViewData();

    /// <summary>
    /// Comes from SingletonPool, so the static Show and later FireData calls act on the same
    /// m_ViewData.
    /// </summary>
    public static GroupSecretEnermyLogic Instance()
    {
        return SingletonPool.Get < GroupSecretEnermyLogic > ();
    }

    public void FireData()
    {
        if (CSharpFunctionToLua.Check("GroupSecretEnermyLogic", "FireData"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSecretEnermyLogic", "FireData", new object[0]);
            return;
        }
        // Refreshes only while the screen is open; otherwise the call does nothing.
        if (UIManager.Instance.IsOnShowing(ViewID.UI_GroupSecretEnermy))
        {
            SetViewData();
            m_ViewData.Fire();
        }
    }

    public static void Show()
    {
        if (CSharpFunctionToLua.Check("GroupSecretEnermyLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSecretEnermyLogic", "Show", new object[0]);
            return;
        }

        // Show is static, so it hands over the pooled instance's InitViewEvent as the setup
        // callback.
        GroupSecretEnermyView.show(Instance().InitViewEvent);
    }

    private void InitViewEvent(GroupSecretEnermyView view)
    {
        if (view)
        {
            view.SetOnViewShowEvent(OnViewShowEvent);
            view.SetHideBtnEvent(ClickHideEvent);
            view.SetFindBtnEvent(ClickFindEvent);
            view.SetRewardEvent(ClickRewardEvent);
            view.SetTimeEndEvent(OnTimeEndEvent);
            view.OnEnergyLongPress();

            // Fills the data before registering and firing, so the first UpdateView call gets
            // current values. If enemy info is missing, SetViewData returns early and m_ViewData
            // keeps its previous contents.
            SetViewData();

            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
        }
    }

    private void OnTimeEndEvent(GroupSecretEnermyView view)
    {
        if (view)
        {
            GameFramework.UIManager.Instance.CloseView(view);
            // Closes the view first, then shows a tip whose text comes from the CodeChinese
            // config.
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("615").Text);
        }
    }

    private void OnViewShowEvent(GroupSecretEnermyView view)
    {
    }

    private void ClickHideEvent(GroupSecretEnermyView view)
    {
        if (view)
        {
            GameFramework.UIManager.Instance.CloseView(view);
        }
    }

    private void ClickRewardEvent(GroupSecretEnermyView view)
    {
        // ShowRewardNumbers is passed as the completion callback and reads m_ViewData as it stands
        // when it runs.
        GroupSecretLogic.Instance.RequestGainedBeatEnemyReward(ShowRewardNumbers);
    }

    void ShowRewardNumbers()
    {
        // The resource reward's item id comes from config, looked up by the mine's CfgId as a
        // string; the other three item ids are fixed.
        GroupSecretResourceCfg cfg = ICfgHelper<GroupSecretResourceCfgHelper, GroupSecretResourceCfg>.instance.GetCfg(m_ViewData.SecretData.CfgId.ToString());

        TagItemInfo tagInfodiamond = new TagItemInfo(2, m_ViewData.SecretData.DropDiamond);
        TagItemInfo tagInfoGE = new TagItemInfo(806004, m_ViewData.SecretData.GetGE);
        TagItemInfo tagInfoGS = new TagItemInfo(806003, m_ViewData.SecretData.GetGS);
        TagItemInfo tagInfoRes = new TagItemInfo(cfg.Reward, m_ViewData.SecretData.GetRes);


        // Only positive amounts make the list. For example, DropDiamond 0, GetGE 5, GetGS 0 and
        // GetRes 3 give two entries, GE and the resource, which are then merged before display.
        List<TagItemInfo> list = new List<TagItemInfo>();
        if (m_ViewData.SecretData.DropDiamond > 0)
        {
            list.Add(tagInfodiamond);
        }
        if (m_ViewData.SecretData.GetGE > 0)
        {
            list.Add(tagInfoGE);
        }
        if (m_ViewData.SecretData.GetGS > 0)
        {
            list.Add(tagInfoGS);
        }
        if (m_ViewData.SecretData.GetRes > 0)
        {
            list.Add(tagInfoRes);
        }
        // The close callback passed here closes the enemy screen when the reward view is
        // dismissed.
        ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.Common, UIMagicFamChestLogic.MergeTagItemInfoData(list), true, string.Empty, () => { UIManager.Instance.CloseView(ViewID.UI_GroupSecretEnermy); }, true, null, false, false, null, true);
    }

    private void ClickFindEvent(GroupSecretEnermyView view)
    {
        if (view)
        {
            // Order inside the callback: end the plunder effect, then send the search, so the
            // request goes out only after the effect finishes.
            System.Action callback = () =>
            {
                GameDebug.Log("特效播完了。。。");
                view.PlunderEffectEnd();
        
                SendMatchEnemyRequest();
            };
            view.PlunderEffectShow(callback);
        }
    }

    public void SendMatchEnemyRequest()
    {
        if (CSharpFunctionToLua.Check("GroupSecretEnermyLogic", "SendMatchEnemyRequest"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSecretEnermyLogic", "SendMatchEnemyRequest", new object[0]);
            return;
        }

        // A common match request marked SEARCHING_ENEMY that carries the client's version JSON.
        groupSecret.GroupSecretMatchCommonReqMsg req = new groupSecret.GroupSecretMatchCommonReqMsg();
        req.reqType = groupSecret.MatchRequestType.SEARCHING_ENEMY;
        req.version = GroupSecretVersionData.getVersionAsJson();

        Action<int, int, groupSecret.GroupSecretMatchCommonRspMsg> callback = (arg1, arg2, resp) =>
        {
            // Any tip from the server is shown whether or not the request succeeded.
            if (!string.IsNullOrEmpty(resp.tipMsg))
            {
                UIMsgTips.Show(resp.tipMsg);
            }

            if (resp.isSuccess)
            {
                // Refreshes only on success with a non-null search payload; a success without a
                // payload leaves the view as it was.
                if (resp.searchingRspMsg != null)
                {
                GameDebug.Log("需找敌人矿洞成功。。。。。");
                    SetViewData();
                    m_ViewData.Fire();
                }
            }
            else
            {
                GameDebug.Log("需找敌人矿洞fail。。。。。");
            }
        };
        RequestSender.SendMessage(MsgDef.Command.GROUP_SECRET_MATCH_COMMON_REQ, req, callback);
    }

    /// <summary>
    /// Gathers enemy base info, that enemy's team info (looked up by the enemy id, and possibly
    /// null), the user's key count and the configured key recovery limit into m_ViewData. Logs an
    /// error and leaves the data unchanged when no enemy info exists.
    /// </summary>
    private void SetViewData()
    {
        SecretBaseInfoSynData enemyInfoData = SecretBaseInfoSynDataHolder.Instance.GetEnemySecretInfo();
        if (enemyInfoData == null)
        {
            GameDebug.LogError(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("616").Text);
            return;
        }
        SecretTeamInfoSynData enemyTeamInfoData = SecretTeamInfoSynDataHolder.Instance.GetSecretTeamInfoData(enemyInfoData.Id);
        int keyCount = UserGroupSecretBaseDataHolder.Instance.getUserGroupSecretBaseData().KeyCount;
        int keyLimit = ICfgHelper<GroupSecretBaseCfgHelper, GroupSecretBaseCfg>.instance.GetOnlyOneCfg().KeyRecoveryLimit;
        m_ViewData.SetViewData(enemyInfoData, enemyTeamInfoData, keyLimit, keyCount);
    }
}
