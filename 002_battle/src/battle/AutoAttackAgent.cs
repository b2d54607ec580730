/*
 * Drives one character's automatic combat choices by ticking a behaviour tree whose action
 * callbacks are the Tick*Action overrides below. The owning agent calls AddCDCount on each frame
 * it has a target, then calls Tick. AddCDCount advances a 0.1-second check timer, the common
 * cooldown timer, the skill box cooldowns and the nested EventTriggerAgent. The skill actions
 * record the config they chose, so TickResetCommonCDAction can lengthen the next cooldown by that
 * skill's effect time.
 */
using Behave.Runtime;

namespace battle
{
    public class AutoAttackAgent : BARoleAILib_AutoAttackAgentBp
    {
        private Tree m_Tree;
        public Character m_role;
        /// <summary>
        /// Seconds since the common cooldown was last reset; compared against m_commonCd.
        /// </summary>
        private float m_commonCdCount;
        private float m_commonCd;
        /// <summary>
        /// m_tickCdCount and m_tickCd throttle TickCheckCommonCDAction, so the common cooldown is
        /// examined only after the check timer exceeds 0.1 seconds.
        /// </summary>
        private float m_tickCdCount;
        private float m_tickCd = 0.1f;

        private SkillBox m_skillBox;
        private EventTriggerAgent m_eventTriggerAgent;
        
        /// <summary>
        /// Skill config picked by an action during the current Tick, or null;
        /// TickResetCommonCDAction reads it to size the next cooldown.
        /// </summary>
        private SkillCfgWraper current_skillCfgWraper;

        public AutoAttackAgent(battle.Character playerP, battle.ConditionChecker conditionCheckerP)
        {
            m_Tree = BLRoleAILib.InstantiateTree(BLRoleAILib.TreeType.AUTO_ATTACK_AGENT, this);
            m_role = playerP;

            m_skillBox = playerP.skillControl.GetSkillBox();
            m_eventTriggerAgent = new EventTriggerAgent(conditionCheckerP, playerP);
            // Registers this agent in the shared pool, keyed by its character.
            AutoAttackAgentPool.Instance.Add(m_role, this);
            
            
            // On the IN_BATTLE event the common cooldown becomes the character's reactionTime,
            // falling back to 0.5 seconds when reactionTime is zero or negative.
            BattleEventRegisterControl.Register(BattleEvent.IN_BATTLE.ToString(), (type, arg) =>
            {
                m_commonCd = m_role.fightForceControl.Data.reactionTime;
                if (m_commonCd <= 0)
                {
                    m_commonCd = 0.5f;
                }
            });
        }
        
        /// <summary>
        /// Later skill queries and AddCDCount use the new box, so the previous box's cooldowns stop
        /// advancing here.
        /// </summary>
        public void ReplaceSkillBox(SkillBox skillBox) {
            m_skillBox = skillBox;
        }
        
        public void ResetCommonCD(float commondCd)
        {
            m_commonCd = commondCd;
            m_commonCdCount = 0;
        }
        public BehaveResult Tick()
        {
            if (m_Tree != null)
            {
                // Cleared before each tree pass so a cooldown reset only sees a skill chosen in
                // this pass.
                current_skillCfgWraper = null;
                return m_Tree.Tick();
            }
            return BehaveResult.Failure;
        }
        
        /// <summary>
        /// The owning agents call this only while they have a target, so all of these timers pause
        /// when no target is found.
        /// </summary>
        public void AddCDCount(float deltaTime)
        {
            m_tickCdCount += deltaTime;
            m_commonCdCount += deltaTime;
            
            m_skillBox.UpdateCD(deltaTime);
            m_eventTriggerAgent.UpdateCD(deltaTime);
        }

        /// <summary>
        /// Always succeeds; the timers are advanced in AddCDCount, not by the tree.
        /// </summary>
        public override BehaveResult TickAddCDCountAction(Tree sender)
        {
            return BehaveResult.Success;
        }

        public override BehaveResult TickCheckHoldAction(Tree sender)
        {
            if (this.m_role.statusControl.IsDizzy())
            {
                return BehaveResult.Failure;
            }
            return BehaveResult.Success;
        }

        /// <summary>
        /// Keeps the tree Running while the character is dizzy; on recovery the common cooldown
        /// restarts from zero at reactionTime, without the fallback used elsewhere.
        /// </summary>
        public override BehaveResult TickDoHoldAction(Tree sender)
        {
            //控制剥夺后回复（受击）
            if (this.m_role.statusControl.IsDizzy())
            {
                return BehaveResult.Running;
            }
            m_commonCdCount = 0;
            m_commonCd = this.m_role.fightForceControl.Data.reactionTime;
            return BehaveResult.Success;
        }

