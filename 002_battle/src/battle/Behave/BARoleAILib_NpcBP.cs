using Behave.Runtime;

/// <summary>
/// Agent blueprint of RoleAILib's NPC tree: the actions the NPC's tree ticks.
/// </summary>
public abstract class BARoleAILib_NpcBP : IAgent
{
    public abstract BehaveResult TickOutOfBattleAction(Tree sender);

    public abstract BehaveResult TickHideAction(Tree sender);

    public abstract BehaveResult TickEnterAction(Tree sender);

    public abstract BehaveResult TickEnterFinishAction(Tree sender);

    public abstract BehaveResult TickBattleFinishAction(Tree sender);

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
