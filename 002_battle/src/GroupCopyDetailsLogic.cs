/*
 * Drives the group copy level detail panel for one CopyCfg. ShowView goes through a single static
 * instance. That instance loads the level's GroupCopyLevelRecord and opens the view, passing
 * IniteViewData as its setup callback and RefreshView as its refresh callback. Setup wires the
 * back, enter, donate, rank and refresh buttons, then fills the panel. The enter button sends a
 * FIGHT_BEGIN request, and the reply either opens the embattle view or shows who is already
 * fighting. The current config and record live on the shared instance, so InitView must run before
 * any button callback reads them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameFramework;
/// <summary>
/// 帮派副本的详情界面的逻辑
/// 
/// EnterMercConfig 是到编队的按钮，点击为进入到编队界面
/// LevelNameLabel 是副本的关卡名称
/// CanAchiv/List 副本奖励内容
/// SweepNumLabel / SweepNum 剩余的战斗次数
/// BG/offset BG的偏移量
/// BG/offset/Ready 准备image下的label
/// BG/offset/Head/Icon 头像部分texture
/// BG/offset/Name 玩家的名字
/// </summary>
public class GroupCopyDetailsLogic
{
    private GroupCopyDetailsLogic()
    {
    }

    private CopyCfg m_CurrentCopyCfg;
    private TagCopyLevelRecord m_CurrentCopyLevelRecord;

    /// <summary>
    /// 当前的关卡材料
    /// </summary>
    public GroupCopyLevelRecord record;
    /// <summary>
    /// Single shared instance: ShowView and ConfirmAddBuff both go through it, so record and the
    /// current config are whatever the last InitView set.
    /// </summary>
    private static GroupCopyDetailsLogic copyLogic = new GroupCopyDetailsLogic();
    private static GroupCopyDetailsView detailsView = null;

    public static void ShowView(CopyCfg copyCfg)
    {
        // When Check reports a Lua handler for this method, the call and its argument go to Lua
        // and the C# body is skipped; InitView repeats the same check for itself.
        if (CSharpFunctionToLua.Check("GroupCopyDetailsLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupCopyDetailsLogic", "ShowView", new object[] { copyCfg });
            return;
        }
        copyLogic.InitView(copyCfg);
    }

    public void InitView(CopyCfg cfg)
    {
        if (CSharpFunctionToLua.Check("GroupCopyDetailsLogic", "InitView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupCopyDetailsLogic", "InitView", new object[] { cfg });
            return;
        }
        // The record is loaded before the view opens because Show runs IniteViewData at once, and
        // that setup hands record to UpdateView.
        record = GroupCopyLevelRecordHolder.Instance.getRecord(cfg.levelID.ToString());
        m_CurrentCopyCfg = cfg;
        detailsView= GroupCopyDetailsView.Show(IniteViewData, RefreshView);
    }
    /// <summary>
    /// 在加载到UI之后，再进行动画绑定之后的动作
    /// </summary>
    /// <param name="view"></param>
    private void IniteViewData(GroupCopyDetailsView view)
    {
        m_CurrentCopyLevelRecord = CopyDataMgr.Instance.GetCopyLevelRecordByLevelID(m_CurrentCopyCfg.levelID);
        
        view.SetBackCallback(() =>
        {
            // The view may already be destroyed when the callback fires; the Unity object test
            // skips the close in that case.
            if (view)
            {
                UIManager.Instance.CloseView(view);
            }
        }
);

        #region 设置进入编队
        view.SetEnterEmbattleDelegate(() =>
        {
            UserGroupCopyMapRecord userRecord = UserGroupCopyMapRecordHolder.Instance.getRecord(m_CurrentCopyCfg.mapID.ToString());
            // No user map record means the player has not fought on this map yet, so the request
            // goes ahead. With a record, zero or fewer fights left shows tip 578 and stops.
            if (userRecord != null)
            {
                if (userRecord.LeftFightCount <= 0)
                {
                    UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("578").Text);
                    return;
                }
            }
            //此处通过网络消息和服务器确认是否可以进入战斗，在确认后
            //进入战斗相关界面,包括开始战斗按键，部署界面
            GroupCopyBattle.GroupCopyBattleComReqMsg reqMsg = NetMsg_GroupCopyBattle.getBattleReqMsg(GroupCopyBattle.RequestType.FIGHT_BEGIN);
            reqMsg.level = this.m_CurrentCopyCfg.levelID.ToString();

            // Looked up before sending so that the reply handler can pass its ReadyTime as the
            // countdown for a fresh embattle.
            GroupCopyLevelCfg levelCfg = GroupCopyLevelCfgHelper.instance.GetCfg(reqMsg.level);

            Action<GroupCopyBattle.GroupCopyBattleComRspMsg> action = (rspMsg) =>
            {
                // Re-read when the reply arrives so the buff value is current at that moment; with
                // no record, 0 is passed on.
                record = GroupCopyLevelRecordHolder.Instance.getRecord(m_CurrentCopyCfg.levelID.ToString());
                double buffValue = record != null ? record.GetBuffValue : 0;
                if (rspMsg.isSuccess)
                {
                    GroupCopyEmBattleLogic.ShowView(m_CurrentCopyCfg, levelCfg.ReadyTime, buffValue);
                }
                else//操作不成功,有其他角色进入战斗中
                {
                    if (rspMsg.tipMsg != null)
                    {
                        UIMsgTips.Show(rspMsg.tipMsg);
                    }
                    GroupCopyBattle.CopyBattleRoleStruct fighter = rspMsg.battleRole;
                    if (fighter == null)
                    {//这个时候进入战斗的角色已经退出或者角色战斗结束
                        GameDebug.Log("Found the copy in fighting,but the battleRole is null");
                        return;
                    }
                    // If the fighter reported by the server is this player, the embattle view
                    // reopens with the server's remaining time instead of ReadyTime. Any other
                    // fighter grays the enter button and is shown on the back side of the panel.
                    if (NSGameData.GameData.MainRole.UserId.Equals(fighter.roleID))
                    {
                        GroupCopyEmBattleLogic.ShowView(m_CurrentCopyCfg, fighter.leftTime, buffValue);
                        return;
                    }
                    view.ShowBattleBtnGrayAndTips(fighter);
                }
            };
            NetMsg_GroupCopyBattle.SendAndReturn(reqMsg, action);

        }
);
        #endregion
        
        view.SetRefreshDelegate((v)=>{RefreshView(v);});
        view.SetAddBuffDelegate(ConfirmAddBuff);
        //打开服务器伤害排行列表信
        view.SetShowRankDelegate(() => {ShowServerDamageRank();});
        view.UpdateView(m_CurrentCopyCfg, m_CurrentCopyLevelRecord,record);
    }

    private void RefreshView(GroupCopyDetailsView view)
    {
        GroupCopyLevelRecord levelRecord = GroupCopyLevelRecordHolder.Instance.getRecord(m_CurrentCopyCfg.levelID.ToString());
        view.SetBuffRankPanel(levelRecord);
    }

    private void CallBackRefresh()
    {
        GroupCopyLevelRecord levelRecord = GroupCopyLevelRecordHolder.Instance.getRecord(m_CurrentCopyCfg.levelID.ToString());
        detailsView.SetBuffRankPanel(levelRecord);
    }

    /// <summary>
    /// 打开显示服务器伤害排行列表界面
    /// </summary>
    private void ShowServerDamageRank()
    {
        // Uses the level id from the current copy config, so it works before any level record exists.
        ServerDamageViewLogic.ShowView(m_CurrentCopyCfg.levelID.ToString());
    }

    /// <summary>
    /// 打开帮派副本的捐献界面
    /// </summary>
    private void ConfirmAddBuff()
    {
        // Count stays 0 unless the record has a non-empty BuffMap; in that case the total comes
        // from a fresh holder record for the same level. CallBackRefresh redraws the buff list
        // once the donate view reports back.
        int count = 0;
        if (GroupCopyDetailsLogic.copyLogic.record != null)
        {
            if (GroupCopyDetailsLogic.copyLogic.record.BuffMap != null)
            {
                if (GroupCopyDetailsLogic.copyLogic.record.BuffMap.Count > 0)
                {
                    count = GroupCopyLevelRecordHolder.Instance.getRecord(GroupCopyDetailsLogic.copyLogic.record.LevelID).GetTotalBuffCount();
                }
            }
        }
        GroupCopyDonateViewLogic.ShowView(count, m_CurrentCopyCfg.levelID, CallBackRefresh);
    }
}
