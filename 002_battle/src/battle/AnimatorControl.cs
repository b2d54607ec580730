/*
 * Drives one character's animation and movement through the Unity Animator, a MoveControl and a
 * CharacterAnimatorAgent whose behaviour tree decides state changes. The agent's states call the
 * Do* methods, which pick a skill from the parent's skillControl, start a clip through
 * playAnimation and hand skills to the agent for its AttackAgent. Update advances a play timer and
 * pings the agent with CharacterEvent.None once the current clip has run past its length. It then
 * updates movement unless the StopAI status is set. Pause and Resume nest through a counter and
 * freeze both the timer and the Animator.
 */
using System.Collections.Generic;
using BattleCommon;
using UnityEngine;
using GameFramework;
using CONFIG_battle;
using UIEventSystem;

namespace battle {
	public class AnimatorControl {

		Character _parent;
		Animator _animator;
		MoveControl _movecontrol;

		/// <summary>
		/// Clip names for this character's model, filled only when an Animator exists; otherwise it
		/// stays empty, so containsClip is false for every name and playAnimation never plays
		/// anything.
		/// </summary>
		List<string> _clipNameList = new List<string>();
		CharacterAnimatorAgent _characterAnimatorAgent;
		/// <summary>
		/// Seconds since the last playAnimation call, advanced in Update only while not paused and
		/// compared against _currentAnimationTotalTime to detect a finished clip.
		/// </summary>
		float _playCountTime;
		/// <summary>
		/// Real-time length of the current clip: clip length divided by the speed in effect when it
		/// was measured.
		/// </summary>
		float _currentAnimationTotalTime;
		string _currentAnimationName;
		/// <summary>
		/// _nextAnimationName is set when a clip is requested, _currentAnimationName once its clip
		/// info has been read; while they differ, the clip length is not yet known.
		/// </summary>
		string _nextAnimationName;

		CharacterEvent _currentState;
		/// <summary>
		/// _animatorOriginSpeed is the Animator's own speed at construction; _animatorCurrentSpeed
		/// is that times the last requested play speed, and is what Resume restores.
		/// </summary>
		float _animatorOriginSpeed;
		float _animatorCurrentSpeed = 1f;
		/// <summary>
		/// Number of Pause calls not yet matched by Resume; the animator runs again only when this
		/// is back to zero.
		/// </summary>
		int _pauseCount;

		public AnimatorControl(Animator animatorP, Transform transformP, Character parentP){
			this._animator = animatorP;
			this._movecontrol = new MoveControl(parentP);
			this._parent = parentP;

			this._currentAnimationName = string.Empty;
			this._nextAnimationName = string.Empty;

            //动画行为树agent
			this._characterAnimatorAgent = new CharacterAnimatorAgent(this);
 
			// Without an Animator both speeds start at 1, so later speed products and the length
			// division still have a base of 1.
			_animatorOriginSpeed = _animatorCurrentSpeed = (_animator != null) ? _animator.speed : 1f;

			if(_animator != null)
			{
				// Clip names are looked up by the model id as a string.
				this._clipNameList = CharactorClipsMgr.Instance.GetById(_parent.ModelId.ToString());
			}
        }

        static string IDLE_STATE_NAME = "idle";

		public void Update(float deltaTime){
			if(_pauseCount > 0){
				return ;
			}
			// Checked before the timer advances, so a clip that ran out during the previous frames
			// is reported at the start of this Update.
			if(stateFinish()){
				// Ticking with None gives the agent's state actions a chance to observe the
				// finished clip through stateFinish and post StateFinish themselves.
				TakeEvent(CharacterEvent.None);
			}
			_playCountTime += deltaTime;
			
            bool runStopStatus = CharacterStatusPool.Instance.GetStatus(_parent, CharacterStatus.StopAI);

            if (!runStopStatus)
            {
                _movecontrol.OnUpdate();
            }
		}

		public Character GetParent(){
			return this._parent;
		}

		public void TakeEvent(CharacterEvent eventP){
			_characterAnimatorAgent.Tick(eventP);
		}

		public bool containsClip(string clipName){
			return _clipNameList.Contains(clipName);
		}

		public void Pause(){
			// Every Pause increments the count and sets speed 0; for example, Pause, Pause, Resume
			// still leaves speed 0, and only the second Resume restores it.
			_pauseCount += 1;
			if(_animator != null)
			{
				this._animator.speed = 0;
			}
		}

		public void Resume(){
			// Resume calls beyond the number of Pause calls are ignored, so the counter never goes
			// negative.
			if(_pauseCount <= 0) {
				return ;
			}
			_pauseCount -= 1;
			if(_pauseCount <= 0 && _animator != null){
				// Restores the last playing speed, not the original one, so a skill started at
				// 1.5x carries on at 1.5x.
				this._animator.speed = _animatorCurrentSpeed;
			}
		}

