/*
 * Runs a single skill use as a behaviour tree built by BLCharacterAnimatorLib, with this class
 * supplying its condition and action callbacks. AttackInit must come before Tick: it stores the
 * target and skill, resets the tree and records the skill type. The Is*Action conditions route by
 * the effect config's ReleaseType: 0 for an immediate release, 1 for chant and 2 for guide. Begin
 * actions fire the begin trigger, play the action clip and start the skill through the attacker's
 * m_SkillMgr. Loop actions arm a timer from EffectLoopTime, and the loop checks stay Running until
 * checkIfNeedRelease.
 */
using UnityEngine;
using BattleCommon;
using Behave;
using Behave.Runtime;
using battle;
using CONFIG_battle;
using Tree = Behave.Runtime.Tree;

namespace battle{
	public class AttackAgent : BACharacterAnimatorLib_AttackBp
	{
		Tree m_Tree;
		AnimatorControl m_characterAnimator;
		/// <summary>
		/// Reset on each Tick; the chant loop check fails the tree once it is asked more than three
		/// times within one tick.
		/// </summary>
		DeadLoopChecker m_deadLoopChecker = new DeadLoopChecker();
		/// <summary>
		/// Loop duration timer, armed by the chant and guide loop actions.
		/// </summary>
		RealTimeCounter m_loopTimeCounter = new RealTimeCounter();

		skillEffect m_skillEffectCfg;
		SkillCfgWraper m_skillCfgWraper;
		bool m_newSkill;
		SkillType m_skillType = SkillType.NormalAttack;

        private Character m_attacker;
        private Character m_target;

		public AttackAgent(AnimatorControl characterAnimatorP){
            this.m_Tree = BLCharacterAnimatorLib.InstantiateTree(BLCharacterAnimatorLib.TreeType.AttackControl, this);
			this.m_characterAnimator = characterAnimatorP;
            this.m_attacker = characterAnimatorP.GetParent();
		}


		public void AttackInit(Character target, SkillCfgWraper skillCfgWraperP, SkillType skillType){
            this.m_target = target;
			// The effect config is cached because every callback reads it.
			this.m_skillEffectCfg = skillCfgWraperP.GetEffectCfg();
			this.m_skillCfgWraper = skillCfgWraperP;
			// Resetting the tree here makes each AttackInit begin a fresh run for the new skill.
			this.m_Tree.Reset();
			this.m_skillType = skillType;
		}

		public BehaveResult Tick(){
			if(m_Tree != null){
				m_deadLoopChecker.Reset();
				BehaveResult ret = m_Tree.Tick();
				return ret;
			}
			return BehaveResult.Failure;
		}

		//sequence 
		public override BehaveResult TickIsNormalAction (Tree sender)
		{
			
			if(m_skillEffectCfg.ReleaseType == 0)
			{
				return BehaveResult.Success;
			}
			else
			{
				return BehaveResult.Failure;
			}
		}

		public override BehaveResult TickNormalReleaseAction (Tree sender)
		{

            TriggerDataControl.SendSkillBeginReleaseEvent(m_attacker, m_skillCfgWraper.SkillId, m_attacker, m_target, m_skillCfgWraper);
			// Normal release plays at the skill's Speed, whereas chant and guide clips always play
			// at 1.
			m_characterAnimator.Play(m_skillEffectCfg.ModelActionName, m_skillCfgWraper.Speed);

            // Begin, skill mark, then fly-and-attack all happen within this one tick.
            m_attacker.m_SkillMgr.DoBegin(m_attacker, m_target, m_skillCfgWraper);
            doSkillMark();
            m_attacker.m_SkillMgr.DoFlyAndAttack(m_attacker, m_target, m_skillCfgWraper);
			return BehaveResult.Success;
		}

		void doSkillMark(){
			// Only unique and magic skills leave a skill mark; every other type skips it.
			switch(m_skillType){
			case SkillType.UniqueSkill:
				m_attacker.m_SkillMgr.DoSkillMark(m_attacker, m_target, m_skillEffectCfg, false);
				break;
			case SkillType.MagicSkill:
				m_attacker.m_SkillMgr.DoSkillMark(m_attacker, m_target, m_skillEffectCfg, false);
				break;
			}
		}

		//sequence 
		public override BehaveResult TickIsChantAction (Tree sender)
		{
			if(m_skillEffectCfg.ReleaseType == 1)
			{
				return BehaveResult.Success;
			}
			else
			{
				return BehaveResult.Failure;
			}
		}
		
		public override BehaveResult TickChantBeginAction (Tree sender)
		{ 
            TriggerDataControl.SendSkillBeginReleaseEvent(m_attacker, m_skillCfgWraper.SkillId, m_attacker, m_target, m_skillCfgWraper);
			m_characterAnimator.Play(m_skillEffectCfg.ModelActionName, 1f);

            m_attacker.m_SkillMgr.DoBegin(m_attacker, m_target, m_skillCfgWraper);
            doSkillMark();
			return BehaveResult.Success;
		}
		
