/*
 * Keeps a character's animation state machine and runs it through a behaviour tree, built by
 * BLCharacterAnimatorLib, whose callbacks are the Tick*Action methods here. Tick stores the
 * incoming CharacterEvent. TickTransferCheckAction asks the current IStateBase singleton for a
 * successor, then runs Exit, Enter and Execute and records the new state. Each per-state action
 * fails unless its state is current; otherwise it waits for the clip, stays Running, or delegates
 * to the owned AttackAgent, posting StateFinish when done. m_doRepeat lets TickRepeatAction
 * succeed once after a transfer or a finish.
 */
using UnityEngine;
using BattleCommon;
using Behave;
using Behave.Runtime;
using UIEventSystem;
using Tree = Behave.Runtime.Tree;

namespace battle {
	public class CharacterAnimatorAgent : BACharacterAnimatorLib_AgentBp {
		Tree m_Tree;

        /// <summary>
        /// Every character starts in the idle state.
        /// </summary>
        IStateBase m_currentState = StateIdle.Instance;
		AnimatorControl m_animatorControl;
		/// <summary>
		/// Event still to be handled: set by Tick, overwritten with StateFinish by finished states,
		/// cleared to None after a transfer.
		/// </summary>
		CharacterEvent m_battleEvent;
		bool m_doRepeat;
		AttackAgent attackAgent;
		DeadLoopChecker m_deadLoopChecker = new DeadLoopChecker();

        public CharacterAnimatorAgent (AnimatorControl animatorControl) {
            this.m_Tree = BLCharacterAnimatorLib.InstantiateTree(BLCharacterAnimatorLib.TreeType.CharacterAnimatorAgent, this);
			this.m_animatorControl = animatorControl;
			attackAgent = new AttackAgent(animatorControl);
        }

		public BehaveResult Tick(CharacterEvent battleEventP){
			if(m_Tree != null){
				// The dead-loop counter is per Tick, so the repeat limit applies to a single tick.
				m_deadLoopChecker.Reset();
				m_battleEvent = battleEventP;
				return m_Tree.Tick();
			}
			return BehaveResult.Failure;
		}

		public void AttackInit(Character target, SkillCfgWraper skillCfgWraper, SkillType skillType){
			attackAgent.AttackInit(target, skillCfgWraper, skillType);
		}

		public override BehaveResult TickRepeatAction (Tree sender){
			// From the fourth repeat check within one Tick this logs the state and event and
			// fails, ending the chain.
			if(m_deadLoopChecker.isDeadLoop()){
                Debug.LogError("behave dead loop happen, state:" + m_currentState + " event:" + m_battleEvent);
				return BehaveResult.Failure;
			}
			// One-shot flag: it is consumed here so the same transfer or finish repeats only once.
			if(m_doRepeat){
				m_doRepeat = false;
				return BehaveResult.Success;
			}
			return BehaveResult.Failure;
		}

		public override BehaveResult TickTransferCheckAction(Tree sender){
			if(m_battleEvent == CharacterEvent.None){
				return BehaveResult.Failure;
			}
			IStateBase nextState = m_currentState.tranfer(m_battleEvent);
			bool nextTransferSucc = false;
			if(nextState != null){
				// Exit runs before Enter; if Enter then fails, m_currentState stays unchanged
				// although the old state's Exit already ran.
				bool curExitSucc = m_currentState.Exit(m_animatorControl);
				if(curExitSucc){
                    // The skill that was current while leaving is passed to the plot check with
                    // false.
                    SkillCfgWraper currentSkill = m_animatorControl.GetParent().skillControl.GetCurrent();
                    if (currentSkill != null)
                    {
                        //标记技能状态结束，触发事件?
                        PlotStatusMgr.Instance.CheckRoleTriggerPlot(m_animatorControl.GetParent(), currentSkill, false);
                    }
					nextTransferSucc = nextState.Enter(m_animatorControl);
				}
			}
			if(nextTransferSucc){

				// The current skill is cleared before Execute, so GetCurrent afterwards returns
				// only a skill set by the new state's Execute, such as DoUniqueSkill.
				m_animatorControl.GetParent().skillControl.SetCurrent(null);
				nextState.Execute(m_animatorControl);
                m_currentState = nextState;
				m_animatorControl.SetCurrentState(m_currentState.getState());

                // A UI event named after the new state is raised only for ePlayerType_Me
                // characters.
                if(m_animatorControl != null && m_animatorControl.GetParent() != null && m_animatorControl.GetParent().m_playerType == BattleCommon.ePlayerType.ePlayerType_Me)
                {
                    UIEventMgr.Raise(m_currentState.getState().ToString(), null);
                }
                
                //标记技能状态开始，触发事件
                SkillCfgWraper skillCfgWraper = m_animatorControl.GetParent().skillControl.GetCurrent();
                // The plot start check is skipped when the transfer was caused by StateFinish.
                if (skillCfgWraper != null && m_battleEvent != CharacterEvent.StateFinish)
                {
                    PlotStatusMgr.Instance.CheckRoleTriggerPlot(m_animatorControl.GetParent(), skillCfgWraper, true);
                }
                // The event is consumed; the repeat then lets the tree run again with None.
                m_battleEvent = CharacterEvent.None;
				m_doRepeat = true;
				return BehaveResult.Success;
			}
			return BehaveResult.Failure;
		}

