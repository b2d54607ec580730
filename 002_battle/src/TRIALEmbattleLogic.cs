/*
 * Sets up the team lineup screen for trial-type levels and sends the battle request. ShowView
 * reuses one static instance: it stores the trial data and the level config, calls the base Init
 * with the level type, then calls UpdateView. Each public or override method first asks the Lua
 * bridge whether a script version exists; if one does, it hands the call over and skips the C#
 * body. When battle begins, RequestCopyBattle sends a team request, and on a Team reply it passes
 * the items and a position key to BattleDataMgr to enter battle, with Close as the callback.
 */
using UnityEngine;
using GameFramework;


public class TRIALEmbattleLogic : EmbattleBaseLogic
{
    private CopyCfg m_CopyCfg;
    private tagPlayerData m_PlayerData;
    private CopyTrialService.TrialData m_trialData;

    /// <summary>
    /// There is one shared instance, and each ShowView overwrites its trial data and config, so
    /// only one trial lineup is set up at a time.
    /// </summary>
    private static TRIALEmbattleLogic m_CopyEmbattleLogic = new TRIALEmbattleLogic();
    public static void ShowView(int m_LevelID, CopyTrialService.TrialData trialData)
    {
        if (CSharpFunctionToLua.Check("TRIALEmbattleLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("TRIALEmbattleLogic", "ShowView", m_LevelID,trialData);
            return;
        }
	CopyCfg cfg = CopyCfgHelper.Instance.GetCopyCfg(m_LevelID);
	// GetPositionKey reads infoId from this trial data for copy type 4.
	m_CopyEmbattleLogic.m_trialData = trialData;
        m_CopyEmbattleLogic.m_CopyCfg = cfg;
        m_CopyEmbattleLogic.Init(cfg.levelType);
        m_CopyEmbattleLogic.UpdateView(cfg);
    }

    protected override void InitData()
    {
        if (CSharpFunctionToLua.Check("TRIALEmbattleLogic", "InitData"))
        {
            CSharpFunctionToLua.CallLuaFunction("TRIALEmbattleLogic", "InitData");
            return;
        }
	m_PlayerData = NSGameData.GameData.MainRole;
        // Trial battles show only the player's own team panel, never a rival panel.
        m_EmbattleView.SetRivalTeamPanelActive(false);
        m_EmbattleView.SetSingleTeamPanelActive(true);
        InitDefaultData();
    }

    
    public void UpdateView(CopyCfg copyCfg)
    {
        if (CSharpFunctionToLua.Check("TRIALEmbattleLogic", "UpdateView"))
        {
            CSharpFunctionToLua.CallLuaFunction("TRIALEmbattleLogic", "UpdateView", copyCfg);
            return;
        }
	m_CopyCfg = copyCfg;
    }

    protected override void UpdateRolePanel()
    {
        if (CSharpFunctionToLua.Check("TRIALEmbattleLogic", "UpdateRolePanel"))
        {
            CSharpFunctionToLua.CallLuaFunction("TRIALEmbattleLogic", "UpdateRolePanel");
            return;
        }
        m_EmbattleView.UpdateAllRolePanel(GetPlayerRoleInfo(m_PlayerData, m_CurrentEmbattlePos),
            GetEmbattleRoleInfoList(eva, m_CurrentEmbattlePos));
    }
    

    public override void BeginBattleCallback()
    {
        if (CSharpFunctionToLua.Check("TRIALEmbattleLogic", "BeginBattleCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("TRIALEmbattleLogic", "BeginBattleCallback");
            return;
        }
        // RequestCopyBattle is passed to the base helper as the step that sends the battle
        // request.
        DefaultBeginBattleCallback(m_CopyCfg.levelID, RequestCopyBattle);
    }


    private void RequestCopyBattle ()
    {
        CopyCfg _cfg = m_CopyCfg;
        // Only level type 6 makes this extra call; all other types go straight to the copy
        // request.
        if (_cfg.levelType == 6)
            NetMsg_UnendingWar.eMap(_cfg.levelID);

        CopyService.MsgCopyRequest msg = new CopyService.MsgCopyRequest();
        msg.levelId = m_CopyCfg.levelID;
        msg.requestType = CopyService.ERequestType.Team;

        msg.tagBattleData = new CopyService.TagBattleData();
        msg.tagBattleData.levelId = m_CopyCfg.levelID;
        // A normal entry counts as one clear, unlike sweep requests, which put the sweep count
        // here.
        msg.tagBattleData.battleClearingTime = 1;

        RequestSender.SendMessage<CopyService.MsgCopyRequest, CopyService.MsgCopyResponse>(MsgDef.Command.Copy_Request_Cmd,
                                                                                          msg,
                                                                                          (cmdId, seqId, responseMsg) =>
        {
            switch (responseMsg.eResultType)
            {
                // Only a Team result enters battle; any other result leaves the screen as it is.
                case CopyService.EResultType.Team:
                    BattleDataMgr.Instance.SetBattleItem(responseMsg.tagItemList);
                    BattleServer.BattleServerPara para = new BattleServer.BattleServerPara();
                    para.copyId = m_CopyCfg.levelID;
                    para.posTypeKey = GetPositionKey();
                    // para carries the level id and the key from GetPositionKey; MainCity is given
                    // as the scene type and Close as the callback.
                    BattleDataMgr.Instance.RequestEnterBattle(m_CopyCfg, GameFramework.GameSceneType.MainCity, para, Close);                    
                    break;
                default:
                    break;
            }
        }
        );
    }

    protected override BattleCommon.eBattlePositionType GetPositionType()
    {
        // Copy types 3, 2 and 4 map to the fortune, trial and viewpoint positions; any other type
        // falls back to the base class.
        if (m_CopyType == 3)
        {
            return BattleCommon.eBattlePositionType.fortune;
        }
        else if (m_CopyType == 2)
        {
            return BattleCommon.eBattlePositionType.trial;
        }
        else if (m_CopyType == 4)
        {
            return BattleCommon.eBattlePositionType.viewpoint;
        }
        return base.GetPositionType();
    }

    protected override string GetPositionKey()
    {
        if (m_CopyType == 3)
        {
            return "copy_type_fortune";
        }
        else if (m_CopyType == 2)
        {
            return "copy_type_trial";
        }
        else if (m_CopyType == 4)
        {
            // Type 4 keys depend on the info config of the stored trial data, so different info
            // ids give different keys.
            CONFIG_pve.copyInfo cfg = CopyInfoCfgHelper.Instance.GetCopyInfoCfg(m_trialData.infoId);
            return "copy_type_celestrial_{0}" + cfg.id;
        }
        return base.GetPositionKey();
    }
}
