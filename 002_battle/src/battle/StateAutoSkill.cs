/*
 * Drives a fighter's auto-skill action as one state of a character state machine. tranfer maps an
 * incoming event to the next state, and Enter checks that the fighter has an auto skill whose clip
 * the model contains. Execute adds the skill's energy recovery and then plays it, and Exit always
 * reports success. The one instance keeps its transition table and the skill looked up by Enter,
 * so Enter must run before Execute.
 */
using System.Collections.Generic;


namespace battle
{
    public class StateAutoSkill : IStateBase
    {
        private StateAutoSkill()
        {
        }

        private static readonly StateAutoSkill instance = new StateAutoSkill();

        public  static StateAutoSkill Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Built lazily on the first tranfer call and then reused; it holds only the edges out of
        /// this state.
        /// </summary>
        private List<FSMTransition> transitionList = null;

        /// <summary>
        /// Scans the table in insertion order and returns the target of the first edge whose event
        /// matches, so with a repeated event the earlier edge wins. An unmatched event, such as
        /// NormalAttack or Run, returns null.
        /// </summary>
        public IStateBase tranfer(CharacterEvent battleEvent)
        {
            if (null == this.transitionList)
            {
                this.transitionList = new List<FSMTransition>();
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.Die, StateDie.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.StateFinish, StateIdle.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.Win, StateWin.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.UniqueSkillAttack, StateUniqueSkill.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.Magic, StateMagic.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.ForceIdle, StateIdle.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.Hurt, StateHurt.Instance));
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
        /// Written by Enter and read by Execute; it stays null when the fighter has no auto skill,
        /// and Execute then skips the energy step but still plays the skill.
        /// </summary>
        private SkillCfgWraper skillCfgWraper = null;

        public bool Enter(AnimatorControl role)
        {
            skillCfgWraper = role.GetParent().skillControl.GetSkillWithType(SkillType.AutoSkill);
            bool result = false;
            if (skillCfgWraper != null)
            {
                CONFIG_battle.skillEffect cfg = skillCfgWraper.GetEffectCfg();
                result = role.containsClip(cfg.ModelActionName);
            }
            return result;
        }

        public void Execute(AnimatorControl role)
        {
            if (skillCfgWraper != null)
            {
                EnergyUtil.OnRecoverSp(role.GetParent(), skillCfgWraper.SkillEnergyRecover, false);
            }
            role.DoAutoSkill();
        }

        public bool Exit(AnimatorControl role)
        {
            return true;
        }


        public CharacterEvent getState()
        {
            return CharacterEvent.AutoSkillAttack;
        }
    }
}
