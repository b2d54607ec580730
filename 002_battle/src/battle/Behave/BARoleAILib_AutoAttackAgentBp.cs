using Behave.Runtime;

/// <summary>
/// Agent blueprint of RoleAILib's AUTO_ATTACK_AGENT tree: the actions that pick and fire one attack.
/// </summary>
public abstract class BARoleAILib_AutoAttackAgentBp : IAgent
{
    public abstract BehaveResult TickAddCDCountAction(Tree sender);

    public abstract BehaveResult TickCheckHoldAction(Tree sender);

    public abstract BehaveResult TickDoHoldAction(Tree sender);

    public abstract BehaveResult TickCheckCommonCDAction(Tree sender);

    public abstract BehaveResult TickRetargetAction(Tree sender);

    public abstract BehaveResult TickAutoMagicAction(Tree sender);

    public abstract BehaveResult TickAutoUniqueSkillAction(Tree sender);

    public abstract BehaveResult TickEventTriggerAction(Tree sender);

    public abstract BehaveResult TickSkillAttackAction(Tree sender);

    public abstract BehaveResult TickNormalAttackAction(Tree sender);

    public abstract BehaveResult TickResetCommonCDAction(Tree sender);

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
