/*
 * Plays a clip chosen elsewhere. Enter asks CharacterTmpDataPool for the fighter's force-play clip
 * name and succeeds only if the model has that clip. Execute calls DoForcePlay, and the only way
 * out is StateFinish back to idle.
 */
using System.Collections.Generic;

namespace battle
{
    public class StateForcePlay : IStateBase
    {
        private StateForcePlay()
        {
        }

        private static readonly StateForcePlay instance = new StateForcePlay();

        public  static StateForcePlay Instance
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
                // With this single edge, events such as Die, Hurt or Win return null while the
                // clip plays.
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.StateFinish, StateIdle.Instance));
            }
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

        public bool Enter(AnimatorControl role)
        {
            // The clip name is read when Enter runs, so it must already be stored in the pool
            // before this state is entered.
            string clipName = CharacterTmpDataPool.Instance.GetForcePlayClip(role.GetParent());
            return role.containsClip(clipName);
        }

        public  void Execute(AnimatorControl role)
        {
            role.DoForcePlay();
        }

        public  bool Exit(AnimatorControl role)
        {
            return true;
        }

        public CharacterEvent getState()
        {
            return CharacterEvent.ForcePlay;
        }
    }
}
