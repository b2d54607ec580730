/*
 * Moves a fighter toward its run target. Enter needs a "run" clip, Execute turns the fighter to
 * face the target position before DoRun and the fashion run, and Exit stops the run. Unlike the
 * list-based states, its transitions are keyed by event in a dictionary, so each call is one
 * lookup.
 */
using System.Collections.Generic;

namespace battle
{
    public class StateRun : IStateBase
    {
        private StateRun()
        {
        }

        private static readonly StateRun instance = new StateRun();

        public  static StateRun Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Despite the name, this is a dictionary keyed by event; Dictionary.Add throws on a
        /// repeated key, so each event can appear only once.
        /// </summary>
        private Dictionary<CharacterEvent,FSMTransition> transitionList = null;

        public IStateBase tranfer(CharacterEvent battleEvent)
        {
            if (null == this.transitionList)
            {
                this.transitionList = new Dictionary<CharacterEvent,FSMTransition>();
                // Stop, which idle reports as its own event, leads back to idle; there is no
                // StateFinish or Win edge, so those events return null from a running fighter.
                this.transitionList.Add(CharacterEvent.Stop, new FSMTransition(Instance, CharacterEvent.Stop, StateIdle.Instance));
                this.transitionList.Add(CharacterEvent.Die, new FSMTransition(Instance, CharacterEvent.Die, StateDie.Instance));
                this.transitionList.Add(CharacterEvent.Hurt, new FSMTransition(Instance, CharacterEvent.Hurt, StateHurt.Instance));
                this.transitionList.Add(CharacterEvent.NormalAttack, new FSMTransition(Instance, CharacterEvent.NormalAttack, StateNormalAttack.Instance));
                this.transitionList.Add(CharacterEvent.AutoSkillAttack, new FSMTransition(Instance, CharacterEvent.AutoSkillAttack, StateAutoSkill.Instance));
                this.transitionList.Add(CharacterEvent.UniqueSkillAttack, new FSMTransition(Instance, CharacterEvent.UniqueSkillAttack, StateUniqueSkill.Instance));
                this.transitionList.Add(CharacterEvent.BattleStartSkill, new FSMTransition(Instance, CharacterEvent.BattleStartSkill, StateBattleStartSkill.Instance));
                this.transitionList.Add(CharacterEvent.BeginBattleSkill, new FSMTransition(Instance, CharacterEvent.BeginBattleSkill, StateBeginBattleSkill.Instance));
                this.transitionList.Add(CharacterEvent.Magic, new FSMTransition(Instance, CharacterEvent.Magic, StateMagic.Instance));
                this.transitionList.Add(CharacterEvent.ForceIdle, new FSMTransition(Instance, CharacterEvent.ForceIdle, StateIdle.Instance));
            }
            IStateBase t = null;
            FSMTransition fsmT = null;
            // TryGetValue leaves fsmT null for an unknown event, and the method then returns null.
            this.transitionList.TryGetValue(battleEvent, out fsmT);
            if (fsmT != null)
            {
                t = fsmT.getNextState();
            }
            return t;
        }

        public  bool Enter(AnimatorControl role)
        {
            return role.containsClip("run");
        }

        public  void Execute(AnimatorControl role)
        {
            Character agent = role.GetParent();
            agent.targetControl.FaceTarget(agent.animatorControl.GetRunTargetPosition());
            role.DoRun();
			role.GetParent().PlayFashionRun();
        }

        public  bool Exit(AnimatorControl role)
        {
            // StopRun pairs with the DoRun call in Execute.
            role.StopRun();
            return true;
        }

        public CharacterEvent getState()
        {
            return CharacterEvent.Run;
        }
    }
}
