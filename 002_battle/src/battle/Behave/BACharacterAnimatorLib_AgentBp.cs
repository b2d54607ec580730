using Behave.Runtime;

/// <summary>
/// Agent blueprint of CharacterAnimatorLib's CharacterAnimatorAgent tree: the state transfer, the per-state actions and the repeat check.
/// </summary>
public abstract class BACharacterAnimatorLib_AgentBp : IAgent
{
    public abstract BehaveResult TickRepeatAction(Tree sender);

    public abstract BehaveResult TickTransferCheckAction(Tree sender);

    public abstract BehaveResult TickForcePlayAction(Tree sender);

    public abstract BehaveResult TickHideAction(Tree sender);

    public abstract BehaveResult TickEnterAction(Tree sender);

    public abstract BehaveResult TickRunAction(Tree sender);

    public abstract BehaveResult TickIdleAction(Tree sender);

    public abstract BehaveResult TickDieAction(Tree sender);

    public abstract BehaveResult TickDismissAction(Tree sender);

    public abstract BehaveResult TickHurtAction(Tree sender);

    public abstract BehaveResult TickWinAction(Tree sender);

    public abstract BehaveResult TickUniqueSkillAction(Tree sender);

    public abstract BehaveResult TickAutoSkillAction(Tree sender);

    public abstract BehaveResult TickMagicAction(Tree sender);

    public abstract BehaveResult TickStartSkillAction(Tree sender);

    public abstract BehaveResult TickBeginBattleSkillAction(Tree sender);

    public abstract BehaveResult TickAttackAction(Tree sender);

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
