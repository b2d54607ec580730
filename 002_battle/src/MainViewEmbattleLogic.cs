/*
 * Lineup editor for the "copy" lineup that MainCityNew reads back. ShowView drives one static
 * instance through the base Init(-1). Each method first asks CSharpFunctionToLua whether Lua's
 * MainCopyLogic defines the same function; if so, it calls that and skips the C# body. In C#,
 * InitData shows only the single-team panel and binds OK to OKBattleCallback. OKBattleCallback
 * saves the selection under this type and key.
 */
using UnityEngine;
using NSGameData;
using battle;

public class MainViewEmbattleLogic : EmbattleBaseLogic
{
	private CopyCfg m_CopyCfg;
	private tagPlayerData m_PlayerData;

    /// <summary>
    /// One shared instance, so repeated ShowView calls reuse its fields across openings.
    /// </summary>
    private static MainViewEmbattleLogic m_MainViewEmbattleLogic = new MainViewEmbattleLogic();
   
    public static void ShowView()
    {
        if (CSharpFunctionToLua.Check("MainCopyLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("MainCopyLogic", "ShowView");
            return;
        }
       

        m_MainViewEmbattleLogic.Init(-1);
    }

    protected override void InitData()
    {
        if (CSharpFunctionToLua.Check("MainCopyLogic", "InitData"))
        {
            CSharpFunctionToLua.CallLuaFunction("MainCopyLogic", "InitData");
            return;
        }
       
        m_PlayerData = NSGameData.GameData.MainRole;

        m_EmbattleView.SetRivalTeamPanelActive(false);
        m_EmbattleView.SetSingleTeamPanelActive(true);
        // Bound through the static instance, which is the same object ShowView initialises.
        m_EmbattleView.ActiveOkBtn(m_MainViewEmbattleLogic.OKBattleCallback);

        InitDefaultData();
    }

    public  void UpdateView()
    {

    }

    protected override void UpdateRolePanel()
    {
        if (CSharpFunctionToLua.Check("MainCopyLogic", "UpdateRolePanel"))
        {
            CSharpFunctionToLua.CallLuaFunction("MainCopyLogic", "UpdateRolePanel");
            return;
        }
        

        // Rebuilds the player panel and the hero list from m_AllHeroListCopy around the currently
        // selected position.
        m_EmbattleView.UpdateAllRolePanel(GetPlayerRoleInfo(m_PlayerData, this.m_CurrentEmbattlePos, null),
            GetEmbattleRoleInfoList(m_AllHeroListCopy, m_CurrentEmbattlePos, null, null));
    }

    protected override BattleCommon.eBattlePositionType GetPositionType()
    {
        return BattleCommon.eBattlePositionType.copy;
    }

    public  void OKBattleCallback()
    {
        if (CSharpFunctionToLua.Check("MainCopyLogic", "OKBattleCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("MainCopyLogic", "OKBattleCallback");
            return;
        }
       

        EmbattleFormationLogic.Save(m_SelectList, 
            this.GetPositionType(), 
            this.GetPositionKey(),
            SetFormationSuccess, SetFormationFail);
    }

    protected override string GetPositionKey()
    {
        return "copy";
    }

    void SetFormationSuccess(int p1, int p2, BattleCommon.BattleCommonRspMsg battleCommonRspMsg)
    {
        GameFramework.UIManager.Instance.CloseView(ViewID.EmbattleView, null);
        this.m_CurrentEmbattlePos = EmbattlePositionEnum.NONE;
    }

    /// <summary>
    /// Failure closes the view and resets the position exactly as success does.
    /// </summary>
    void SetFormationFail(int p1, string p2)
    {
        GameFramework.UIManager.Instance.CloseView(ViewID.EmbattleView, null);
        this.m_CurrentEmbattlePos = EmbattlePositionEnum.NONE;
    }

}
