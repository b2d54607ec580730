/*
 * Opens the enemy-team popup and handles its close and fight buttons. Show and InitViewEvent first
 * ask CSharpFunctionToLua whether a Lua override exists and, if so, hand the call to Lua and stop.
 * Otherwise the view opens with the team data, and InitViewEvent wires Hide and Fight from the
 * shared SingletonPool instance.
 */
using System;
using GameFramework;
using magicSecret;

public class UIMagicFamIntegralRankingRoleInfoLogic
{
    public UIMagicFamIntegralRankingRoleInfoLogic()
    {
    }

    public static UIMagicFamIntegralRankingRoleInfoLogic Instance()
    {
        return SingletonPool.Get<UIMagicFamIntegralRankingRoleInfoLogic>();
    }

    public static void Show(UIMagicFamDekaronViewData team)
    {
        if(CSharpFunctionToLua.Check("UIMagicFamIntegralRankingRoleInfoLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamIntegralRankingRoleInfoLogic", "Show", team);
            return;
        }
        UIMagicFamIntegralRankingRoleInfoView.show(team, Instance().InitViewEvent);
    }

    public void InitViewEvent(UIMagicFamIntegralRankingRoleInfoView view)
    {
        if(CSharpFunctionToLua.Check("UIMagicFamIntegralRankingRoleInfoLogic", "InitViewEvent"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamIntegralRankingRoleInfoLogic", "InitViewEvent", view);
            return;
        }
        if (view)
        {
            view.SetHideEvent(Instance().Hide);
            view.SetFightEvent(Instance().Fight);
        }
    }

    private void Hide(UIMagicFamIntegralRankingRoleInfoView view)
    {
        if (view)
        {
            UIManager.Instance.CloseView(view, null);
        }
    }

    /// <summary>
    /// Fight refuses with tip 1014 when the chapter already has a dungeon chosen (index not -1)
    /// that differs from the zero-based index selectDifficulty-1; for selectDifficulty 2, only
    /// index 1 or -1 lets it continue.
    /// </summary>
    private void Fight()
    {
        UIMagicFamDekaronViewData infos = UIMagicFamDekaronLogic.GetCurrentChapterData();
        MagicChapterInfo chapterInfo = MagicFamChapterDataHolder.Instance.getChapterInfo(UnendingWarLogic.entryChpterId);
        if (chapterInfo != null && chapterInfo.SelectedDungeonIndex != -1)
        {
            if (chapterInfo.SelectedDungeonIndex != infos.selectDifficulty - 1)
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1014").Text);
                return;
            }
        }
        // selectDifficulty is one-based, so a value of 1 reads the first selectable dungeon.
        MSDungeonInfo gameInfo = infos.currentStageInfo.SelectableDungeons[infos.selectDifficulty - 1];
        DungeonsDataCfg dCfg = ICfgHelper<DungeonDataCfgHelper, DungeonsDataCfg>.instance.GetCfg(gameInfo.DungeonKey);
        // With no config for the key there is no copy to line up for, so nothing opens.
        if (dCfg == null)
        {
            return;
        }
        // The key is read as two underscore-separated integers; for example "12_3" gives stage 12
        // and difficulty 3, which are stored in UnendingWarLogic after the embattle view opens.
        string[] k = gameInfo.DungeonKey.Split('_');
        int guanqia = int.Parse(k[0]);
        int difficultyLevel = int.Parse(k[1]);
        MagicFamEmbattleLogic.ShowView(CopyCfgHelper.Instance.GetCopyCfg(dCfg.CopyId));
        UnendingWarLogic.entryDungeon = guanqia;
        UnendingWarLogic.dungeonDifficulty = difficultyLevel;
    }
}
