/*
 * Behaviour-tree agent for a player unit. The constructor builds the player tree bound to this
 * agent, and Tick stores the frame delta and ticks the tree, which calls back the Tick*Action
 * overrides. The unit moves from RunForBattle to InBattlePosition, then between RunForTarget and
 * Inbattle, and becomes Outbattle when no enemy is left. The shared m_targetInView is chosen by
 * FindLaughedBuffTarget, cleared when that unit dies, and chosen again on the
 * ANEW_FIND_VIEW_TARGET event. Auto attacks are handed to AutoAttackAgent.
 */
using System.Collections.Generic;
using Behave.Runtime;
using UnityEngine;
using battle;

namespace battle
{
    public class PlayerAIAgent : BARoleAILib_PlayerBP
    {
        /// <summary>
        /// With no tree, Tick returns Failure and no action runs.
        /// </summary>
        private Tree m_Tree = null;
        /// <summary>
        /// 时间偏移量
        /// </summary>
        private float m_DeltaTime = 0;

        public Character m_role;
        private AutoAttackAgent autoAttackAgent;
      
        Character m_targetInView = null;

        public PlayerAIAgent(Character playerP,ConditionChecker conditionChecker)
        {
            m_Tree = BLRoleAILib.InstantiateTree(BLRoleAILib.TreeType.PlayerTree, this);
            m_role = playerP;
            this.autoAttackAgent = new AutoAttackAgent(m_role,conditionChecker);
            // Registered for each agent that is created. The handler replaces the current view
            // target right away, using the same filter as the normal search.
            BattleEventRegisterControl.Register(eAIEvent.ANEW_FIND_VIEW_TARGET.ToString(), (type, obj) =>
            {
                this.m_targetInView = UnitTargetSelector.FindLaughedBuffTarget(m_role, isReleaseStartSkillFilter);
            });
        }
        public void ReplaceSkillBox(Character role)
        {
            // Passes the role's current skill box, so auto attacks use the skills that replaced
            // the old ones.
            autoAttackAgent.ReplaceSkillBox(role.skillControl.GetSkillBox());
        }
        public BehaveResult Tick(float deltaTime)
        {
            if(m_Tree!= null) {
                m_DeltaTime = deltaTime;
                return m_Tree.Tick();
            }
            return BehaveResult.Failure;
        }

       

        /// <summary>
        /// Returns Running while moving, Success once in position or when the unit is not in
        /// RunForBattle, and Failure when there is no opposing unit.
        /// </summary>
        public override BehaveResult TickRunforBattleAction(Tree sender)
        {           
            if (m_role.m_status == BattleEnums.eUnitBattleStatus.RunForBattle)
            {              
                Character targetCharacter = findNextBattleNearestTarget();
                if(targetCharacter!= null){                  
                    // Only x is compared. Example: own x 0, radii 0.5 and 0.5, normal range 2 and
                    // ready distance 1 give a reach of 4. A target at x 3.5 makes the unit stop,
                    // and a target at x 6 keeps it running toward the target.
                    float buffDisatnce = m_role.transform.position.x + m_role.fightForceControl.Data.volumeRadius + targetCharacter.fightForceControl.Data.volumeRadius + m_role.fightForceControl.Data.NormalAttackRange;
                    buffDisatnce = buffDisatnce + BattleProperty.Instance.DistanceForReady;
                    if (buffDisatnce>= targetCharacter.transform.position.x)
                    {
                        BehaviourCommandControl.ExecuteStopCommand(m_role);
                        m_role.m_status = BattleEnums.eUnitBattleStatus.InBattlePosition; ;
                        return BehaveResult.Success;
                    }
                    else {
                        BehaviourCommandControl.ExecuteRunCommand(m_role, targetCharacter.transform.position);
                        return BehaveResult.Running;
                    }                    
                }                              
                return BehaveResult.Failure;
            }
            return BehaveResult.Success;
        }

        /// <summary>
        /// Picks the opposing unit closest along x only. The strict less-than keeps the first unit
        /// among ties, and an empty list returns null.
        /// </summary>
        private Character findNextBattleNearestTarget()
        {
            Character targetCharacter = null;
            float distance = 0;
            List<Character> unitList = PlayerMgr.Instance.GetOpposeUnitList(m_role);
            for (int i = 0; i < unitList.Count; i++)
            {
                Character cTarget = unitList[i];
                float dis = Mathf.Abs(m_role.transform.position.x - cTarget.transform.position.x);
                if (targetCharacter == null || dis<distance)
                {
                    targetCharacter = cTarget;
                    distance = Mathf.Abs(m_role.transform.position.x - cTarget.transform.position.x);
                }
            }
            return targetCharacter;
        }