		public override BehaveResult TickChantLoopAction (Tree sender)
		{ 
			m_characterAnimator.Play(m_skillEffectCfg.LoopModelAction, 1f);
			m_attacker.m_SkillMgr.DoLoop(m_attacker, m_target, m_skillEffectCfg);

			m_loopTimeCounter.Reset();
			// The timer is reset first, then armed with EffectLoopTime, so each loop gets its full
			// duration.
			m_loopTimeCounter.addDelta(m_skillEffectCfg.EffectLoopTime);
			return BehaveResult.Success;
		}
		
		public override BehaveResult TickChantReleaseAction (Tree sender)
		{
			m_characterAnimator.Play(m_skillEffectCfg.LoopReleaseModelAction, 1f);
			m_attacker.m_SkillMgr.LoopRelease(m_attacker, m_target, m_skillEffectCfg);
            m_attacker.m_SkillMgr.DoFlyAndAttack(m_attacker, m_target, m_skillCfgWraper);
			return BehaveResult.Success;
		}

		public override BehaveResult TickChantLoopCheckAction (Tree sender){
			// From the fourth call in one Tick this logs an error and fails instead of waiting.
			if(m_deadLoopChecker.isDeadLoop()){
                Debug.LogError("behave dead loop happen, state:");
				return BehaveResult.Failure;
			}	
			if(checkIfNeedRelease()){
				return BehaveResult.Success;
			}else{
				return BehaveResult.Running;
			}
		}


		//sequence 
		public override BehaveResult TickIsGuideAction (Tree sender)
		{
			if(m_skillEffectCfg.ReleaseType == 2)
			{
				return BehaveResult.Success;
			}
			else
			{
				return BehaveResult.Failure;
			}
		}

		public override BehaveResult TickGuideBeginAction (Tree sender)
		{
            TriggerDataControl.SendSkillBeginReleaseEvent(m_attacker, m_skillCfgWraper.SkillId, m_attacker, m_target, m_skillCfgWraper);
			m_characterAnimator.Play(m_skillEffectCfg.ModelActionName, 1f);

            m_attacker.m_SkillMgr.DoBegin(m_attacker, m_target, m_skillCfgWraper);
            doSkillMark();
			return BehaveResult.Success;
		}

		public override BehaveResult TickGuideLoopAction (Tree sender)
		{
			m_characterAnimator.Play(m_skillEffectCfg.LoopModelAction, 1f);
			m_attacker.m_SkillMgr.DoLoop(m_attacker, m_target, m_skillEffectCfg);
			// The guide attacker is stored on the skill manager.
			SkillGuideAttacker guideAttacker = new SkillGuideAttacker(m_attacker.m_SkillMgr, m_attacker, m_target, m_skillCfgWraper);
			m_attacker.m_SkillMgr.m_guideAttacker = guideAttacker;

			m_loopTimeCounter.Reset();
			m_loopTimeCounter.addDelta(m_skillEffectCfg.EffectLoopTime);
			return BehaveResult.Success;
		}

		public override BehaveResult TickGuideReleaseAction (Tree sender)
		{
			// Guide release calls LoopRelease but not DoFlyAndAttack, unlike chant release.
			m_attacker.m_SkillMgr.LoopRelease(m_attacker, m_target, m_skillCfgWraper.GetEffectCfg());
			m_characterAnimator.Play(m_skillEffectCfg.LoopReleaseModelAction, 1f);
			return BehaveResult.Success;
		}

		public override BehaveResult TickGuideLoopCheckAction (Tree sender)
		{
			// Unlike the chant check, this one has no dead-loop guard.
			if(checkIfNeedRelease()){
				return BehaveResult.Success;
			}else{
				return BehaveResult.Running;
			}
		}

		public override BehaveResult TickRunningCheckAction (Tree sender)
		{
			// Holds the tree in Running until the animator reports that the current clip has run
			// out.
			if(m_characterAnimator.stateFinish()){
				return BehaveResult.Success;
			}
			return BehaveResult.Running;
		}

		public override BehaveResult TickSkillEndAction (Tree sender)
		{
            TriggerDataControl.SendSkillEndReleaseEvent(m_attacker, m_skillCfgWraper.SkillId, m_attacker, m_target, m_skillCfgWraper);
			return BehaveResult.Success;
		}

		bool checkIfNeedRelease(){
			bool allDie = PlayerMgr.Instance.OpposeAllDie(m_attacker);
            // Release when all opponents are dead, the loop time is up, or the attacker is dizzy
            // or silenced.
            return allDie || m_loopTimeCounter.isTimesUP() || m_attacker.statusControl.IsDizzy() || m_attacker.statusControl.IsSilence();
		}
	}
}
