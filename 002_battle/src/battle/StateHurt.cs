/*
 * Plays the hit reaction: Execute calls DoHurt, while Enter and Exit do nothing and always
 * succeed. A hurt fighter can go straight into a normal attack, an auto or unique skill or magic,
 * or it can die, win, return to idle or be hurt again.
 */
namespace battle
{
    using System.Collections.Generic;

    public class StateHurt : IStateBase
    {
        private StateHurt()
        {
        }

        private static readonly StateHurt instance = new StateHurt();
        public  static StateHurt Instance
        {
            get
            {
                return instance;
            }
        }

        private List<FSMTransition> transitionList = null;

        /// <summary>
        /// Edges are built on first use and matched in order; StateFinish and ForceIdle both lead
        /// to idle, while Run, Hide or the battle-start skill events return null.
        /// </summary>
        public IStateBase tranfer(CharacterEvent battleEvent)
        {
            if (null == this.transitionList)
            {
                this.transitionList = new List<FSMTransition>();
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.StateFinish, StateIdle.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.NormalAttack, StateNormalAttack.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.AutoSkillAttack, StateAutoSkill.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.UniqueSkillAttack, StateUniqueSkill.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.Magic, StateMagic.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.Die, StateDie.Instance));
                // Hurt maps to this same instance, so a further hit while hurt leads here again
                // instead of returning null.
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.Hurt, Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.Win, StateWin.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.ForceIdle, StateIdle.Instance));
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

        /// <summary>
        /// No precondition: unlike the skill states, entering hurt needs no clip check.
        /// </summary>
        public  bool Enter(AnimatorControl role)
        {
            return true;
        }

        public  void Execute(AnimatorControl role)
        {
            role.DoHurt();
        }

        public  bool Exit(AnimatorControl role)
        {
            return true;
        }

        public CharacterEvent getState()
        {
            return CharacterEvent.Hurt;
        }
    }
}
