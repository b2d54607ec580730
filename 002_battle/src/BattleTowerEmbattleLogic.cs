/*
 * Runs the battle-tower lineup screen for a normal floor or for a boss fight, through one static
 * instance that every Show call reuses. Show stores the copy id and mode, initialises the base
 * lineup logic and records the copy config. BeginBattleCallback then asks the server to start the
 * challenge, and on success Battle enters the battle scene and closes the screen. Show, UpdateView
 * and BeginBattleCallback first check for a Lua override and hand the whole call over when one
 * exists. battleType reads the static instance, so it needs Show to have run with no Clear since.
 */
using System.Collections.Generic;

public class BattleTowerEmbattleLogic : EmbattleBaseLogic
{
    public enum EmbattleType
    {
        Boss,
        Normal,
    }
    CopyCfg m_CopyCfg;
    /// <summary>
    /// Shared across Show calls. Clear drops it, so the next Show builds a new one.
    /// </summary>
    static BattleTowerEmbattleLogic instance;

    EmbattleType ty;
    int copyId;

    public static EmbattleType battleType()
    {
        return instance.ty;
    }

    public static void Show(int copyId,EmbattleType ty)
    {
		// When Lua provides this function, it handles Show entirely and none of the C# setup below
		// runs.
		if( CSharpFunctionToLua.Check("BattleTowerEmbattleLogic", "Show" ) )
		{
            CSharpFunctionToLua.CallLuaFunction("BattleTowerEmbattleLogic", "Show", copyId,ty);
			return;
		}
        if (instance == null)
        {
            instance = new BattleTowerEmbattleLogic();
        }
        instance.ty = ty;
        instance.copyId = copyId;
        instance.Init(-1);
        var copyCfg = CopyCfgHelper.Instance.GetCopyCfg(copyId);
        instance.UpdateView(copyCfg);

        // The mode must match the copy's level type: Boss expects ARMY_COPY_BOSS_BAD and Normal
        // expects COPY_LEVEL_BATTLETOWER. A mismatch is only logged, and the screen still opens.
        switch (ty)
        {
            case(EmbattleType.Boss):
                {
                    if(copyCfg.levelType != (int)BattleCommon.eCopyType.ARMY_COPY_BOSS_BAD)
                    {
                        GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "invalid levelType:{0},should be {1},copyId={2}", copyCfg.levelType, (int)BattleCommon.eCopyType.ARMY_COPY_BOSS_BAD,copyId);
                    }
                }
                break;
            case (EmbattleType.Normal):
                {
                    if (copyCfg.levelType != (int)BattleCommon.eCopyType.COPY_LEVEL_BATTLETOWER)
                    {
                        GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "invalid levelType:{0},should be {1},copyId={2}", copyCfg.levelType, (int)BattleCommon.eCopyType.COPY_LEVEL_BATTLETOWER,copyId);
                    }
                }
                break;
        }
    }

    protected override void InitData()
    {
        // Only the player's own team panel is shown; the rival panel is hidden.
        m_EmbattleView.SetRivalTeamPanelActive(false);
        m_EmbattleView.SetSingleTeamPanelActive(true);

        InitDefaultData();
    }

    public void UpdateView(CopyCfg copyCfg)
    {
		// The override is looked up under the CopyEmbattleLogic name, so a Lua UpdateView
		// registered there replaces this one and m_CopyCfg is not set here.
		if( CSharpFunctionToLua.Check("CopyEmbattleLogic", "UpdateView" ) )
		{
            CSharpFunctionToLua.CallLuaFunction("CopyEmbattleLogic", "UpdateView",copyCfg);
			return;
		}
        m_CopyCfg = copyCfg;
    }

    protected override void UpdateRolePanel()
    {
        // 自己为出战主英雄
        m_EmbattleView.UpdateAllRolePanel(GetPlayerRoleInfo(NSGameData.GameData.MainRole, m_CurrentEmbattlePos, null), GetEmbattleRoleInfoList(eva, m_CurrentEmbattlePos));
    }

    public static void Clear()
    {
        instance = null;
    }

    protected override BattleCommon.eBattlePositionType GetPositionType()
    {
        return BattleCommon.eBattlePositionType.POS_TYPE_BATTLE_TOWER;
    }

    /// <summary>
    /// Also sent as posTypeKey when entering battle.
    /// </summary>
    protected override string GetPositionKey()
    {
		return "tower_battle";
    }

	public override void BeginBattleCallback ()
	{
        if (CSharpFunctionToLua.Check("BattleTowerEmbattleLogic", "BeginBattleCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleTowerEmbattleLogic", "BeginBattleCallback");
            return;
        }
        BattleTowerDataMgr.BattleTowerData data = BattleTowerDataMgr.Instance.battleTowerData;
        switch(this.ty)
        {
            case EmbattleType.Normal:
                {
                    // A MinFloor of 0 is replaced by 1, so the server never receives floor 0.
                    int floor = data.MinFloor;
                    if(floor == 0)
                    {
                        floor = 1;
                    }
                    // Stays null until a challenge view response has been received.
                    int? copyId = null;
                    if (data.OpenChallengeViewRspMsg_ != null)
                        copyId = data.OpenChallengeViewRspMsg_.copyId;
                    // Battle runs when the start succeeds; errors go to the main view's handler.
                    BattleTowerDataMgr.NetMsg_BattleTower.ChallengeStart(floor, copyId, Battle, BattleTowerDataMgr.BattleTowerMainViewLogic.HandleLogicError);
                }
                break;
            case EmbattleType.Boss:
                // A boss challenge is identified by the UUID last stored in the client view data,
                // not by a floor.
                BattleTowerDataMgr.NetMsg_BattleTower.ChallengeBossStart(data._ClientViewData.lastChallengeBossUUID, Battle, BattleTowerDataMgr.BattleTowerMainViewLogic.HandleLogicError);
                break;
        }
	}

    void Battle()
    {
        List<string> eml = null;

        var data = BattleTowerDataMgr.Instance.battleTowerData._ClientViewData;

        // The stored lineup list for the active mode is set to null.
        switch(this.ty)
        {
            case EmbattleType.Normal:data.NormalEmbattleList = eml;break;
            case EmbattleType.Boss:data.BossEmbattleList = eml;break;
        }

        CopyCfg cfg = CopyCfgHelper.Instance.GetCopyCfg(copyId);
        DefaultBeginBattleCallback(cfg.levelID,(delegate (){
            BattleDataMgr.Instance.SetBattleItem(null);
            BattleServer.BattleServerPara battlePara = new BattleServer.BattleServerPara();
            // The level id here comes from m_CopyCfg, set in UpdateView, while cfg above is looked
            // up again from copyId.
            battlePara.copyId = m_CopyCfg.levelID;
            battlePara.posTypeKey = GetPositionKey();
            BattleDataMgr.Instance.RequestEnterBattle(cfg,GameFramework.GameSceneType.MainCity, battlePara, ()=>{
                // After entering a normal floor, the round display shows MinFloor out of
                // battleTowerFloorSize. Boss fights leave the round info unchanged, and the screen
                // closes in both cases.
                if(ty == EmbattleType.Normal)
                {
                    battle.BattleInfo.Instance.CurrentRound = data.MinFloor;
                    battle.BattleInfo.Instance.TotalRound = data.battleTowerFloorSize;
                }
                Close();
                return;
            });
            return;
        }),null);
    }
}
