using Behave.Runtime;

/// <summary>
/// Agent blueprint of RoleAILib's PVP tree: the actions a PVP unit's tree ticks.
/// </summary>
public abstract class BARoleAILib_PVPBP : IAgent
{
    public abstract BehaveResult TickFindInviewTargetAction(Tree sender);

    public abstract BehaveResult TickDoStartSkillAction(Tree sender);

    public abstract BehaveResult TickDoBeginBattleSkillAction(Tree sender);

    public abstract BehaveResult TickInAttackRangeAction(Tree sender);

    public abstract BehaveResult TickAutoAttackAction(Tree sender);

    public abstract BehaveResult TickRunForTargetAction(Tree sender);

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
