/*
 * Drives a pet's animation from broadcast UI events. InitData prepares the die effect and
 * registers handlers that only record the latest CharacterEvent. Update then polls that value each
 * frame and drives a small state machine. That machine idles, switches to running while Run holds,
 * and after enough idle time plays a nap clip before returning to idle. Init must be called before
 * Update does anything, because it creates the state machine.
 */
using battle;
using System;
using UIEventSystem;
using UnityEngine;

public class CharacterPet : Character
{
	/// <summary>
	/// Holds one object per state for the pet's lifetime and forwards every call to whichever is
	/// current. The constructor starts in idle and plays the idle clip at once.
	/// </summary>
	private class StateTrasition : CharacterPet.SourceState
	{
		private CharacterPet.MovingState moving;

		private CharacterPet.IdleState idle;

		private CharacterPet.NapState nap;

		public CharacterPet.SourceState currentState;

		/// <summary>
		/// Set only by moveTo, so stopMove switches back to idle once per run, and Stop frames that
		/// follow cost nothing.
		/// </summary>
		private bool isMoving;

		public StateTrasition(CharacterPet parent, float maxIdleTime)
		{
			this.idle = new CharacterPet.IdleState(parent, maxIdleTime);
			this.nap = new CharacterPet.NapState(parent);
			this.moving = new CharacterPet.MovingState(parent);
			this.currentState = this.idle;
			this.playIdle();
		}

		public CharacterPet.SourceState getState()
		{
			return this.currentState;
		}

		public void stopMove()
		{
			if (this.isMoving)
			{
				this.currentState.stopMove();
				this.currentState = this.idle;
				this.isMoving = false;
			}
		}

		public void playNap(System.Action onFinished = null)
		{
			// The state is switched before the clip starts, so the nap's no-op addIdleTime and
			// false checkIdleTime keep Update from triggering another nap mid-clip.
			this.currentState = this.nap;
			// The callback handed to the nap state puts the controller back in idle and replays
			// the idle clip.
			this.currentState.playNap(delegate
			{
				this.currentState = this.idle;
				this.playIdle();
				onFinished = DelegateExtension.DoOnceNull(onFinished);
			});
		}

		public void addIdleTime()
		{
			this.currentState.addIdleTime();
		}

		public bool checkIdleTime()
		{
			return this.currentState.checkIdleTime();
		}

		public void clearIdleTime()
		{
			this.currentState.clearIdleTime();
		}

		public void playIdle()
		{
			this.currentState.playIdle();
		}

		public void moveTo()
		{
			this.isMoving = true;
			// Update calls this on every Run frame, so reassigning the state and replaying the run
			// clip repeat each frame.
			this.currentState = this.moving;
			this.currentState.moveTo();
		}

		public void CheckAnimationFinish()
		{
			this.currentState.CheckAnimationFinish();
		}
	}

	/// <summary>
	/// The only state that counts time; idleTime survives leaving and re-entering idle and is reset
	/// only by clearIdleTime.
	/// </summary>
	private class IdleState : CharacterPet.SourceState
	{
		private float idleTime;

		private float maxIdleTime;

		private GameObject source;

		private CharacterPet parent;

		public IdleState(CharacterPet parent, float maxIdleTime)
		{
			this.maxIdleTime = maxIdleTime;
			this.parent = parent;
			this.source = parent.gameObject;
		}

		public CharacterPet.SourceState getState()
		{
			return this;
		}

		public void playIdle()
		{
			GameUtil.PlayAnimation(this.source, "idle");
		}

		public void moveTo()
		{
		}

		public void playNap(System.Action onFinished = null)
		{
		}

		public void addIdleTime()
		{
			this.idleTime += Time.deltaTime;
			// The idle clip is requested again every frame that idle time is added.
			this.playIdle();
		}

		public bool checkIdleTime()
		{
			// Strictly greater, so with maxIdleTime 5 a nap starts on the first frame whose total
			// passes 5 seconds.
			return this.idleTime > this.maxIdleTime;
		}

		public void clearIdleTime()
		{
			this.idleTime = 0f;
		}

		public void CheckAnimationFinish()
		{
		}

		public void stopMove()
		{
		}
	}

	/// <summary>
	/// Every method except moveTo does nothing, so the Stop-branch calls made while this state is
	/// current have no effect until stopMove swaps it out.
	/// </summary>
	private class MovingState : CharacterPet.SourceState
	{
		private CharacterPet parent;

		public MovingState(CharacterPet parent)
		{
			this.parent = parent;
		}

		public void moveTo()
		{
			GameUtil.PlayAnimation(this.parent.gameObject, "run");
		}

		public void stopMove()
		{
		}

		public void playNap(System.Action onFinished = null)
		{
		}

		public void playIdle()
		{
		}

		public void addIdleTime()
		{
		}

		public void stopPlay()
		{
		}

		public bool checkIdleTime()
		{
			return false;
		}

		public void clearIdleTime()
		{
		}

		public void CheckAnimationFinish()
		{
		}
	}

	/// <summary>
	/// Plays the nap clip and watches it. It reports completion through the callback stored by
	/// playNap, which each new playNap replaces.
	/// </summary>
	private class NapState : CharacterPet.SourceState
	{
		private System.Action cancel;

		private System.Action onFinished;

