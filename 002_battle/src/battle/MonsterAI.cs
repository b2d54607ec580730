/*
 * Drives one monster's AI. Init loads the condition list for aIGroupId, builds an NpcAIAgent and a
 * die handler, and subscribes to battle enter and leave events that set the unit's status. Each
 * frame the agent ticks only while the monster is in battle and alive, and is neither paused nor
 * AI-stopped. Init is separate from OnInit, so it must be called explicitly, with aIGroupId set
 * beforehand.
 */
using UnityEngine;
using battle;
using CONFIG_battle;

namespace battle
{
    public class MonsterAI : BaseAI
    {
        private Character monster;
        public int aIGroupId = 0;
        private Character targetInView = null;
        private NpcAIAgent npcAIAgent;
        private IDieControl m_dieControl;

        public void Init(Character unit)
        {

            monster = unit;
            BehaviourCommandControl.ExecuteHideCommand(unit);

            ConditionChecker conditionChecker = new ConditionChecker();
            
            // aIGroupId is read here, so changing it after Init does not reload the condition
            // list.
            conditionChecker.SetCheckList(AICfgMgr.Instance.GetByGroupId(aIGroupId));
            
            npcAIAgent = new NpcAIAgent(monster, conditionChecker, 0f, true);  
            m_dieControl = new CharacterDieEvent(monster);

            // Only the boss (ENEMY) starts in battle, so that it hides and plays its entrance while
            // ProcessBossEnter waits for it. Other monsters wait for the IN_BATTLE event.
            if (monster.m_playerType == BattleCommon.ePlayerType.ENEMY)
            {
                monster.m_status = BattleEnums.eUnitBattleStatus.Inbattle;
            }
 

            BattleEventRegisterControl.Register(BattleEvent.IN_BATTLE.ToString(), (string arg1, object arg2) =>
            {
                if (monster.m_status != BattleEnums.eUnitBattleStatus.Inbattle)
                {
                    monster.m_status = BattleEnums.eUnitBattleStatus.Inbattle;
                }
            });

            BattleEventRegisterControl.Register(BattleEvent.OUT_BATTLE.ToString(), (string arg1, object arg2) => 
            {
                // Leaving battle always sets Outbattle, which makes OnUpdate return early until
                // the next IN_BATTLE event.
                monster.m_status = BattleEnums.eUnitBattleStatus.Outbattle;
            });

        }

        public override void Reset()
        {
            base.Reset();
            // Needs Init to have run, because npcAIAgent is created there.
            npcAIAgent.ReplaceSkillBox(monster);
        }

        protected override void OnUpdate()
        {
            if (monster.m_status != BattleEnums.eUnitBattleStatus.Inbattle)
            {
                return;
            }

            bool isPaused = CharacterStatusPool.Instance.GetStatus(monster, CharacterStatus.Paused);
            bool isStopAI = CharacterStatusPool.Instance.GetStatus(monster, CharacterStatus.StopAI);
            if (monster.IsDie() || isStopAI || isPaused)
            {
                return;
            }

            npcAIAgent.Tick(_deltaTime);
        }

        protected override void OnDispose()
        {
            m_dieControl.Destroy();
        }
     }
}
