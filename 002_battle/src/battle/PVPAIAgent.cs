/*
 * PVP counterpart of NpcAIAgent: the same tree-driven target search, approach, one-shot start and
 * begin-battle skills and delayed hand-off to an AutoAttackAgent, without the hide and entry
 * phases. It also writes the character's m_status. The status switches to Inbattle when the target
 * is reached or movement stops, and to Outbattle when no enemies remain.
 */
using Behave.Runtime;
using System;

namespace battle
{
    /// <summary>
    /// PVP的AI（不同于PVE的AI）
    /// </summary>
    public class PVPAIAgent : BARoleAILib_PVPBP
    {
        private Tree m_Tree;
        private float m_DeltaTime;
        
        public Character m_role;
        private AutoAttackAgent autoAttackAgent;
        private float attackDelayRandomRange = 2f;
        private float attackDelayTime;
        private float attackDelayTimeCount;

        private Character m_targetInView;

        public PVPAIAgent(Character playerP, ConditionChecker conditionChecker,bool isSelf)
        {
            m_Tree = BLRoleAILib.InstantiateTree(BLRoleAILib.TreeType.PVP, this);
            m_role = playerP;
            autoAttackAgent = new AutoAttackAgent(m_role, conditionChecker);
            // The controlled side keeps attackDelayTime at 0, so with a positive delta it attacks
            // from the second call of TickAutoAttackAction; other characters wait 0.5 to 2.5
            // seconds.
            if (!isSelf)
            {
                attackDelayTime = 0.5f + UnityEngine.Random.value * attackDelayRandomRange;
            }

            // Any ANEW_FIND_VIEW_TARGET event replaces the current target, using the start-skill
            // filter.
            BattleEventRegisterControl.Register(eAIEvent.ANEW_FIND_VIEW_TARGET.ToString(), (type, obj) => {
                m_targetInView = UnitTargetSelector.FindLaughedBuffTarget(m_role,isReleaseStartSkillFilter);
            });
        }
        
        public void ReplaceSkillBox(battle.Character role)
        {
            autoAttackAgent.ReplaceSkillBox(role.skillControl.GetSkillBox());
        }

        public BehaveResult Tick(float deltaTime)
        {
            if (m_Tree != null)
            {
                m_DeltaTime = deltaTime;
                return m_Tree.Tick();
            }
            return BehaveResult.Failure;
        }
        
        public override BehaveResult TickDoStartSkillAction(Tree sender)
        {
            if (m_role.skillControl.GetSkillBox().CanDoStartSkill())
            {
                m_role.skillControl.GetSkillBox().SetStartSkillState(false);
                m_role.targetControl.SetTarget(m_targetInView);
                BehaviourCommandControl.ExecuteStartSkillCommand(m_role);
                // Returns Failure on the tick the start skill fires and Success otherwise;
                // clearing the state keeps it one-shot.
                return BehaveResult.Failure;
            }
            return BehaveResult.Success;
        }
        
        public override BehaveResult TickDoBeginBattleSkillAction(Tree sender)
        {
            // Fires once, and only when the target is already in attack range.
            if (m_role.skillControl.GetSkillBox().CanDoBeginBattleSkill() && CharacterUtil.IsInAttackRange(m_role,m_targetInView))
            {
                m_role.skillControl.GetSkillBox().SetBeginBattleSkillState(false);
                m_role.targetControl.SetTarget(m_targetInView);
                BehaviourCommandControl.ExecuteBeginBattleSkillCommand(m_role);
                return BehaveResult.Failure;
            }
            return BehaveResult.Success;
        }

        //寻找目标
        public override BehaveResult TickFindInviewTargetAction(Tree sender)
        {
            // A dead target is dropped and searched for again in the same call.
            if (m_targetInView != null && m_targetInView.IsDie()) {
                m_targetInView = null;
            }

            if (m_targetInView == null)
            {
                m_targetInView = UnitTargetSelector.FindLaughedBuffTarget(m_role,isReleaseStartSkillFilter);
            }

            // The attack agent's timers advance only while a target exists.
            if (m_targetInView != null)
            {
                autoAttackAgent.AddCDCount(m_DeltaTime);
                return BehaveResult.Success;
            }
            else
            {
                // With no target and no enemies left, the character leaves battle and stops;
                // either way the action fails.
                if (!UnitTargetSelector.HasMoreEnemy(m_role))
                {
                    m_role.m_status = BattleEnums.eUnitBattleStatus.Outbattle;
                    BehaviourCommandControl.ExecuteStopCommand(m_role);
                }
            }
            return BehaveResult.Failure;
        }

        bool isReleaseStartSkillFilter(Character unit) {
            return unit.statusControl.IsContainStatus(RoleStatusEnum.RELEASE_START_SKILL);
        }

        public override BehaveResult TickInAttackRangeAction(Tree sender)
        {
            if (CharacterUtil.IsInAttackRange(m_role, m_targetInView))
            {
                m_role.targetControl.SetTarget(m_targetInView);
                BehaviourCommandControl.ExecuteStopCommand(m_role);
                // Reaching range sets the target, stops movement and marks the character in
                // battle.
                m_role.m_status = BattleEnums.eUnitBattleStatus.Inbattle;
                return BehaveResult.Success;
            }

            return BehaveResult.Failure;
        }

        public override BehaveResult TickRunForTargetAction(Tree sender)
        {
            // Runs only toward a living, non-null target that is out of range; otherwise it stops
            // and marks the character in battle, even with no target. Always succeeds.
            if (GameObjectHelper.notNull(m_targetInView) && !m_targetInView.IsDie() && !CharacterUtil.IsInAttackRange(m_role,m_targetInView))
            {
                BehaviourCommandControl.ExecuteRunCommand(m_role, (m_targetInView).transform.position);
            }
            else {
                BehaviourCommandControl.ExecuteStopCommand(m_role);
                m_role.m_status = BattleEnums.eUnitBattleStatus.Inbattle;
            }
            return BehaveResult.Success;
        }

        /// <summary>
        /// 子树会存储状态，
        /// 当npc在待机中新出现一个优先级更高的待机动作子树时,后续不会再执行低优先级待机动作
        /// </summary>
        public override BehaveResult TickAutoAttackAction(Tree sender)
        {
            // Example: with delay 1.0 and delta 0.5 the counter reads 0, 0.5, 1.0, 1.5, and the
            // fourth call ticks the attack agent. The counter also grows while the character is
            // not attackable.
            if (attackDelayTimeCount > attackDelayTime && CharacterStatusPool.Instance.IsAttackable(m_role))
            {
                return autoAttackAgent.Tick();
            }

            attackDelayTimeCount += m_DeltaTime;
            return BehaveResult.Success;
        }
    }
}
