/*
 * Drives the group competition formation screen as a pooled singleton. A caller runs ShowView with
 * a copy config and then SetSaveTeamAction; when the player begins battle, the default start flow
 * runs and, on success, the view closes and the stored action receives the selected roles. Several
 * public methods first ask CSharpFunctionToLua whether Lua handles them, and if so they forward
 * their arguments and return without touching C# state. Saved formations are restored from the
 * group competition slot, or from the challenge-copy slot when none exists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

public class GCompEmbattleLogic:EmbattleBaseLogic
{
    private CopyCfg copyCfg;
    private tagPlayerData playerData;
    private Action<List<tagRoleData>> SaveTeamAction;

    public static GCompEmbattleLogic Instance
    {
        get
        {
            return SingletonPool.Get<GCompEmbattleLogic>();
        }
    }

    public void ShowView(CopyCfg copyCfg)
    {
        // When Lua takes this call, Init and UpdateView do not run here, so copyCfg stays unset on
        // the C# side.
        if (CSharpFunctionToLua.Check("GCompEmbattleLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompEmbattleLogic", "ShowView", new object[] { copyCfg });
            return;
        }
        Init(-1);
        UpdateView(copyCfg);
    }

    public void UpdateView(CopyCfg copyCfg)
    {
        if (CSharpFunctionToLua.Check("GCompEmbattleLogic", "UpdateView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompEmbattleLogic", "UpdateView", new object[] { copyCfg });
            return;
        }
        // BeginBattleCallback reads levelID from this stored config.
        this.copyCfg = copyCfg;
    }
	
	public void SetSaveTeamAction(Action<List<tagRoleData>> anAction)
    {
        if (CSharpFunctionToLua.Check("GCompEmbattleLogic", "SetSaveTeamAction"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompEmbattleLogic", "SetSaveTeamAction", new object[] { anAction });
            return;
        }
        SaveTeamAction = anAction;
    }
	
	public List<tagRoleData> GetSelectList()
	{
		return m_SelectList;
	}

    protected override void InitData()
    {
        playerData = NSGameData.GameData.MainRole;
        m_EmbattleView.SetRivalTeamPanelActive(false);
        m_EmbattleView.SetSingleTeamPanelActive(true);
        InitDefaultData();
    }

    public override void BackCallback()
    {
        base.BackCallback();
    }

    protected override void UpdateRolePanel()
    {
        m_EmbattleView.UpdateAllRolePanel(
            //主角信息
            GetPlayerRoleInfo(playerData, m_CurrentEmbattlePos),
            //兵将信息
            GetEmbattleRoleInfoList(eva, m_CurrentEmbattlePos)
            );
    }

    public override void BeginBattleCallback()
    {
        if (CSharpFunctionToLua.Check("GCompEmbattleLogic", "BeginBattleCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompEmbattleLogic", "BeginBattleCallback", new object[0]);
            return;
        }
        Action onStartSuccess = () =>
        {
            // The view may already be destroyed by the time the start succeeds; in that case
            // nothing is closed and the save action is skipped.
            if (m_EmbattleView)
            {
                Close();
                UIManager.Instance.CloseView(m_EmbattleView);
                if (SaveTeamAction != null)
                {
                    SaveTeamAction(m_SelectList);
                }
            }
        };
        DefaultBeginBattleCallback(copyCfg.levelID, onStartSuccess);
    }

    protected override BattleCommon.eBattlePositionType GetPositionType()
    {
        return BattleCommon.eBattlePositionType.BPT_GROUPSTAGE;
    }

    protected override string GetPositionKey()
    {
        return "group_competition";
    }

    protected override List<tagRoleData> RevertBattleFormation()
    {
        EmbattlePositionInfo groupCompetitionEmbattleInfo = GCompUtil.GetGCompPositionInfo();
        // With no saved group competition formation, the challenge-copy formation stored under key
        // "copy" is used as the starting lineup.
        if (!GCompUtil.HasEmbattleInfo(groupCompetitionEmbattleInfo))
        {
            return EmbattleFormationLogic.Revert(BattleCommon.eBattlePositionType.BPT_CHALLENGECOPY,
                "copy", NSGameData.GameData.MainRole.UUID);
        }

        return EmbattleFormationLogic.Revert(GetPositionType(), GetPositionKey(), NSGameData.GameData.MainRole.UUID);
    }
}
