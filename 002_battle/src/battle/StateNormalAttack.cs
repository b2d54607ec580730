/*
 * Plays a basic attack. Enter looks up the NormalAttack skill but decides only on whether the
 * model has an "attack" clip. Execute adds that skill's energy recovery when one exists and calls
 * DoAttack, and Exit always succeeds. From here a fighter can be interrupted by Die, Hurt, Win,
 * ForceIdle, a unique skill or magic, and StateFinish returns it to idle.
 */
using System.Collections.Generic;

namespace battle
{
    public class StateNormalAttack : IStateBase
    {
        private StateNormalAttack()
        {
        }

        private static readonly StateNormalAttack instance = new StateNormalAttack();

        public  static StateNormalAttack Instance
        {
            get
            {
                return instance;
            }
        }

        private List<FSMTransition> transitionList = null;

        /// <summary>
        /// The list is built once on first call and scanned in order; an event without an edge,
        /// such as AutoSkillAttack or Run, yields null.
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
        SkillCfgWraper skillCfgWraper = null;

        public bool Enter(AnimatorControl role)
        {
            // May be null without changing the result; Execute then plays the attack with no
            // energy recovery.
            skillCfgWraper = role.GetParent().skillControl.GetSkillWithType(SkillType.NormalAttack);
            return role.containsClip("attack");
        }

        public  void Execute(AnimatorControl role)
        {
            if (skillCfgWraper != null)
            {
                EnergyUtil.OnRecoverSp(role.GetParent(), skillCfgWraper.SkillEnergyRecover, false);
            }
            // Energy recovery is applied before the attack animation starts.
            role.DoAttack();
        }

        public  bool Exit(AnimatorControl role)
        {
            return true;
        }

        public CharacterEvent getState()
        {
            return CharacterEvent.NormalAttack;
        }
    }
}
