/*
 * AI for a summoned unit that drives an NpcAIAgent. Init optionally hides the unit, builds a
 * condition checker from the AI config group aIGroupId, creates the agent with the attack delay,
 * sets up the die control and registers a WIN handler. OnUpdate ticks the agent only while the
 * unit is Inbattle, alive, not paused and not AI-stopped. aIGroupId and the attack delay must be
 * set before Init, because Init reads them.
 */
using UnityEngine;

namespace battle
{
    public class SummonAI : BaseAI
	{
        private Character monster;
        public int aIGroupId;
        private Character targetInView;
        NpcAIAgent npcAIAgent;
        private float m_attackDelay = 0f;
        private IDieControl m_dieControl;

        /// <summary>
        /// 战斗开始后延迟时间执行
        /// </summary>
        /// <param name="delayTime"></param>
        public void setAttackDelay(float delayTime)
        {
            // Takes effect only when called before Init, which passes the value to NpcAIAgent.
            this.m_attackDelay = delayTime;
        }

		public void Init(Character unit, bool isNeedHide=true)
        {
			monster = unit;
            if (isNeedHide) {
                BehaviourCommandControl.ExecuteHideCommand(unit);
            }
            ConditionChecker conditionChecker = new ConditionChecker();
            conditionChecker.SetCheckList(AICfgMgr.Instance.GetByGroupId(aIGroupId));
            // isNeedHide is passed to the agent as well as deciding whether the unit is hidden
            // here.
            npcAIAgent = new NpcAIAgent(monster, conditionChecker, m_attackDelay, isNeedHide);
            m_dieControl = new CharacterDieEvent(monster);

            // Registered on each Init call. Only PLAYER camp units play the win command.
            BattleEventRegisterControl.Register(BattleEvent.WIN.ToString(), (arg1, arg2) =>
            {
                if (this.monster.m_playerCamp == BattleCommon.ePlayerCamp.PLAYER)
                {
                    BehaviourCommandControl.ExecuteWinCommand(monster);
                }
            });
        }

        public void ChangeSkillBox()
        {
            npcAIAgent.ReplaceSkillBox(monster);
        }

        protected override void OnUpdate()
        {
            // Every state other than Inbattle skips the tick, including running and out-of-battle
            // states.
            if (this.monster.m_status != BattleEnums.eUnitBattleStatus.Inbattle)
            {
                return;
            }
            bool isPause = CharacterStatusPool.Instance.GetStatus(monster, CharacterStatus.Paused);           
            bool isStopAi = CharacterStatusPool.Instance.GetStatus(monster, CharacterStatus.StopAI);
            if (monster.IsDie() || isStopAi || isPause)
            {
                return;
            }
           
            npcAIAgent.Tick(this._deltaTime);
        }

        protected override void OnDispose()
        {          
            // Disposing destroys the die control created in Init. The WIN handler registered in
            // Init is not removed here.
            m_dieControl.Destroy();
        }
    }
}
