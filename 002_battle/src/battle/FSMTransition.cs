/*
 * Immutable record of one state-machine edge: source state, triggering CharacterEvent and target
 * state, all fixed by the constructor.
 */
using BattleCommon;
using UnityEngine;
using battle;   

namespace battle {
    public class FSMTransition {
        private IStateBase CurrentState;
        private CharacterEvent battleEvent;
        private IStateBase nextState;
        public FSMTransition(IStateBase CurrentStateP, CharacterEvent battleEventP , IStateBase nextStateP){
            CurrentState = CurrentStateP;
            battleEvent = battleEventP;
            nextState = nextStateP;
        }
        /// <summary>
        /// States look transitions up by event and use only the target state.
        /// </summary>
        public IStateBase getNextState(){ return nextState;}
        public IStateBase getCurrentState(){return CurrentState;}
        public CharacterEvent getBattleEvent(){return battleEvent;}
    }
}
