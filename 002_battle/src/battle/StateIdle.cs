/*
 * Resting state of a fighter and the hub of the state machine. Its table reaches run, each attack
 * and skill state, magic, force-play, hide, hurt, death and win. Execute marks the fighter Idle in
 * CharacterStatusPool and plays the idle and fashion idle animations, and Exit clears the Idle
 * flag. Enter always returns true.
 */
namespace battle
{
    using System.Collections.Generic;

    public class StateIdle : IStateBase
    {
        private StateIdle()
        {
        }

        private static readonly StateIdle instance = new StateIdle();

        public  static StateIdle Instance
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
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.Run, StateRun.Instance));
                // StateFinish maps to this same instance, so a finished idle cycle keeps the
                // fighter idle; ForceIdle has no edge here and returns null.
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.StateFinish, Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.NormalAttack, StateNormalAttack.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.AutoSkillAttack, StateAutoSkill.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.UniqueSkillAttack, StateUniqueSkill.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.BattleStartSkill, StateBattleStartSkill.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.BeginBattleSkill, StateBeginBattleSkill.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.Magic, StateMagic.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.ForcePlay, StateForcePlay.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.Die, StateDie.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.Win, StateWin.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.Hide, StateHide.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.Hurt, StateHurt.Instance));
            }
            // The first edge whose event matches wins; order would matter only if an event were
            // listed twice.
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
            return true;
        }

        public  void Execute(AnimatorControl role)
        {
            // Set here and cleared in Exit, so the flag tracks the time between Execute and Exit.
            CharacterStatusPool.Instance.SetStatus(role.GetParent(), CharacterStatus.Idle, true);
            role.GetParent().animatorControl.DoIdle();     
			role.GetParent().PlayFashionIdle();
        }

        public  bool Exit(AnimatorControl role)
        {
            CharacterStatusPool.Instance.SetStatus(role.GetParent(), CharacterStatus.Idle, false);
            return true;
        }

        /// <summary>
        /// Reports Stop, not an Idle event; Stop is also the event the run state maps to idle.
        /// </summary>
        public CharacterEvent getState()
        {
            return CharacterEvent.Stop;
        }
    }
}
