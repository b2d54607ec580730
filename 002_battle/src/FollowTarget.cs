using UnityEngine;
using System;
using CONFIG_fashion;

public partial class FollowTarget : MonoBehaviour 
{
	/// <summary>
	/// Every state implements the full set and leaves a body empty when it has nothing to do, so
	/// StateTrasition can forward calls without checking which state is current.
	/// </summary>
	private interface SourceState
	{
		void moveTo(Vector2 delta);
		void stopMove();

		void clearIdleTime();
		void addIdleTime();
		bool checkIdleTime();
		/// <summary>
		/// This default null is what lets Update call playNap() with no argument through the
		/// SourceState-typed stateController, even though StateTrasition's own method declares no
		/// default.
		/// </summary>
		void playNap(Action onFinished = null);
		void stopPlay();
        void playIdle();
        void CheckAnimationFinish();
	}
	
	/// <summary>
	/// Holds one instance of each state plus a currentState pointer. moveTo and playNap switch
	/// states, stopMove and the nap completion return to idle, and every other call goes to
	/// whichever state is current.
	/// </summary>
	private class StateTrasition : SourceState
	{
		public StateTrasition(FollowTarget parent, float maxIdleTime, float mainSpeed)
		{
			idle = new IdleState(parent, maxIdleTime);
			moving = new MovingState(parent, mainSpeed);
			nap = new NapState(parent);
			isMoving = false;
			currentState = idle;
            // Runs after currentState is set to idle, so the follower faces the target and starts
            // the stand animation as soon as the controller is created.
            playIdle();
		}
		
		public void moveTo(Vector2 delta)
		{
			isMoving = true;
			currentState = moving;
			currentState.moveTo(delta);
		}
		
		/// <summary>
		/// Acts only after moveTo has run. While idle or napping, isMoving is false and the call is
		/// ignored.
		/// </summary>
		public void stopMove()
		{
			if (isMoving)
			{
				currentState.stopMove();
				currentState = idle;
				isMoving = false;
			}
		}
		
		public void playNap(Action onFinished)
		{
			currentState = nap;
			// NapState invokes this once its clip is done. It brings the controller back to idle
			// and replays the stand pose before passing onFinished to DoOnceNull.
			currentState.playNap(() => {
				currentState = idle;
				playIdle();
                onFinished = onFinished.DoOnceNull();
			});
		}
		
		public void addIdleTime()
		{
			currentState.addIdleTime();
		}
		
		public void stopPlay()
		{
			currentState.stopPlay();
		}
		
		public bool checkIdleTime()
		{
			return currentState.checkIdleTime();	
		}
		
		public void clearIdleTime()
		{
			currentState.clearIdleTime();
		}

        public void playIdle()
        {
            currentState.playIdle();
        }

        public void CheckAnimationFinish()
        {
            currentState.CheckAnimationFinish();
        }
		
		private IdleState idle;
		private MovingState moving;
		private NapState nap;
		
		private SourceState currentState;

		private bool isMoving;
	}
	
	private class IdleState : SourceState
	{
		public IdleState(FollowTarget parent, float maxIdleTime)
		{
			this.maxIdleTime = maxIdleTime;
			this.parent = parent;
			source = parent.source;
		}
		
		/// <summary>
		/// LookAt turns the follower fully toward the target, then getLookAt overwrites only the
		/// local Y rotation with leftLook or rightLook.
		/// </summary>
		public void playIdle()
		{
			Vector3 pos = parent.target.transform.position;
            parent.source.transform.LookAt(pos);
			parent.getLookAt();		
			GameUtil.PlayAnimation(source, MainStand);
		}
		
		public void moveTo(Vector2 delta)
		{

		}

		public void stopMove()
		{

		}
		
		public void playNap(Action onFinished)
		{
		
		}
		
		/// <summary>
		/// Update calls this every frame while InCircle holds, so idleTime accumulates
		/// Time.deltaTime and the stand animation is requested each frame.
		/// </summary>
		public void addIdleTime()
		{
			idleTime += Time.deltaTime;
			playIdle();
		}
		
		public void stopPlay()
		{
		}
		
		public bool checkIdleTime()
		{
			// Strictly greater. With maxIdleTime 2 and 0.5 s frames, idleTime is exactly 2.0 after
			// the fourth frame, and the nap starts on the fifth.
			return idleTime > maxIdleTime;
		}
		
		public void clearIdleTime()
		{
			idleTime = 0.0f;
		}

        public void CheckAnimationFinish()
        {

        }
		
		private float idleTime;
		private float maxIdleTime;
		
		private GameObject source;
		private FollowTarget parent;
	}
	
	private class MovingState : SourceState
	{
		public MovingState(FollowTarget parent, float mainSpeed)
		{
			this.parent = parent;
			this.mainSpeed = mainSpeed;
		}
		
