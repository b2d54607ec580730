/*
 * Top-level AI for a PVE NPC, ticked each frame through Tick(deltaTime), which stores the delta
 * for the tree's action callbacks. Before battle the tree can hide the NPC, fire its entry skill
 * and wait for entry to finish. In battle it finds a target, runs into range and fires one-shot
 * start and begin-battle skills. After an attack delay it hands off to a nested AutoAttackAgent.
 * Target lookup and the ANEW_FIND_VIEW_TARGET event share m_targetInView.
 */
using Behave.Runtime;
using System;

namespace battle
{
    public class NpcAIAgent : BARoleAILib_NpcBP
    {
        private Tree m_Tree;
        private float m_DeltaTime;
        
        public Character m_role;
        private AutoAttackAgent autoAttackAgent;
        private float attackDelayRandomRange = 2f;
        private bool isNeedHide;
        private float attackDelayTime;
        private float attackDelayTimeCount;
        private bool hiding = false;
        /// <summary>
        /// Set by TickBattleFinishAction and never cleared, after which TickOutOfBattleAction
        /// always fails.
        /// </summary>
        private bool m_Inbattle = false;

        private Character m_targetInView;

        public NpcAIAgent(Character playerP, ConditionChecker conditionChecker, float attackDelay, bool isHide = true)
        {
            isNeedHide = isHide;
            m_Tree = BLRoleAILib.InstantiateTree(BLRoleAILib.TreeType.NPC, this);
            m_role = playerP;
            autoAttackAgent = new AutoAttackAgent(m_role, conditionChecker);
            if (attackDelay > 0) {
                attackDelayTime = attackDelay;
            } else {
                // Used only when no positive attackDelay is given: 0.5 plus up to 2 seconds, so
                // between 0.5 and 2.5.
                attackDelayTime = 0.5f + UnityEngine.Random.value * attackDelayRandomRange;
            }

            // Any ANEW_FIND_VIEW_TARGET event replaces the current target, using the same
            // start-skill filter as TickFindInviewTargetAction.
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

        public override BehaveResult TickOutOfBattleAction(Tree sender)
        {
            //未开战
            if (m_Inbattle)
            {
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

            // The attack agent's timers advance only while a target exists; with none, the action
            // stays Running.
            if (m_targetInView)
            {
                autoAttackAgent.AddCDCount(m_DeltaTime);
                return BehaveResult.Success;
            }
            return BehaveResult.Running;
        }

        bool isReleaseStartSkillFilter(Character unit)
        {
            return unit.statusControl.IsContainStatus(RoleStatusEnum.RELEASE_START_SKILL);
        }
        
        public override BehaveResult TickHideAction(Tree sender)
        {

            //隐身
            if (!hiding && isNeedHide)
            {
                hiding = true;
                BehaviourCommandControl.ExecuteHideCommand(m_role);
            }
            return BehaveResult.Success;
        }



        //进场技能
        public override BehaveResult TickEnterAction(Tree sender)
        {
            // Issues the entry command on every call; TickEnterFinishAction then reports Running
            // while the status pool says the character is still entering.
            BehaviourCommandControl.ExecuteEnterSkillCommand(m_role);
            return BehaveResult.Success;
        }

        public override BehaveResult TickEnterFinishAction(Tree sender)
        {
            if (CharacterStatusPool.Instance.IsEntering(m_role))
            {
                return BehaveResult.Running;
            }

            return BehaveResult.Success;
        }

        public override BehaveResult TickBattleFinishAction(Tree sender)
        {
            //开战
            m_Inbattle = true;
            // Succeeds only once every opposing character is dead.
            if (PlayerMgr.Instance.OpposeAllDie(m_role))
            {
                return BehaveResult.Success;
            }
            return BehaveResult.Failure;
        }

        public override BehaveResult TickInAttackRangeAction(Tree sender)
        {
            if (CharacterUtil.IsInAttackRange(m_role, m_targetInView))
            {
                m_role.targetControl.SetTarget(m_targetInView);
                BehaviourCommandControl.ExecuteStopCommand(m_role);
                return BehaveResult.Success; 
            }

            return BehaveResult.Failure;
        }

        public override BehaveResult TickRunForTargetAction(Tree sender)
        {
            if (GameObjectHelper.notNull(m_targetInView))
            {
                // Always succeeds, even when there is no target to run toward.
                BehaviourCommandControl.ExecuteRunCommand(m_role, (m_targetInView).transform.position);
            }
            return BehaveResult.Success;
        }

        /// <summary>
        /// 子树会存储状态，
        /// 当npc在待机中新出现一个优先级更高的待机动作子树时,后续不会再执行低优先级待机动作
        /// </summary>
        public override BehaveResult TickAutoAttackAction(Tree sender)
        {
            // The delay counter grows only on the waiting path. Example: with delay 1.0 and delta
            // 0.5 the counter reads 0, 0.5, 1.0, 1.5, and the fourth call ticks the attack agent.
            // The counter also keeps growing while the character is not attackable.
            if (attackDelayTimeCount > attackDelayTime
                && CharacterStatusPool.Instance.IsAttackable(m_role))
            {
                return autoAttackAgent.Tick();
            }

            attackDelayTimeCount += m_DeltaTime;
            return BehaveResult.Success;
        }
        
        public override BehaveResult TickDoStartSkillAction(Tree sender)
        {
            if (m_role.skillControl.GetSkillBox().CanDoStartSkill())
            {
                // Clearing the start-skill state makes this fire once; the result is Failure on
                // the firing tick and Success otherwise.
                m_role.skillControl.GetSkillBox().SetStartSkillState(false);
                m_role.targetControl.SetTarget(m_targetInView);
                BehaviourCommandControl.ExecuteStartSkillCommand(m_role);
                return BehaveResult.Failure;
            }
            return BehaveResult.Success;
        }
        
        public override BehaveResult TickDoBeginBattleSkillAction(Tree sender)
        {
            // Same one-shot pattern, but it also requires the target to be in attack range.
            if (m_role.skillControl.GetSkillBox().CanDoBeginBattleSkill() && CharacterUtil.IsInAttackRange(m_role,m_targetInView))
            {
                m_role.skillControl.GetSkillBox().SetBeginBattleSkillState(false);
                m_role.targetControl.SetTarget(m_targetInView);
                BehaviourCommandControl.ExecuteBeginBattleSkillCommand(m_role);
                return BehaveResult.Failure;
            }
            return BehaveResult.Success;
        }
        
    }
}
