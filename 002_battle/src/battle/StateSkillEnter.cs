/*
 * Singleton IStateBase whose only transition leads to StateFinish on a StateFinish event. Entering
 * always succeeds, Execute plays the die sequence through DoDie, and it reports
 * CharacterEvent.None as its state.
 */
using System.Collections.Generic;
using UnityEngine;
using BattleCommon;
using battle;
using UnityEngine.UI;

namespace battle {
    public class StateSkillEnter : IStateBase {
		
		private StateSkillEnter(){
		}
		private static readonly StateSkillEnter instance = new StateSkillEnter();
		public static StateSkillEnter Instance {
			get{
				return instance;
			}
		}
		
        private List<FSMTransition> transitionList;
        public IStateBase tranfer(CharacterEvent battleEvent){
            // The transition list is built lazily on the first tranfer call.
            if (transitionList == null){
                transitionList = new List<FSMTransition>();
				transitionList.Add(new FSMTransition(StateDie.Instance, CharacterEvent.StateFinish, StateFinish.Instance));
            }
			IStateBase nextState = null;
			for (int i = 0; i < transitionList.Count; i++) {
				// Matching looks only at the event, so the stored source state is never consulted;
				// the first match wins, and any other event yields null, meaning no transition.
				if (transitionList[i].getBattleEvent() == battleEvent){
					nextState = transitionList[i].getNextState();	
					break;
				}
			}
			return nextState;
        }
		
        public bool Enter(AnimatorControl role){
            Debug.Log ("[StateDie] Enter");
			return true;
        }

        public void Execute(AnimatorControl role){
			role.DoDie();
        }
        public bool Exit(AnimatorControl role){
            return true;
        }
        public CharacterEvent getState(){
            return CharacterEvent.None;
        }
    }
}
