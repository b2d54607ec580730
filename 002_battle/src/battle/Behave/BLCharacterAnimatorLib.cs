using Behave.Runtime;

/// <summary>
/// Behave library CharacterAnimatorLib: the animation trees of a battle unit.
/// </summary>
public static class BLCharacterAnimatorLib
{
    public enum TreeType
    {
        CharacterAnimatorAgent,
        AttackControl,
    }

    /// <summary>
    /// The agent's Repeat action lets a pass run again in the same tick; its dead-loop check
    /// fails the fourth call, so four passes are the most one tick can run.
    /// </summary>
    const int AgentPasses = 4;

    public static Tree InstantiateTree(TreeType type, IAgent agent)
    {
        switch (type)
        {
            case TreeType.CharacterAnimatorAgent:
                return AgentTree((BACharacterAnimatorLib_AgentBp)agent);
            case TreeType.AttackControl:
                return AttackTree((BACharacterAnimatorLib_AttackBp)agent);
        }
        return null;
    }

    /// <summary>
    /// One pass: transfer to the state the event leads to, else tick the current state's action.
    /// After each pass the Repeat check decides whether another pass runs.
    /// </summary>
    static Tree AgentTree(BACharacterAnimatorLib_AgentBp a)
    {
        TreeNode[] passes = new TreeNode[AgentPasses * 2];
        for (int i = 0; i < AgentPasses; i++)
        {
            passes[i * 2] = new PrioritySelectorNode(
                new ActionNode("TransferCheck", a.TickTransferCheckAction),
                new ActionNode("ForcePlay", a.TickForcePlayAction),
                new ActionNode("Hide", a.TickHideAction),
                new ActionNode("Enter", a.TickEnterAction),
                new ActionNode("Run", a.TickRunAction),
                new ActionNode("Idle", a.TickIdleAction),
                new ActionNode("Die", a.TickDieAction),
                new ActionNode("Dismiss", a.TickDismissAction),
                new ActionNode("Hurt", a.TickHurtAction),
                new ActionNode("Win", a.TickWinAction),
                new ActionNode("UniqueSkill", a.TickUniqueSkillAction),
                new ActionNode("AutoSkill", a.TickAutoSkillAction),
                new ActionNode("Magic", a.TickMagicAction),
                new ActionNode("StartSkill", a.TickStartSkillAction),
                new ActionNode("BeginBattleSkill", a.TickBeginBattleSkillAction),
                new ActionNode("Attack", a.TickAttackAction));
            passes[i * 2 + 1] = new ActionNode("Repeat", a.TickRepeatAction);
        }
        return new Tree(a, new SequenceNode(passes));
    }

    /// <summary>
    /// The skill's release type picks one sequence: normal (play and release), chant or guide
    /// (begin, loop until released, release); each waits for its clip and ends the skill.
    /// </summary>
    static Tree AttackTree(BACharacterAnimatorLib_AttackBp a)
    {
        return new Tree(a, new SelectorNode(
            new SequenceNode(
                new ActionNode("IsNormal", a.TickIsNormalAction),
                new ActionNode("NormalRelease", a.TickNormalReleaseAction),
                new ActionNode("RunningCheck", a.TickRunningCheckAction),
                new ActionNode("SkillEnd", a.TickSkillEndAction)),
            new SequenceNode(
                new ActionNode("IsChant", a.TickIsChantAction),
                new ActionNode("ChantBegin", a.TickChantBeginAction),
                new ActionNode("RunningCheck", a.TickRunningCheckAction),
                new ActionNode("ChantLoop", a.TickChantLoopAction),
                new ActionNode("ChantLoopCheck", a.TickChantLoopCheckAction),
                new ActionNode("ChantRelease", a.TickChantReleaseAction),
                new ActionNode("RunningCheck", a.TickRunningCheckAction),
                new ActionNode("SkillEnd", a.TickSkillEndAction)),
            new SequenceNode(
                new ActionNode("IsGuide", a.TickIsGuideAction),
                new ActionNode("GuideBegin", a.TickGuideBeginAction),
                new ActionNode("RunningCheck", a.TickRunningCheckAction),
                new ActionNode("GuideLoop", a.TickGuideLoopAction),
                new ActionNode("GuideLoopCheck", a.TickGuideLoopCheckAction),
                new ActionNode("GuideRelease", a.TickGuideReleaseAction),
                new ActionNode("RunningCheck", a.TickRunningCheckAction),
                new ActionNode("SkillEnd", a.TickSkillEndAction))));
    }
}