		/// <summary>
		/// Returns true with no Animator, so states never wait on a missing one. The first check
		/// after a new clip returns false because it only measures the length. Example: a 1.5 s
		/// clip at speed 2 gives 0.75 s, and this turns true once _playCountTime exceeds 0.75.
		/// </summary>
		public bool stateFinish(){
			if(!GameObjectHelper.notNull(_animator)){
				return true;
			}
			if(!grenateCurrentAnimationInfo()){
				return false;
			}

			return _playCountTime > _currentAnimationTotalTime;
		}

		public string getAnimatorInfo(){
			return ", playCountTime : " + _playCountTime
					+ ", current name : " + this._currentAnimationName
					+ ", current length : " + this._currentAnimationTotalTime;
		}

		/// <summary>
		/// Public entry with a fixed 0.2 s transition; speed is relative to the Animator's original
		/// speed.
		/// </summary>
		public void Play(string modelAniName, float speed = 1f){
			playAnimation(modelAniName, 0.2f, speed);
		}

		public void DoAttack()
		{
            SkillCfgWraper skillCfgWraper = _parent.skillControl.GetSkillWithType(SkillType.NormalAttack);
			_parent.skillControl.SetCurrent(skillCfgWraper);
			
			_characterAnimatorAgent.AttackInit(_parent.targetControl.GetTarget(), skillCfgWraper, SkillType.NormalAttack);
		
		}

		public void DoForcePlay(){
			playAnimation(CharacterTmpDataPool.Instance.GetForcePlayClip(_parent), 0.2f, 1);
		}

		public void DoUniqueSkill(){
            SkillCfgWraper skillWraper = _parent.skillControl.GetSkillWithType(SkillType.UniqueSkill);
			if(skillWraper == null){
				return;
			}
			// The voice callback is handed to the sound manager together with the skill's voice.
			SoundManager.Instance.PlayProtoSound(skillWraper.GetEffectCfg().Voice, uniqueSkillVoiceState);
			_characterAnimatorAgent.AttackInit(_parent.targetControl.GetTarget(), skillWraper, SkillType.UniqueSkill);
			_parent.skillControl.SetCurrent(skillWraper);
		}
		
		public void DoAutoSkill(){
			
            SkillCfgWraper skillWraper = _parent.skillControl.GetSkillWithType(SkillType.AutoSkill);
			if(skillWraper == null){
				return;
			}
			SoundManager.Instance.PlayProtoSound(skillWraper.GetEffectCfg().Voice, autoSkillVoiceState);
			_characterAnimatorAgent.AttackInit(_parent.targetControl.GetTarget(), skillWraper, SkillType.AutoSkill);
			_parent.skillControl.SetCurrent(skillWraper);
		}

		public void DoMagic()
		{
            SkillCfgWraper skillWraper = _parent.skillControl.GetSkillWithType(SkillType.MagicSkill);
			if(skillWraper != null){
				_characterAnimatorAgent.AttackInit(_parent.targetControl.GetTarget(), skillWraper, SkillType.MagicSkill);
			}
			// MagicMgr.DoMagic is called whether or not a magic skill was found; only the agent
			// setup depends on it.
			MagicMgr.Instance.DoMagic(_parent, _parent.targetControl.GetTarget(), skillWraper);
			_parent.skillControl.SetCurrent(skillWraper);
		}

		public void DoSkill(SkillType type)
		{
            SkillCfgWraper skillCfgWraper = _parent.skillControl.GetSkillWithType(type);
            if (skillCfgWraper != null) {
                string voice = skillCfgWraper.GetEffectCfg().Voice;
                // Only a non-empty voice name is played, prefixed with the sound folder, e.g.
                // "hit01" becomes "Assets/Sounds/hit01".
                if (voice.Length > 0) {
                    voice = "Assets/Sounds/" + voice;
                    SoundManager.Instance.PlayEffectSound(voice, true, false);
                }
            }

            _characterAnimatorAgent.AttackInit(_parent.targetControl.GetTarget(), skillCfgWraper, type);
			_parent.skillControl.SetCurrent(skillCfgWraper);
        }

		public void DoIdle(){
            playAnimation(IDLE_STATE_NAME, 0.2f, 1);
		}

		public void DoDie()
		{
			// Leaves before any animation or skill work when the parent fails its boolean check.
			if(!_parent) return;
			playAnimation("die", 0.2f, 1);
            SkillCfgWraper skillWraper = _parent.skillControl.GetSkillWithType(SkillType.DieSkill);
            if (skillWraper != null){
                _parent.m_SkillMgr.DoSimpleSkill(_parent, _parent.targetControl.GetTarget(), skillWraper);
				_parent.skillControl.SetCurrent(skillWraper);
                SoundManager.Instance.PlayProtoSound(skillWraper.GetEffectCfg().Voice, dieSkillVoiceState);
            }
		}

