/*
 * Casts a fighter's unique skill. Enter looks up the UniqueSkill, checks its clip and, on success,
 * pushes the common cooldown out by reaction time plus the skill's total time. Execute resets SP,
 * blocks magic release, adds the skill's energy recovery and plays the skill, and Exit lifts the
 * magic block. Transitions are held in a dictionary keyed by event, allowing Die, Hurt, Win,
 * ForceIdle and StateFinish.
 */
using System.Collections.Generic;

namespace battle
{
    public class StateUniqueSkill : IStateBase
    {
        private StateUniqueSkill()
        {
        }

        private static readonly StateUniqueSkill instance = new StateUniqueSkill();

        public  static StateUniqueSkill Instance
        {
            get
            {
                return instance;
            }
        }

        private Dictionary<CharacterEvent, FSMTransition> transitionList = null;

        public IStateBase tranfer(CharacterEvent battleEvent)
        {
            if (null == this.transitionList)
            {
                this.transitionList = new Dictionary<CharacterEvent,FSMTransition>();
                this.transitionList.Add(CharacterEvent.Die, new FSMTransition(Instance, CharacterEvent.Die, StateDie.Instance));
                this.transitionList.Add(CharacterEvent.StateFinish, new FSMTransition(Instance, CharacterEvent.StateFinish, StateIdle.Instance));
                this.transitionList.Add(CharacterEvent.Win, new FSMTransition(Instance, CharacterEvent.Win, StateWin.Instance));
                this.transitionList.Add(CharacterEvent.ForceIdle, new FSMTransition(Instance, CharacterEvent.ForceIdle, StateIdle.Instance));
                this.transitionList.Add(CharacterEvent.Hurt, new FSMTransition(Instance, CharacterEvent.Hurt, StateHurt.Instance));
            }
            IStateBase t = null;
            FSMTransition fsmT = null;
            // A missing key leaves fsmT null, so any event outside those five returns null.
            this.transitionList.TryGetValue(battleEvent, out fsmT);
            if (fsmT != null)
            {
                t = fsmT.getNextState();
            }
            return t;
        }

        /// <summary>
        /// Set by Enter and used only for the energy recovery in Execute.
        /// </summary>
        private SkillCfgWraper skillCfgWraper = null;
        
        public bool Enter(AnimatorControl role)
        {
            skillCfgWraper = role.GetParent().skillControl.GetSkillWithType(SkillType.UniqueSkill);
            bool result = false;
            if (skillCfgWraper != null)
            {
                CONFIG_battle.skillEffect cfg = skillCfgWraper.GetEffectCfg();
                result = role.containsClip(cfg.ModelActionName);
                if (result)
                {
                    // With a reactionTime of 0.3 and a TotalTime of 1.5 the delay is 1.8; a
                    // missing clip skips this step and, unlike the magic state, logs nothing.
                    float delayTime = role.GetParent().fightForceControl.Data.reactionTime + (float)cfg.TotalTime;
                    AutoAttackAgentPool.Instance.ReSetCommonCD(role.GetParent(), delayTime);
                }
            }
            return result;
        }

        public  void Execute(AnimatorControl role)
        {
            // ResetSp runs before OnRecoverSp, so the skill's recovery is added after the reset.
            role.GetParent().fightForceControl.ResetSp();

            // Paired with the true notification in Exit, so magic cannot be released during the
            // skill.
            role.GetParent().NotifyStatusEvent(StatusEventType.CAN_RELEASE_MAGIC_SKILL, false);

            if (skillCfgWraper != null)
            {
                EnergyUtil.OnRecoverSp(role.GetParent(), skillCfgWraper.SkillEnergyRecover, false);
            }
            role.DoUniqueSkill();
        }

        public  bool Exit(AnimatorControl role)
        {
            role.GetParent().NotifyStatusEvent(StatusEventType.CAN_RELEASE_MAGIC_SKILL, true);
            return true;
        }

        public CharacterEvent getState()
        {
            return CharacterEvent.UniqueSkillAttack;
        }
    }
}
