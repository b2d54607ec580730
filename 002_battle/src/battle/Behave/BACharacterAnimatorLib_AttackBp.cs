using Behave.Runtime;

/// <summary>
/// Agent blueprint of CharacterAnimatorLib's AttackControl tree: the normal, chant and guide release branches of one skill.
/// </summary>
public abstract class BACharacterAnimatorLib_AttackBp : IAgent
{
    public abstract BehaveResult TickIsNormalAction(Tree sender);

    public abstract BehaveResult TickNormalReleaseAction(Tree sender);

    public abstract BehaveResult TickIsChantAction(Tree sender);

    public abstract BehaveResult TickChantBeginAction(Tree sender);

    public abstract BehaveResult TickChantLoopAction(Tree sender);

    public abstract BehaveResult TickChantReleaseAction(Tree sender);

    public abstract BehaveResult TickChantLoopCheckAction(Tree sender);

    public abstract BehaveResult TickIsGuideAction(Tree sender);

    public abstract BehaveResult TickGuideBeginAction(Tree sender);

    public abstract BehaveResult TickGuideLoopAction(Tree sender);

    public abstract BehaveResult TickGuideReleaseAction(Tree sender);

    public abstract BehaveResult TickGuideLoopCheckAction(Tree sender);

    public abstract BehaveResult TickRunningCheckAction(Tree sender);

    public abstract BehaveResult TickSkillEndAction(Tree sender);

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