		public void DoHide()
		{
			playAnimation("hide",0);
		}

		public void DoEnter(){
			//check if enter skill exist.
            SkillCfgWraper skillWraper = _parent.skillControl.GetSkillWithType(SkillType.EnterSkill);
            if (skillWraper != null){
                // With an enter skill, its configured action clip plays and the skill runs as a
                // simple skill; otherwise the generic "enter" clip plays.
                playAnimation(skillWraper.GetEffectCfg().ModelActionName, 0);
                _parent.m_SkillMgr.DoSimpleSkill(_parent, _parent.targetControl.GetTarget(), skillWraper);
				_parent.skillControl.SetCurrent(skillWraper);
			}
			else{
				playAnimation("enter",0);
			}
		}

		public void DoRun()
		{
			// Movement starts before the clip; StopRun reverses both, stopping movement and
			// returning to idle.
			_movecontrol.Run();
			playAnimation("run",0);
		}

		public void DoEscape()
		{
			_movecontrol.Run();
			playAnimation("escape",0);
		}

		public void StopRun()
		{
			_movecontrol.Stop();
			playAnimation(IDLE_STATE_NAME , 0);
		}
			
		public void DoHurt(){
			playAnimation("hit",0);
		}

		public void DoWin(){
			playAnimation("win",0.2f);
		}

		public Animator GetAnimator() {
			return _animator;
		}

		public void SetCurrentState(CharacterEvent state)
		{
			_currentState = state;
		}

		public CharacterEvent GetCurrentState()
		{
			return _currentState;
		}

		public void SetRunTargetPosition(Vector3 targetPos){
			_movecontrol.SetTargetPosition(targetPos);
		}

		public Vector3 GetRunTargetPosition(){
			return _movecontrol.GetTargetPosition();
		}

		public void SetRunSpeed(float speed ){
			_movecontrol.SetSpeed(speed);

		}

		public void SetRunMoveType(MoveControl.MoveType type){
			_movecontrol.SetMoveType(type);
		}

		public void SetRunDirection(Vector3 direction )
		{
			_movecontrol.SetDirection(direction);
		}

		private void playAnimation(string clipName, float transitionTime, float speed = 1f)
		{
			// The timer resets even when the clip is missing or there is no Animator, so
			// stateFinish then measures against the previously recorded clip length.
			this._playCountTime = 0;
			if(_animator != null && this.containsClip(clipName))
			{
				this._nextAnimationName = clipName;
				// Layer -1 with normalized time 0 restarts the state from its beginning, even if
				// the same state is already playing.
				this._animator.Play(clipName, -1, 0f);

				// Example: an original speed of 1 with a requested speed of 1.5 gives an Animator
				// speed of 1.5.
				_animatorCurrentSpeed = _animatorOriginSpeed * speed;
				this._animator.speed = _animatorCurrentSpeed;
				// Updating by zero time applies the state change right away, so the clip info read
				// in grenateCurrentAnimationInfo reflects the new clip.
				this._animator.Update(0);
			}


		}

		bool grenateCurrentAnimationInfo(){
			// Measures a newly requested clip once, from the Animator's layer 0 clip info, and
			// reports true only when that measurement already matches the requested name.
			if(!this._currentAnimationName.Equals(this._nextAnimationName)){
				AnimatorClipInfo[] info = _animator.GetCurrentAnimatorClipInfo(0);
                if (info.Length == 0) {
                    return false;
                }

				// Example: a 2 s clip at speed 0.5 gives a total time of 4 s.
				_currentAnimationTotalTime = info[0].clip.length/_animatorCurrentSpeed;
				this._currentAnimationName = info[0].clip.name;
				// Returns false even after measuring, so a new clip is never reported finished on
				// the same check that measured it.
				return false;
			}
			return true;
		}

        /// <summary>
        /// Voice state callback: -1 when the parent is missing or dead, 0 while the Paused status
        /// is set, 1 otherwise; the auto and die variants below are identical.
        /// </summary>
        int uniqueSkillVoiceState(){
            if (_parent == null || _parent.IsDie()) {
                return -1;
            }
            if (CharacterStatusPool.Instance.GetStatus(_parent, CharacterStatus.Paused)) {
                return 0;
            }
            return 1;
        }

        int autoSkillVoiceState(){
            if (_parent == null || _parent.IsDie()) {
                return -1;
            }
            if (CharacterStatusPool.Instance.GetStatus(_parent, CharacterStatus.Paused)) {
                return 0;
            }
            return 1;
        }

        int dieSkillVoiceState(){
            if (_parent == null || _parent.IsDie()) {
                return -1;
            }
            if (CharacterStatusPool.Instance.GetStatus(_parent, CharacterStatus.Paused)) {
                return 0;
            }
            return 1;
        }
	}
}
