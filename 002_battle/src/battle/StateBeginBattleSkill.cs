/*
 * Plays the begin-battle skill as a character state. Enter succeeds only when the fighter has a
 * BeginBattleSkill and its model has that skill's clip, Execute applies the skill's energy
 * recovery before DoSkill, and Exit always returns true. Events are matched against a lazily built
 * list of Die, StateFinish, Win, ForceIdle and Hurt edges, where StateFinish and ForceIdle both
 * lead back to idle.
 */
using System.Collections.Generic;

namespace battle
{
    public class StateBeginBattleSkill : IStateBase
    {
        public StateBeginBattleSkill()
        {
        }

        private static readonly StateBeginBattleSkill instance = new StateBeginBattleSkill();

        public  static StateBeginBattleSkill Instance
        {
            get
            {
                return instance;
            }
        }

        private List<FSMTransition> transitionList = null;

        /// <summary>
        /// Returns the target of the first edge with a matching event, or null for any other event.
        /// </summary>
        public IStateBase tranfer(CharacterEvent battleEvent)
        {
            if (null == this.transitionList)
            {
                this.transitionList = new List<FSMTransition>();
                this.transitionList.Add(new FSMTransition(instance, CharacterEvent.Die, StateDie.Instance));
                this.transitionList.Add(new FSMTransition(instance, CharacterEvent.StateFinish, StateIdle.Instance));
                this.transitionList.Add(new FSMTransition(instance, CharacterEvent.Win, StateWin.Instance));
                this.transitionList.Add(new FSMTransition(instance, CharacterEvent.ForceIdle, StateIdle.Instance));
                this.transitionList.Add(new FSMTransition(instance, CharacterEvent.Hurt, StateHurt.Instance));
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
        /// Set on each Enter and left null when no such skill is configured, which makes Execute
        /// skip the energy call but still play the skill.
        /// </summary>
        private SkillCfgWraper skillCfgWraper = null;

        public bool Enter(AnimatorControl role)
        {
            skillCfgWraper = role.GetParent().skillControl.GetSkillWithType(SkillType.BeginBattleSkill);
            bool result = false;
            if (skillCfgWraper != null)
            {
                CONFIG_battle.skillEffect cfg = skillCfgWraper.GetEffectCfg();
                // An effect config that names a clip the model lacks makes Enter report false.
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
            role.DoSkill(SkillType.BeginBattleSkill);
        }

        public bool Exit(AnimatorControl role)
        {
            return true;
        }

        public CharacterEvent getState()
        {
            return CharacterEvent.BeginBattleSkill;
        }
    }
}
