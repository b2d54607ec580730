/*
 * Runs a small behaviour tree that turns AI config entries into event-driven actions for one
 * character. In each pass, TickCheckLifeAction marks life-percent entries passed and
 * TickConditionPassedAction asks the ConditionChecker for one entry. TickUniqueSkillAction then
 * fires that entry and sets eventTime, which AutoAttackAgent adds to its common cooldown.
 */
using System.Collections.Generic;
using Behave.Runtime;

namespace battle
{
    public class EventTriggerAgent : BARoleAILib_EventTriggerBP
    {
        private Tree m_Tree;
        public Character m_Role;
        public ConditionChecker m_ConditionChecker;
        private AICfgWraper m_ActiveEvent;
        public float eventTime;

        public EventTriggerAgent(battle.ConditionChecker conditionCheckerP, battle.Character playerP)
        {
            // Without a checker there is no tree: Tick fails, UpdateCD does nothing and m_Role
            // stays unset.
            if (conditionCheckerP != null)
            {
                m_Tree = BLRoleAILib.InstantiateTree(BLRoleAILib.TreeType.EVENT_TRIGGER, this);
                m_Role = playerP;
                m_ConditionChecker = conditionCheckerP;
            }
        }

        public void UpdateCD(float deltaTime)
        {
            if (m_ConditionChecker != null) {
                m_ConditionChecker.addCdCount(deltaTime);
            }
        }

        public BehaveResult Tick()
        {
            if (m_Tree != null)
            {
                // Zeroed on each pass so eventTime reflects only an action fired in this pass.
                eventTime = 0;
                return m_Tree.Tick();
            }
            return BehaveResult.Failure;
        }

        public override BehaveResult TickCheckLifeAction(Tree sender)
        {
            float lifePercent = (float)m_Role.fightForceControl.Data.curLife / m_Role.fightForceControl.Data.life;
            List<AICfgWraper> list = m_ConditionChecker.getByType(battle.BattleEnums.eAICheckConditionType.LifePercent);
            for (int i = 0; i < list.Count; i++)
            {
                AICfgWraper wraper = list[i];
                // Passes only when isInCD() is true and life is below the threshold. Example: 300
                // of 1000 life is 0.3, under conditionValue 50 (0.5), so the entry passes.
                if (wraper.isInCD() && lifePercent < wraper.cfg.conditionValue / 100f)
                {
                    wraper.passed = true;
                }
                else {
                    wraper.passed = false;
                }
            }
            return BehaveResult.Success;
        }
        
        public override BehaveResult TickConditionPassedAction(Tree sender)
        {

            m_ActiveEvent = m_ConditionChecker.GetActiveCfg();
            if (m_ActiveEvent != null)
            {
                return BehaveResult.Success;
            }
            return BehaveResult.Failure;
        }

        public override BehaveResult TickUniqueSkillAction(Tree sender)
        {
            // Reads m_ActiveEvent set by TickConditionPassedAction, so it must run after a
            // successful condition check; only actionTypeA 1 is handled.
            if (m_ActiveEvent.cfg.actionTypeA == 1)
            {
                m_ActiveEvent.resetCdCount();
                BehaviourCommandControl.ExecuteUniqueSkillCommand(m_Role);
                eventTime = m_Role.skillControl.GetSkillWithType(SkillType.UniqueSkill).GetEffectCfg().TotalTime;
                return BehaveResult.Success;
            }
            return BehaveResult.Failure;
        }
    }
}
