using Behave.Runtime;

/// <summary>
/// Agent blueprint of RoleAILib's EVENT_TRIGGER tree: the actions of the health-triggered rules.
/// </summary>
public abstract class BARoleAILib_EventTriggerBP : IAgent
{
    public abstract BehaveResult TickCheckLifeAction(Tree sender);

    public abstract BehaveResult TickConditionPassedAction(Tree sender);

    public abstract BehaveResult TickUniqueSkillAction(Tree sender);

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
