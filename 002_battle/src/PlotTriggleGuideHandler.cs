/*
 * Fires a guide from the current plot. It passes cfg.stepId to UpdateGuideTrigger, resumes
 * guidance, then asks whether the guide's actions are ready. When they are, PauseGame is called
 * outside the "MainCitynew" scene unless cfg.noneStopGame is set. Every path returns true.
 */
using GuidanceImpl;
using UnityEngine.SceneManagement;

class PlotTriggleGuideHandler : PlotEventHandler
{
    public PlotTriggleGuideHandler(PlotEventContainer container) : base(container) { }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        PlotPlayMgr mgr = PlotPlayMgr.instance;
        string currentPlot = mgr.CurrentPlot;
        if (!string.IsNullOrEmpty(currentPlot))
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "剧情为：" + currentPlot + "触发了<"+cfg.guideId+">引导!!!!!!!!!!!!!!!");
        }
        // The trigger update and resume run before the readiness check, so they happen even when
        // the guide fails, and even with an empty current plot.
        mgr.UpdateGuideTrigger(currentPlot, cfg.stepId);
        GuidanceMgr.instance.Resume();
        bool result = AllPlayData.instance.isActionsReadyToRun(cfg.guideId);

        if (result)
        {
            //非主城剧情需要停止游戏
            if (!SceneManager.GetActiveScene().name.Equals("MainCitynew")&& !cfg.noneStopGame)
            {
                battle.UIBattleMgr.instance.PauseGame();
            }
        }
        else
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "剧情触发引导失败，引导actionsID={0}", cfg.guideId);
        }
        return true;
    }

    public override int GetActionType()
    {
        return (int)eActionType.TriggleGuide;
    }
}