        public override BehaveResult TickInBattleAction(Tree sender)
        {
            // Success only while the unit is chasing a target or fighting.
            if (this.m_role.m_status == BattleEnums.eUnitBattleStatus.RunForTarget ||
                    this.m_role.m_status == BattleEnums.eUnitBattleStatus.Inbattle)
            {
                return BehaveResult.Success;
            }           
            return BehaveResult.Failure;
        }


        public override BehaveResult TickDoStartSkillAction(Tree sender)
        {
            // The start-skill state is cleared before the command is issued, so the skill fires
            // only once. The tree gets Failure when the skill was issued and Success when none is
            // due.
            if (m_role.skillControl.GetSkillBox().CanDoStartSkill())
            {
                m_role.skillControl.GetSkillBox().SetStartSkillState(false);
                m_role.targetControl.SetTarget(m_targetInView);
                BehaviourCommandControl.ExecuteStartSkillCommand(m_role);
                return BehaveResult.Failure;
            }
            return BehaveResult.Success;
        }

        public override BehaveResult TickDoBeginBattleSkillAction(Tree sender)
        {
            // The begin-battle skill needs both the skill to be ready and the view target to be in
            // attack range.
            if (m_role.skillControl.GetSkillBox().CanDoBeginBattleSkill() && CharacterUtil.IsInAttackRange(m_role, m_targetInView))
            {
                m_role.skillControl.GetSkillBox().SetBeginBattleSkillState(false);
                m_role.targetControl.SetTarget(this.m_targetInView);
                BehaviourCommandControl.ExecuteBeginBattleSkillCommand(m_role);
                return BehaveResult.Failure;
            }
            return BehaveResult.Success;
        }


        public override BehaveResult TickFindInviewTargetAction(Tree sender)
        {
            // In order: drop a dead target, search again if no target is held, then advance the
            // auto-attack cooldown by the last delta when a target exists.
            if(m_targetInView != null && m_targetInView.IsDie()){
                m_targetInView = null;
            }
            if(this.m_targetInView ==null){
                this.m_targetInView = UnitTargetSelector.FindLaughedBuffTarget(m_role, isReleaseStartSkillFilter);
            }
            if (this.m_targetInView != null)
            {
                this.autoAttackAgent.AddCDCount(m_DeltaTime);
                return BehaveResult.Success;
            }

            // Both failure paths return Failure. Only when no enemy is left does the unit also
            // stop and switch to Outbattle.
            if (!UnitTargetSelector.HasMoreEnemy(m_role))
            {
                m_role.m_status = BattleEnums.eUnitBattleStatus.Outbattle;
                BehaviourCommandControl.ExecuteStopCommand(m_role);
                return BehaveResult.Failure;
            }
            return BehaveResult.Failure;
        }

        /// <summary>
        /// Predicate passed to FindLaughedBuffTarget. It is true for units that carry the
        /// RELEASE_START_SKILL status.
        /// </summary>
        private bool isReleaseStartSkillFilter(Character unit)
        {
            return unit.statusControl.IsContainStatus(RoleStatusEnum.RELEASE_START_SKILL);
        }
        public override BehaveResult TickInAttackRangeAction(Tree sender)
        {
            // In range: lock the target, stop and switch to Inbattle. Out of range returns Failure
            // and changes nothing.
            if (CharacterUtil.IsInAttackRange(m_role, m_targetInView))
            {
                m_role.targetControl.SetTarget(this.m_targetInView);
                BehaviourCommandControl.ExecuteStopCommand(m_role);
                m_role.m_status = BattleEnums.eUnitBattleStatus.Inbattle;
                return BehaveResult.Success;
            }
            return BehaveResult.Failure;
        }

        public override BehaveResult TickRunForTargetAction(Tree sender)
        {           
            // Always returns Success. The unit runs toward a live view target that is out of
            // range. In every other case it stops and switches to Inbattle, including when the
            // target is null or dead.
            if (GameObjectHelper.notNull(m_targetInView) && !m_targetInView.IsDie() && !CharacterUtil.IsInAttackRange(m_role,m_targetInView))
            {
                BehaviourCommandControl.ExecuteRunCommand(m_role, m_targetInView.transform.position);
            }else
            {
                BehaviourCommandControl.ExecuteStopCommand(m_role);
                m_role.m_status = BattleEnums.eUnitBattleStatus.Inbattle;
            }
            return BehaveResult.Success;           
        }

        public override BehaveResult TickAutoAttackAction(Tree sender)
        {
            return autoAttackAgent.Tick();
        }

    }
}
