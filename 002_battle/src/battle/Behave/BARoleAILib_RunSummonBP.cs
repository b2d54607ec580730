using Behave.Runtime;

/// <summary>
/// Agent blueprint of RoleAILib's RunSummonTree: the actions of a run summon.
/// </summary>
public abstract class BARoleAILib_RunSummonBP : IAgent
{
    public abstract BehaveResult TickCheckAction(Tree sender);

    public abstract BehaveResult TickIsDieAction(Tree sender);

    public abstract BehaveResult TickRunForTargetAction(Tree sender);

    public abstract BehaveResult TickFinishAction(Tree sender);

    public abstract BehaveResult TickHideAction(Tree sender);

    /// <summary>
    /// Every action of this blueprint has its own handler, so no action reaches the general tick.
    /// </summary>
    public virtual BehaveResult Tick(Tree sender, bool init)
    {
        return BehaveResult.Failure;
    }

    public virtual void Reset(Tree sender)
    {
    }

    public virtual int SelectTopPriority(Tree sender, params int[] IDs)
    {
        return IDs[0];
    }
}