		/// <summary>
		/// X moves at a fixed speed in the direction of delta.x's sign, while Z shifts by the whole
		/// delta.y in one frame. Example: mainSpeed 6 at deltaTime 0.02 gives 0.12 units per frame,
		/// and a delta.x of exactly 0 counts as negative. When |delta.x| exceeds
		/// MainCityCamera.CamaraOffset, X is set to target.x minus signal, e.g. 10 - 1 = 9.
		/// </summary>
		public void moveTo(Vector2 delta)
		{			
			GameUtil.PlayAnimation(parent.source, "run");
			Vector3 pos = parent.source.transform.position;
            float signal = delta.x > 0 ? 1.0f : -1.0f;
			pos.x += mainSpeed * Time.deltaTime * signal;
			pos.z += delta.y;
			if (Mathf.Abs(delta.x) > MainCityCamera.CamaraOffset)
			{
				pos.x = parent.target.transform.position.x - 1.0f * signal;
			}
			// The facing is computed from the position before this frame's move is written.
			parent.source.transform.LookAt(parent.target.transform.position);
			parent.source.transform.position = pos;
		}
		
		public void stopMove()
		{

		}
		
		public void playNap(Action onFinished)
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

		private FollowTarget parent;
		private float mainSpeed;
	}
	
	private class NapState : SourceState
	{
		public NapState(FollowTarget target)
		{
			source = target.source;
		}
		
		public void moveTo(Vector2 delta)
		{
		}
		
		public void stopMove()
		{

		}
		
		public void playIdle()
		{
		}
		
		public void playNap(Action onFinished)
		{
			// Keeps the completion callback for CheckAnimationFinish, which watches the same
			// MainIdle clip started here.
			this.onFinished = onFinished;

			GameUtil.PlayAnimation(source, MainIdle);
		}
		
		public void addIdleTime()
		{
		}
		
		/// <summary>
		/// Reached when Update leaves InCircle while nap is current; moveTo then switches the
		/// controller to moving.
		/// </summary>
		public void stopPlay()
		{
			cancel = cancel.DoOnceNull();
			ResetAnimation();
		}
		
		public bool checkIdleTime()
		{
			return false;
		}
		
		public void clearIdleTime()
		{
		}
		
		private void ResetAnimation()
		{
		}

        /// <summary>
        /// Only layer 0 is checked, and normalizedTime above 1 means the MainIdle clip has played
        /// through at least once. Without an Animator on source, completion is never reported and
        /// the controller stays in nap until the follower moves.
        /// </summary>
        public void CheckAnimationFinish()
        {
            Animator animator = source.GetComponent<Animator>();
            if (animator == null)
            {
                return;
            }
            AnimatorStateInfo state = animator.GetCurrentAnimatorStateInfo(0);
            if (state.IsName(MainIdle))
            {
                if (state.normalizedTime > 1.0f)
                {
                    onFinished.DoOnceNull();
                }
            }
        }
		
		private Action cancel;
		private Action onFinished;
		
		private GameObject source;
	}

	/// <summary>
	/// target and source must be assigned before StateTrasition is built, because the state
	/// constructors read parent.source and the initial idle pose reads parent.target. A null cfg
	/// keeps the field defaults declared below.
	/// </summary>
	public void Init(GameObject parent, GameObject source, PetModelCfg cfg)
	{
		this.target = parent;
		this.source = source;
        if (cfg != null)
        {
            this.HorDelta = cfg.XOffset;
            this.VerDelta = cfg.ZOffset;
            this.maxIdleTime = cfg.maxIdleTime;
            this.mainSpeed = cfg.mainSpeed;
            this.leftLook = cfg.leftLook;
            this.rightLook = cfg.rightLook;
        }
		stateController = new StateTrasition(this, maxIdleTime, mainSpeed);
	}
	
    /// <summary>
    /// Chooses the yaw by which side the target is on. Example: target x 3 and source x 5 give
    /// leftLook (-90 by default), while equal x values give rightLook.
    /// </summary>
    private void getLookAt()
    {
        Vector3 localEuler = source.transform.localEulerAngles;
        Vector3 pos = target.transform.position;
        if (pos.x < source.transform.position.x)
        {
            localEuler.y = leftLook;
        }
        else
        {
            localEuler.y = rightLook;
        }
        source.transform.localEulerAngles = localEuler;
    }
	
	/// <summary>
	/// Does nothing until Init has supplied both objects, and stateController is only created in
	/// Init.
	/// </summary>
	void Update() 
	{
		if (target == null || source == null)
		{
			return;
		}

        Vector2 delta;
        if (InCircle(out delta))
        {
            // stopMove runs first so that, after movement, addIdleTime and checkIdleTime act on
            // the idle state. While nap is current, both are no-ops and only CheckAnimationFinish
            // makes progress.
            stateController.stopMove();
            stateController.CheckAnimationFinish();
            stateController.addIdleTime();
            if (stateController.checkIdleTime())
            {
                stateController.clearIdleTime();
                stateController.playNap();
            }
        }
        else
        {
            // Idle time is reset here, so the next stop starts counting from zero.
            stateController.stopPlay();
            stateController.clearIdleTime();
            stateController.moveTo(delta);
        }
	}
	
	private const float ZeroDelta = 0.0001f;
	private const string MainIdle = "mainidle";
	private const string MainStand = "mainstand";
	
	private GameObject target;
	private GameObject source;
	private GameObject petLookAtPoint;
	private SourceState stateController;
	
	private float VerDelta = ZeroDelta;
	private float HorDelta = 1;
	private float maxIdleTime = 2.0f;
	private float mainSpeed = 6;

	private float leftLook = -90;
	private float rightLook = -20;
}