        public override BehaveResult TickCheckCommonCDAction(Tree sender)
        {

            // Example: with ticks of 0.04 s the check timer reads 0.04, 0.08, 0.12, so only the
            // third call compares the common cooldown, and the timer is zeroed whether that
            // comparison succeeds or not.
            if (m_tickCdCount > m_tickCd)
            {
                m_tickCdCount = 0;
                if (m_commonCdCount > m_commonCd)
                {
                    return BehaveResult.Success;
                }
                else
                {
                    return BehaveResult.Failure;
                }
            }
            return BehaveResult.Failure;
        }

        public override BehaveResult TickRetargetAction(Tree sender)
        {
            //根据当前攻击目标状态 和更高优先级判定条件 重新指定目标（一瞬间吧）（攻击目标失效）
            
            Character laughedBuffTarget = UnitTargetSelector.FindLaughedBuffTarget(m_role, null);
            if (laughedBuffTarget != null)
            {
                // The lookup above uses a null filter; on success the found character becomes the
                // attack target.
                m_role.targetControl.SetTarget(laughedBuffTarget);
                return BehaveResult.Success;
            }
            return BehaveResult.Failure;
        }

        public override BehaveResult TickAutoMagicAction(Tree sender)
        {
            // Magic needs both the proactive-skill gate and the auto-magic gate; the magic config
            // is recorded before release so the cooldown reset can use its effect time.
            if (!CharacterUtil.CanReleaseProactiveSkill(m_role)) {
                return BehaveResult.Failure;
            }          
            if (CharacterUtil.CanAutoReleaseMagic(m_role))
            {
                current_skillCfgWraper = m_skillBox.GetMagicSkill();
                MagicMgr.Instance.ReleaseMagic(m_role);
                return BehaveResult.Success;
            }
            return BehaveResult.Failure;
        }
        public override BehaveResult TickAutoUniqueSkillAction(Tree sender)
        {
            if (!CharacterUtil.CanReleaseProactiveSkill(m_role))
            {
                return BehaveResult.Failure;
            }
            if (CharacterUtil.CanAutoReleaseUniqueSkill(m_role)) {
                current_skillCfgWraper = m_skillBox.GetUnique();
                BehaviourCommandControl.ExecuteUniqueSkillCommand(m_role);
                return BehaveResult.Success;
            }
            return BehaveResult.Failure;
        }
        public override BehaveResult TickEventTriggerAction(Tree sender)
        {
            if (!CharacterUtil.CanReleaseProactiveSkill(m_role))
            {
                return BehaveResult.Failure;
            }
            return m_eventTriggerAgent.Tick();
        }

        public override BehaveResult TickSkillAttackAction(Tree sender)
        {
            // Auto skills use a different gate from the proactive actions above; normal attacks
            // below have no character gate, only the skill box check.
            if (!CharacterUtil.CanReleaseAutoSkill(m_role))
            {
                return BehaveResult.Failure;
            }
            if (m_skillBox.IsAutoSkillActive())
            {
                current_skillCfgWraper = m_skillBox.GetAutoSkill();
                BehaviourCommandControl.ExecuteAutoSkillCommand(m_role);
                return BehaveResult.Success;
            }
            return BehaveResult.Failure;
        }
        public override BehaveResult TickNormalAttackAction(Tree sender)
        {
            if (m_skillBox.IsANormalActive())
            {
                current_skillCfgWraper = m_skillBox.GetNormal();
                BehaviourCommandControl.ExecuteNormalAttackCommand(m_role);
                return BehaveResult.Success;
            }
            return BehaveResult.Failure;
        }

        public override BehaveResult TickResetCommonCDAction(Tree sender)
        {
            //普攻冷却
            float eventTime = m_eventTriggerAgent.eventTime;
            // A positive event-trigger time wins; otherwise the effect TotalTime of the skill
            // chosen this pass is used. Example: reactionTime 0.8, eventTime 0 and TotalTime 1.2
            // give a 2.0 s cooldown.
            if (m_eventTriggerAgent.eventTime <= 0 && current_skillCfgWraper != null) {
                eventTime = current_skillCfgWraper.GetEffectCfg().TotalTime;
            }
            m_commonCdCount = 0;
            m_commonCd = this.m_role.fightForceControl.Data.reactionTime + eventTime;
            // A zero or negative sum falls back to 3 seconds, for example when nothing fired and
            // reactionTime is 0.
            if (m_commonCd <= 0)
            {
                m_commonCd = 3f;
            }
            return BehaveResult.Success;
        }
    }
}
