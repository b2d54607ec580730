/*
 * Keeps a fighter hidden. Enter requires a clip named "hide" and Execute plays it. tranfer allows
 * Enter into the entrance state, Die into death, and StateFinish back to this same state.
 */
using System.Collections.Generic;

namespace battle
{
    public class StateHide : IStateBase
    {
        private StateHide()
        {
        }

        private static readonly StateHide instance = new StateHide();
        public  static StateHide Instance
        {
            get
            {
                return instance;
            }
        }

        private List<FSMTransition> transitionList = null;

        public IStateBase tranfer(CharacterEvent battleEvent)
        {
            if (null == this.transitionList)
            {
                this.transitionList = new List<FSMTransition>();
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.Enter, StateEnter.Instance));
                // A finished hide clip maps to this same instance, so the fighter stays hidden
                // until an Enter or Die event arrives.
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.StateFinish, Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.Die, StateDie.Instance));
            }
            // Any other event, such as Hurt or Win, finds no edge and returns null.
            IStateBase t = null;
            for (int i = 0; i < this.transitionList.Count; ++i)
            {
                if (this.transitionList[i].getBattleEvent() == battleEvent)
                {
                    t = this.transitionList[i].getNextState();
                    break;
                }
            }

            return t;
        }

        public  bool Enter(AnimatorControl role)
        {
            return role.containsClip("hide");
        }

        public  void Execute(AnimatorControl role)
        {
            role.DoHide();
        }

        public  bool Exit(AnimatorControl role)
        {
            return true;
        }

        public CharacterEvent getState()
        {
            return CharacterEvent.Hide;
        }
    }
}
