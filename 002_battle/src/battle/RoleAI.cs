/*
 * AI for a player role on the same GameObject as its Character. OnInit builds a PlayerAIAgent and
 * a die handler and listens for WIN to run the win command. Each frame the agent ticks while the
 * role is alive and is neither paused nor AI-stopped.
 */
using UnityEngine;
using CONFIG_battle;

namespace battle
{
    public class RoleAI : BaseAI
    {
        private Character m_role;
        private PlayerAIAgent m_roleAIAgent;
        private IDieControl m_dieControl;

        protected override void OnInit()
        {
            m_role = gameObject.GetComponent<Character>();

            ConditionChecker conditionChecker = new ConditionChecker();

            m_roleAIAgent = new PlayerAIAgent(m_role, conditionChecker);

            m_dieControl = new CharacterDieEvent(m_role);

            BattleEventRegisterControl.Register(BattleEvent.WIN.ToString(), (string arg1, object arg2) =>
            {
                BehaviourCommandControl.ExecuteWinCommand(m_role);
            });
        }

        public override void Reset()
        {
            base.Reset();
            // Calls the agent's ReplaceSkillBox, which needs OnInit to have run first, because the
            // agent is created there.
            m_roleAIAgent.ReplaceSkillBox(m_role);
        }
        protected override void OnUpdate()
        {
            if (!CheckState())
            {
                return;
            }
            
            m_roleAIAgent.Tick(_deltaTime);
        }

        private bool CheckState()
        {
            bool checkState = true;
            if (m_role.IsDie())
            {
                return false;
            }
            bool isPaused = CharacterStatusPool.Instance.GetStatus(m_role, CharacterStatus.Paused);
            bool isStopAI = CharacterStatusPool.Instance.GetStatus(m_role, CharacterStatus.StopAI);
            // A paused or AI-stopped role is sent the stop command on every frame that state
            // lasts, and the tick is skipped.
            if ( isStopAI || isPaused )
            {
                BehaviourCommandControl.ExecuteStopCommand(m_role);
                checkState = false;
            }

            return checkState;
        }

        protected override void OnDispose()
        {
            if (m_dieControl != null)
            {
                m_dieControl.Destroy();
                // Cleared so that a repeated OnDispose does not destroy the die handler a second
                // time.
                m_dieControl = null;
            }
        }
    }
}