		private GameObject source;

		public NapState(CharacterPet target)
		{
			this.source = target.gameObject;
		}

		public CharacterPet.SourceState getState()
		{
			return this;
		}

		public void playIdle()
		{
		}

		public void moveTo()
		{
		}

		public void playNap(System.Action onFinished = null)
		{
			this.onFinished = onFinished;
			GameUtil.PlayAnimation(this.source, "fightstand");
		}

		public void addIdleTime()
		{
		}

		public bool checkIdleTime()
		{
			return false;
		}

		public void clearIdleTime()
		{
		}

		public void stopMove()
		{
		}

		public void CheckAnimationFinish()
		{
			Animator component = this.source.GetComponent<Animator>();
			// Without an Animator the finish is never detected, so the callback is never handed
			// on.
			if (component == null)
			{
				return;
			}
			AnimatorStateInfo currentAnimatorStateInfo = component.GetCurrentAnimatorStateInfo(0);
			// Checks layer 0 only; a normalizedTime above 1 means the named clip has run past its
			// end at least once.
			if (currentAnimatorStateInfo.IsName("fightstand") && currentAnimatorStateInfo.normalizedTime > 1f)
			{
				DelegateExtension.DoOnceNull(this.onFinished);
			}
		}
	}

	/// <summary>
	/// Every state implements the full set, so the controller and Update forward calls without type
	/// checks and unsupported calls are simply no-ops.
	/// </summary>
	private interface SourceState
	{
		void moveTo();

		void stopMove();

		void clearIdleTime();

		void addIdleTime();

		bool checkIdleTime();

		void playNap(System.Action onFinished = null);

		void playIdle();

		void CheckAnimationFinish();
	}

	private const string fightstand = "fightstand";

	private const string idle = "idle";

	private bool isStandPlay;

	private float idleTime;

	private CharacterEvent state;

	private System.Action action;

	private Animator animator;

	private GameObject dieEffect;

	/// <summary>
	/// Prefab path of the die effect loaded from the battle pool in InitData.
	/// </summary>
	private string path = "Assets/Effect/Prefab/501002/fx_501002_die_01.prefab";

	/// <summary>
	/// Null until Init is called; Update returns early until then.
	/// </summary>
	private CharacterPet.SourceState stateController;

	private battle.CharacterDieEvent dieEvent;

	public override void InitData()
	{
		base.InitData();
		this.statusEventControl = new StatusEventControl();
		this.dieEvent = new battle.CharacterDieEvent(this);
		this.animator = base.gameObject.GetComponent<Animator>();
		// The effect is parented to the pet, offset 1.5 units along local z, and kept hidden until
		// DoDie activates it.
		this.dieEffect = GameFramework.Pools.CreateFromBattlePool(this.path, null, true, false);
		this.dieEffect.transform.parent = base.transform;
		this.dieEffect.transform.localPosition = new Vector3(0f, 0f, -1.5f);
		this.dieEffect.SetActive(false);
		this.action = DelegateExtension.DoOnceNull(this.action);
		// Each Register result is combined into action, so OnDestroy can pass all three
		// registrations to DelegateExtension.DoOnceNull at once.
		this.action += UIEventMgr.Register(CharacterEvent.Run.ToString(), delegate(string typ, object arg)
		{
			this.state = CharacterEvent.Run;
		});
		this.action += UIEventMgr.Register(CharacterEvent.Stop.ToString(), delegate(string typ, object arg)
		{
			this.state = CharacterEvent.Stop;
		});
		this.action += UIEventMgr.Register(CharacterEvent.Die.ToString(), delegate(string typ, object arg)
		{
			this.state = CharacterEvent.Die;
			this.DoDie();
		});
	}

	private void Update()
	{
		if (this.stateController == null)
		{
			return;
		}
		// Stop frames return a runner to idle, check the nap clip, add idle time, and once the
		// limit is passed reset the counter and start a nap.
		if (this.state == CharacterEvent.Stop)
		{
			this.stateController.stopMove();
			this.stateController.CheckAnimationFinish();
			this.stateController.addIdleTime();
			if (this.stateController.checkIdleTime())
			{
				this.stateController.clearIdleTime();
				this.stateController.playNap(null);
			}
		}
		// A Die state matches neither branch, so the state machine stops being driven after death.
		if (this.state == CharacterEvent.Run)
		{
			this.stateController.clearIdleTime();
			this.stateController.moveTo();
		}
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		this.action = DelegateExtension.DoOnceNull(this.action);
		this.dieEvent.Destroy();
	}

	public void Init(CONFIG_fashion.PetPosition pet)
	{
		this.stateController = new CharacterPet.StateTrasition(this, pet.maxIdleTime);
	}

	private void playAnimation(string clipName)
	{
		if (this.animator)
		{
			// Layer -1 lets the Animator choose the layer and time 0 restarts the clip; Update(0f)
			// applies the new pose in this same frame.
			this.animator.Play(clipName, -1, 0f);
			this.animator.Update(0f);
		}
	}

	private void DoDie()
	{
		this.playAnimation("die");
		this.dieEffect.SetActive(true);
		base.NotifyStatusEvent(StatusEventType.DIE, null);
	}

	private void DoRun()
	{
		this.playAnimation("run");
	}
}
