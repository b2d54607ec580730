/*
 * Singleton win state. Entering succeeds only if the model has a "win" clip, Execute plays it, and
 * the only transition returns to idle on StateFinish. A failed Enter and every Exit both increment
 * CharacterStatusPool's exist-win count.
 */
using System.Collections.Generic;
using UnityEngine;
using battle;
using UnityEngine.UI;

namespace battle {
    public class StateWin : IStateBase {

		private StateWin(){
		}
		private static readonly StateWin instance = new StateWin();
		public static StateWin Instance {
			get{
				return instance;
			}
		}

        private Dictionary<CharacterEvent, FSMTransition> transitionList;

        public IStateBase tranfer(CharacterEvent battleEvent){
            if (transitionList == null){
                transitionList = new Dictionary<CharacterEvent, FSMTransition>();
                transitionList.Add(CharacterEvent.StateFinish, new FSMTransition(StateWin.Instance, CharacterEvent.StateFinish, StateIdle.Instance));
            }
            IStateBase nextState = null;
            FSMTransition transition = null;
            // TryGetValue leaves transition null for any other event, which means no transition.
            transitionList.TryGetValue(battleEvent, out transition);

            if (transition != null){
                nextState = transition.getNextState();
            }
            return nextState;
        }

        public bool Enter(AnimatorControl role){

			bool ret = role.containsClip("win");
			// Without a win clip the count is incremented here and Enter fails, so the state is
			// never entered; each character thus adds one count either here or in Exit.
			if(!ret)
			{
				CharacterStatusPool.Instance.addExistWinCount();
			}
            return ret;
        }

        public void Execute(AnimatorControl role){
			role.DoWin();
        }
        public bool Exit(AnimatorControl role)
        {
			CharacterStatusPool.Instance.addExistWinCount();
            return true;
        }
        public CharacterEvent getState()
        {
            return CharacterEvent.Win;
        }
    }
}
