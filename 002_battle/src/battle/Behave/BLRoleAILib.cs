using Behave.Runtime;

/// <summary>
/// Behave library RoleAILib: the AI trees of the battle units. Each tree is built from the
/// actions of its agent blueprint; a sequence runs its actions in order until one fails or runs,
/// a selector tries them in order until one succeeds or runs.
/// </summary>
public static class BLRoleAILib
{
    public enum TreeType
    {
        PlayerTree,
        NPC,
        PVP,
        AUTO_ATTACK_AGENT,
        EVENT_TRIGGER,
        RunSummonTree,
    }

    public static Tree InstantiateTree(TreeType type, IAgent agent)
    {
        switch (type)
        {
            case TreeType.PlayerTree:
                return PlayerTree((BARoleAILib_PlayerBP)agent);
            case TreeType.NPC:
                return NpcTree((BARoleAILib_NpcBP)agent);
            case TreeType.PVP:
                return PvpTree((BARoleAILib_PVPBP)agent);
            case TreeType.AUTO_ATTACK_AGENT:
                return AutoAttackTree((BARoleAILib_AutoAttackAgentBp)agent);
            case TreeType.EVENT_TRIGGER:
                return EventTriggerTree((BARoleAILib_EventTriggerBP)agent);
            case TreeType.RunSummonTree:
                return RunSummonTree((BARoleAILib_RunSummonBP)agent);
        }
        return null;
    }

    /// <summary>
    /// Run to the battle position, wait until the battle starts, find a target, cast the opening
    /// skills, then attack it in range or run to it.
    /// </summary>
    static Tree PlayerTree(BARoleAILib_PlayerBP a)
    {
        return new Tree(a, new SequenceNode(
            new ActionNode("RunforBattle", a.TickRunforBattleAction),
            new ActionNode("InBattle", a.TickInBattleAction),
            new ActionNode("FindInviewTarget", a.TickFindInviewTargetAction),
            new ActionNode("DoStartSkill", a.TickDoStartSkillAction),
            new ActionNode("DoBeginBattleSkill", a.TickDoBeginBattleSkillAction),
            new SelectorNode(
                new SequenceNode(
                    new ActionNode("InAttackRange", a.TickInAttackRangeAction),
                    new ActionNode("AutoAttack", a.TickAutoAttackAction)),
                new ActionNode("RunForTarget", a.TickRunForTargetAction))));
    }

    /// <summary>
    /// Out of battle: hide, enter and wait for the enter to finish, then start the battle. In
    /// battle: find a target, cast the opening skills, then attack it in range or run to it.
    /// </summary>
    static Tree NpcTree(BARoleAILib_NpcBP a)
    {
        return new Tree(a, new SelectorNode(
            new SequenceNode(
                new ActionNode("OutOfBattle", a.TickOutOfBattleAction),
                new ActionNode("Hide", a.TickHideAction),
                new ActionNode("Enter", a.TickEnterAction),
                new ActionNode("EnterFinish", a.TickEnterFinishAction),
                new ActionNode("BattleFinish", a.TickBattleFinishAction)),
            new SequenceNode(
                new ActionNode("FindInviewTarget", a.TickFindInviewTargetAction),
                new ActionNode("DoStartSkill", a.TickDoStartSkillAction),
                new ActionNode("DoBeginBattleSkill", a.TickDoBeginBattleSkillAction),
                new SelectorNode(
                    new SequenceNode(
                        new ActionNode("InAttackRange", a.TickInAttackRangeAction),
                        new ActionNode("AutoAttack", a.TickAutoAttackAction)),
                    new ActionNode("RunForTarget", a.TickRunForTargetAction)))));
    }

    /// <summary>
    /// Find a target, cast the opening skills, then attack it in range or run to it.
    /// </summary>
    static Tree PvpTree(BARoleAILib_PVPBP a)
    {
        return new Tree(a, new SequenceNode(
            new ActionNode("FindInviewTarget", a.TickFindInviewTargetAction),
            new ActionNode("DoStartSkill", a.TickDoStartSkillAction),
            new ActionNode("DoBeginBattleSkill", a.TickDoBeginBattleSkillAction),
            new SelectorNode(
                new SequenceNode(
                    new ActionNode("InAttackRange", a.TickInAttackRangeAction),
                    new ActionNode("AutoAttack", a.TickAutoAttackAction)),
                new ActionNode("RunForTarget", a.TickRunForTargetAction))));
    }

    /// <summary>
    /// Hold while controlled, then once the common cooldown is over retarget and fire the first
    /// attack that can go (magic, unique skill, event rule, auto skill, normal attack), and
    /// restart the common cooldown.
    /// </summary>
    static Tree AutoAttackTree(BARoleAILib_AutoAttackAgentBp a)
    {
        return new Tree(a, new SequenceNode(
            new ActionNode("AddCDCount", a.TickAddCDCountAction),
            new SelectorNode(
                new ActionNode("CheckHold", a.TickCheckHoldAction),
                new ActionNode("DoHold", a.TickDoHoldAction)),
            new ActionNode("CheckCommonCD", a.TickCheckCommonCDAction),
            // Retarget only succeeds when a taunt picks a new target; otherwise the current target stays.
            new SelectorNode(
                new ActionNode("Retarget", a.TickRetargetAction),
                new ActionNode("KeepTarget", t => BehaveResult.Success)),
            new SelectorNode(
                new ActionNode("AutoMagic", a.TickAutoMagicAction),
                new ActionNode("AutoUniqueSkill", a.TickAutoUniqueSkillAction),
                new ActionNode("EventTrigger", a.TickEventTriggerAction),
                new ActionNode("SkillAttack", a.TickSkillAttackAction),
                new ActionNode("NormalAttack", a.TickNormalAttackAction)),
            new ActionNode("ResetCommonCD", a.TickResetCommonCDAction)));
    }

    /// <summary>
    /// Check the life rules, and fire the action of the rule that passed.
    /// </summary>
    static Tree EventTriggerTree(BARoleAILib_EventTriggerBP a)
    {
        return new Tree(a, new SequenceNode(
            new ActionNode("CheckLife", a.TickCheckLifeAction),
            new ActionNode("ConditionPassed", a.TickConditionPassedAction),
            new ActionNode("UniqueSkill", a.TickUniqueSkillAction)));
    }

    /// <summary>
    /// A dead summon waits for its death animation; a live one dies with its owner, else runs
    /// on and is removed once it has left the screen.
    /// </summary>
    static Tree RunSummonTree(BARoleAILib_RunSummonBP a)
    {
        return new Tree(a, new SelectorNode(
            new ActionNode("IsDie", a.TickIsDieAction),
            new SequenceNode(
                new ActionNode("Check", a.TickCheckAction),
                new ActionNode("RunForTarget", a.TickRunForTargetAction),
                new ActionNode("Finish", a.TickFinishAction),
                new ActionNode("Hide", a.TickHideAction))));
    }
}
