/*
 * Plays a fighter's entrance. Enter succeeds only when the fighter has an EnterSkill whose clip
 * the model contains. Execute marks the fighter as entering and unattackable before DoEnter, and
 * Exit clears both flags and notifies the end of the ENTER status. Execute and Exit must come in
 * pairs, since Exit is the only place here that makes the fighter attackable again.
 */
using System.Collections.Generic;

namespace battle
{
    public class StateEnter : IStateBase
    {
        private StateEnter()
        {
        }

        private static readonly StateEnter instance = new StateEnter();

        public  static StateEnter Instance
        {
            get
            {
                return instance;
            }
        }

        private List<FSMTransition> transitionList = null;

        /// <summary>
        /// Built on the first call with StateFinish to idle, Die and Win; returns the first
        /// matching edge's target, or null for events such as Hurt that have no edge here.
        /// </summary>
        public IStateBase tranfer(CharacterEvent battleEvent)
        {
            if (null == this.transitionList)
            {
                this.transitionList = new List<FSMTransition>();
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.StateFinish, StateIdle.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.Die, StateDie.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.Win, StateWin.Instance));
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
        /// Only reads the skill; unlike the skill states it stores nothing for Execute.
        /// </summary>
        public  bool Enter(AnimatorControl role)
        {
            SkillCfgWraper skillCfg = role.GetParent().skillControl.GetSkillWithType(SkillType.EnterSkill);
            bool result = false;
            if(skillCfg != null)
            {
                CONFIG_battle.skillEffect cfg = skillCfg.GetEffectCfg();
                result = role.containsClip(cfg.ModelActionName);
            }
            return result;
        }

        public void Execute(AnimatorControl role)
        {
            Character agent = role.GetParent();
            agent.NotifyStatusEvent(StatusEventType.ENTER , true);
            CharacterStatusPool.Instance.SetEntering(agent , true);
            CharacterStatusPool.Instance.SetAttackable(agent, false);        
            role.DoEnter();
        }

        public  bool Exit(AnimatorControl role)
        {
            Character agent = role.GetParent();
            agent.NotifyStatusEvent(StatusEventType.ENTER , false);
            CharacterStatusPool.Instance.SetEntering(agent , false);
            CharacterStatusPool.Instance.SetAttackable(agent, true);
            return true;
        }

        public CharacterEvent getState()
        {
            return CharacterEvent.Enter;
        }

    }
}
