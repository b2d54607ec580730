/*
 * Sends each plot config entry to the handler registered for its action type. The static singleton
 * builds itself once, and its constructor creates every handler in InitAllPlotEvent. Each handler
 * is passed this container and registers itself through AddCommond, so the map fills up as a side
 * effect of constructing the handlers. ExecuteCommond then picks a handler by the entry's
 * actionType and returns what that handler returns.
 */
using System.Collections.Generic;

internal class PlotEventContainer
{
    /// <summary>
    /// Keyed by the int from GetActionType; holds one handler per action type.
    /// </summary>
    private Dictionary<int, IPlotHandler> commondMap;

    private PlotEventContainer()
    {
        this.commondMap = new Dictionary<int, IPlotHandler>();
        this.InitAllPlotEvent();
    }

    public static PlotEventContainer Instance
    {
        get
        {
            return PlotEventContainer.instance;
        }
    }

    /// <summary>
    /// The first registration for an action type wins. If two handlers report the same type, the
    /// one constructed earlier in InitAllPlotEvent stays and the later one is silently dropped.
    /// </summary>
    public void AddCommond(PlotEventHandler handler)
    {
        int actionType = handler.GetActionType();
        if (this.commondMap.ContainsKey(actionType))
        {
            return;
        }
        this.commondMap.Add(actionType, handler);
    }

    /// <summary>
    /// Returns true without running anything for a null config or an action type with no registered
    /// handler.
    /// </summary>
    public bool ExecuteCommond(PlotCfg cfg)
    {
        if (cfg == null)
        {
            return true;
        }
        // Cast to int so it matches the keys stored from GetActionType.
        int actionType = (int)cfg.actionType;
        if (!this.commondMap.ContainsKey(actionType))
        {
            return true;
        }
        IPlotHandler item = this.commondMap[actionType];
        return item.ExecutePlot(cfg);
    }

    /// <summary>
    /// The local variables are never read. Each constructor gets this container, and handlers
    /// derived from PlotEventHandler add themselves to commondMap. The map keeps them alive after
    /// this method returns, and their order here decides which one wins for a shared action type.
    /// </summary>
    private void InitAllPlotEvent()
    {
        PlotCreateRoleHandler plotCreateRoleHandler = new PlotCreateRoleHandler(this);
        PlotDeleteRoleHandler plotDeleteRoleHandler = new PlotDeleteRoleHandler(this);
        PlotHideBattleHandler plotHideBattleHandler = new PlotHideBattleHandler(this);
        PlotHideBattleUIHandler plotHideBattleUIHandler = new PlotHideBattleUIHandler(this);
        PlotBlackScreenHandler plotBlackScreenHandler = new PlotBlackScreenHandler(this);
        PlotExplainHandler plotExplainHandler = new PlotExplainHandler(this);
        PlotMoveCameraHandler plotMoveCameraHandler = new PlotMoveCameraHandler(this);
        PlotTweenCameraHandler plotTweenCameraHandler = new PlotTweenCameraHandler(this);
        PlotShowSkipHandler plotShowSkipHandler = new PlotShowSkipHandler(this);
        PlotCameraAnimationHandler plotCameraAnimationHandler = new PlotCameraAnimationHandler(this);
        PlotSpeakHandler plotSpeakHandler = new PlotSpeakHandler(this);
        PlotPopupSayHandler plotPopupSayHandler = new PlotPopupSayHandler(this);
        PlotPlaySoundHandler plotPlaySoundHandler = new PlotPlaySoundHandler(this);
        PlotPlayActionHandler plotPlayActionHandler = new PlotPlayActionHandler(this);
        PlotPlayEffectHandler plotPlayEffectHandler = new PlotPlayEffectHandler(this);
        PlotIdleHandler plotIdleHandler = new PlotIdleHandler(this);
        PlotRotateHandler plotRotateHandler = new PlotRotateHandler(this);
        PlotMoveHandler plotMoveHandler = new PlotMoveHandler(this);
        PlotTriggleGuideHandler plotTriggleGuideHandler = new PlotTriggleGuideHandler(this);
        PlotBattleOrderHandler plotBattleOrderHandler = new PlotBattleOrderHandler(this);
        PlotShowBattleHandler plotShowBattleHandler = new PlotShowBattleHandler(this);
        PlotShowBattleUIHandler plotShowBattleUIHandler = new PlotShowBattleUIHandler(this);
        PlotEndPlotHandler plotEndPlotHandler = new PlotEndPlotHandler(this);
        PlotDynamicTextHandler plotDynamicTextHandler = new PlotDynamicTextHandler(this);
        PlotEmptyTimeHandler plotEmptyTimeHandler = new PlotEmptyTimeHandler(this);
        PlotAnimationHandler plotAnimationHandler = new PlotAnimationHandler(this);
        PlotShowOnlyBattle plotShowOnlyBattle = new PlotShowOnlyBattle(this);
        PlotBattleSayHandler plotBattleSayHandler = new PlotBattleSayHandler(this);
        PlotAssistEnterHandler plotAssistEnterHandler = new PlotAssistEnterHandler(this);
    }

    /// <summary>
    /// Created during static initialization, so the map is complete before Instance first returns
    /// it.
    /// </summary>
    private static readonly PlotEventContainer instance = new PlotEventContainer();
}
