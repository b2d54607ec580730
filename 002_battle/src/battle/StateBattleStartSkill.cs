/*
 * Runs the battle-start skill state. Enter looks up the StartSkill, checks that the model has its
 * clip, adds the RELEASE_START_SKILL status and asks the UI to re-find its view target. Execute
 * adds energy and plays the skill, and Exit runs the undo stored for that fighter and raises the
 * same UI event again. tranfer follows a lazily built table with Die, StateFinish, Win, ForceIdle
 * and Hurt edges.
 */
using System.Collections.Generic;

namespace battle
{
    public class StateBattleStartSkill : IStateBase
    {
        public StateBattleStartSkill()
        {
        }

        private static readonly StateBattleStartSkill instance = new StateBattleStartSkill();

        public  static StateBattleStartSkill Instance
        {
            get
            {
                return instance;
            }
        }

        private List<FSMTransition> transitionList = null;

        /// <summary>
        /// Linear scan of the table built on first call; returns the first matching edge's target
        /// or null, so skill events such as Magic have no edge here.
        /// </summary>
        public IStateBase tranfer(CharacterEvent battleEvent)
        {
            if (null == this.transitionList)
            {
                this.transitionList = new List<FSMTransition>();
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.Die, StateDie.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.StateFinish, StateIdle.Instance));
                this.transitionList.Add(new FSMTransition(Instance, CharacterEvent.Win, StateWin.Instance));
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
        /// Filled by Enter and used by Execute for the energy recovery; null when the fighter has
        /// no start skill.
        /// </summary>
        private SkillCfgWraper skillCfgWraper = null;

        /// <summary>
        /// Holds, per fighter, the undo for the status added on Enter. Exit invokes it once and then
        /// clears it, so the status is never removed twice.
        /// </summary>
        private Dictionary<AnimatorControl, System.Action> cancleActions = new Dictionary<AnimatorControl, System.Action>();

        public bool Enter(AnimatorControl role)
        {
            skillCfgWraper = role.GetParent().skillControl.GetSkillWithType(SkillType.StartSkill);
            bool result = false;
            if (skillCfgWraper != null)
            {
                CONFIG_battle.skillEffect cfg = skillCfgWraper.GetEffectCfg();
                result = role.containsClip(cfg.ModelActionName);
                System.Action undo;
                cancleActions.TryGetValue(role, out undo);
                // Delegate addition chains the new undo onto any left over for this fighter. Null
                // plus the new action is just that action, and if Enter runs twice before Exit,
                // both removals are stored and Exit later runs both in order.
                cancleActions[role] = undo + role.GetParent().statusControl.AddStatus(RoleStatusEnum.RELEASE_START_SKILL);
                UIEventSystem.UIEventMgr.Raise(eAIEvent.ANEW_FIND_VIEW_TARGET.ToString(), null);
            }
            
            return result;
        }

        public void Execute(AnimatorControl role)
        {
            if (skillCfgWraper != null)
            {
                EnergyUtil.OnRecoverSp(role.GetParent(), skillCfgWraper.SkillEnergyRecover, false);
            }
            role.DoSkill(SkillType.StartSkill);
            
        }

        public bool Exit(AnimatorControl role)
        {
            System.Action undo;
            // The entry is removed before the undo is invoked, and a fighter with nothing stored,
            // such as one whose Enter found no start skill, goes straight to the UI event.
            if(cancleActions.TryGetValue(role, out undo))
            {
               cancleActions.Remove(role);
               if (null != undo)
               {
                   undo();
               }
            }           
            
            // Raised on every Exit, even when Enter found no skill and never raised it.
            UIEventSystem.UIEventMgr.Raise(eAIEvent.ANEW_FIND_VIEW_TARGET.ToString(), null);

            return true;
        }

        public CharacterEvent getState()
        {
            return CharacterEvent.BattleStartSkill;
        }
    }
}
