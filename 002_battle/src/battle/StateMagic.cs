/*
 * Casts a fighter's magic skill. Enter looks up the MagicSkill, confirms that the model has its
 * clip and then resets the fighter's common cooldown to reaction time plus the skill's total time,
 * logging an error if the clip is missing. Execute resets the magic percent, blocks unique-skill
 * release, adds energy, hides the weapon, plays the cast and, for the owned camp, opens the magic
 * UI. Exit undoes the weapon, the unique-skill block and the UI in turn.
 */
using UnityEngine;
using System.Collections.Generic;
namespace battle
{
    public class StateMagic : IStateBase
    {
        private StateMagic()
        {
        }

        private static readonly StateMagic instance = new StateMagic();

        public  static StateMagic Instance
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
        /// Set by Enter and read by Execute; when it is null the fighter has no magic skill, and
        /// Enter returns false without logging.
        /// </summary>
        SkillCfgWraper skillCfgWraper = null;

        public bool Enter(AnimatorControl role)
        {
            skillCfgWraper = role.GetParent().skillControl.GetSkillWithType(SkillType.MagicSkill);
            bool result = false;
            if (skillCfgWraper != null)
            {
                CONFIG_battle.skillEffect cfg = skillCfgWraper.GetEffectCfg();
                result = role.containsClip(cfg.ModelActionName);
                if (result)
                {
                    // For example, a reactionTime of 0.5 and a TotalTime of 2 give a delay of 2.5
                    // for the common cooldown; this happens only when the clip exists.
                    float delayTime = role.GetParent().fightForceControl.Data.reactionTime + (float)cfg.TotalTime;
                    AutoAttackAgentPool.Instance.ReSetCommonCD(role.GetParent(), delayTime);
                }
                else
                {
                    // Logs the model id and the missing action name; Enter still returns false.
                    Debug.LogError(string.Format("[角色动作不存在！角色ID: {0}, 动作名称：{1}]", role.GetParent().ModelId, cfg.ModelActionName));
                }
            }
            return result;
        }

        public  void Execute(AnimatorControl role)
        {
            Character agent = role.GetParent();

            agent.fightForceControl.ResetMagicPercent();

            // Paired with the true notification in Exit, so unique-skill release stays blocked for
            // the length of the cast.
            agent.NotifyStatusEvent(StatusEventType.CAN_RELEASE_UNIQUE_SKILL, false);

            if (skillCfgWraper != null)
            {
                EnergyUtil.OnRecoverSp(role.GetParent(), skillCfgWraper.SkillEnergyRecover, false);
            }

            agent.HideWeapon();

            agent.DoMagicShowAnim();

            role.DoMagic();

            // Only the owned camp raises showMagic, which matches the closeMagic raised in Exit
            // for the same camp.
            if (role.GetParent().m_playerCamp == BattleCommon.ePlayerCamp.OWNED)
            {
                UIEventSystem.UIEventMgr.Raise(eEnumBattleDownView.showMagic.ToString(), null);
            }
            
		}

        public bool Exit(AnimatorControl role)
        {
            role.GetParent().ShowWeapon();

            role.GetParent().DoMagicIdle();


            role.GetParent().NotifyStatusEvent(StatusEventType.CAN_RELEASE_UNIQUE_SKILL, true);

            if (role.GetParent().m_playerCamp == BattleCommon.ePlayerCamp.OWNED)
            {
                UIEventSystem.UIEventMgr.Raise(eEnumBattleDownView.closeMagic.ToString(), null);
            }

            return true;
        }

        public CharacterEvent getState()
        {
            return CharacterEvent.Magic;
        }
    }
}