		public override BehaveResult TickForcePlayAction(Tree sender){
			if(m_currentState == StateForcePlay.Instance){
				return checkStateFinish(true);
			}
			return BehaveResult.Failure;
		}

		public override BehaveResult TickHideAction(Tree sender){
			if(m_currentState == StateHide.Instance){
				return checkStateFinish(true);
			}
			return BehaveResult.Failure;
		}

		/// <summary>
		/// A finished clip becomes a StateFinish event; only the dismiss state passes false and so
		/// does not request a repeat.
		/// </summary>
		BehaveResult checkStateFinish(bool doRepeatIfFinish){
			if(m_animatorControl.stateFinish()){
				m_battleEvent = CharacterEvent.StateFinish;
				m_doRepeat = doRepeatIfFinish;
				return BehaveResult.Success;
			}
			return BehaveResult.Running;
		}

		public override BehaveResult TickEnterAction(Tree sender){
			if(m_currentState == StateEnter.Instance){
				return checkStateFinish(true);
			}
			return BehaveResult.Failure;
		}

		public override BehaveResult TickRunAction(Tree sender){
			if(m_currentState == StateRun.Instance){
				// Run and Win never finish on their own; only a new event through the transfer
				// check leaves them.
				return BehaveResult.Running;
			}
			return BehaveResult.Failure;
		}

        public override BehaveResult TickIdleAction(Tree sender){
            if(m_currentState == StateIdle.Instance){
                return checkStateFinish(true);
            }
            return BehaveResult.Failure;
        }

		public override BehaveResult TickDieAction (Tree sender){
			if(m_currentState == StateDie.Instance){
				return checkStateFinish(true);
			}
			return BehaveResult.Failure;
		}

		public override BehaveResult TickDismissAction (Tree sender)
		{
			if(m_currentState == StateFinish.Instance){
				return checkStateFinish(false);
			}
			return BehaveResult.Failure;
		}
			
		public override BehaveResult TickHurtAction (Tree sender)
		{
			if(m_currentState == StateHurt.Instance){
				return checkStateFinish(true);
			}
			return BehaveResult.Failure;
		}

		public override BehaveResult TickWinAction (Tree sender)
		{
			if(m_currentState == StateWin.Instance){
				return BehaveResult.Running;
			}
			return BehaveResult.Failure;
		}

		public override BehaveResult TickUniqueSkillAction (Tree sender)
		{
			if(m_currentState == StateUniqueSkill.Instance){
				return tickAttackAgent (m_currentState);
			}
			return BehaveResult.Failure;
		}
			
		public override BehaveResult TickAutoSkillAction (Tree sender)
		{
			if(m_currentState == StateAutoSkill.Instance){
				return tickAttackAgent(m_currentState);
			}
			return BehaveResult.Failure;
		}
		public override BehaveResult TickMagicAction (Tree sender)
		{
			if(m_currentState == StateMagic.Instance){
				return tickAttackAgent (m_currentState);
			}
			return BehaveResult.Failure;
		}
		public override BehaveResult TickStartSkillAction (Tree sender)
		{
			if(m_currentState == StateBattleStartSkill.Instance){
				return tickAttackAgent (m_currentState);
			}
			return BehaveResult.Failure;
		}

		public override BehaveResult TickBeginBattleSkillAction(Tree sender)
		{
			if(m_currentState == StateBeginBattleSkill.Instance){
				return tickAttackAgent (m_currentState);
			}
			return BehaveResult.Failure;
		}

		public override BehaveResult TickAttackAction (Tree sender)
		{
			if(m_currentState == StateNormalAttack.Instance){
				return tickAttackAgent(m_currentState);
			}
			return BehaveResult.Failure;
		}

		public BehaveResult tickAttackAgent(IStateBase currentState){
			BehaveResult ret = attackAgent.Tick();
			// Success and Failure from the attack tree both count as finished and post
			// StateFinish.
			if(ret != BehaveResult.Running){
				m_battleEvent = CharacterEvent.StateFinish;
				m_doRepeat = true;
				return BehaveResult.Success;
			}
			return BehaveResult.Running;
		}
	}
}
