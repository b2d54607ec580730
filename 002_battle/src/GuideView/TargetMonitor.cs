/*
 * A Unity component on a guide target that fires a stream each frame for its transform, one for
 * whether it is on screen, and one when it moves from off to on screen. It also runs an alarm
 * counted in frames. The static helpers add or reuse the component and return the stream
 * subscriptions' results as cancel actions. When targetRoot is set but no child named orgName can
 * be found under it, the monitor hides the target, disables itself and destroys itself from a
 * later UI task.
 */
using System;
using UnityEngine;

using FRP;
using GameFramework;

namespace GuideView
{
	public class TargetMonitor : MonoBehaviour
	{
		public const GameDebug.LogLevel lvl = GameDebug.LogLevel.ERROR;
		GameObject targetRoot;
		GameObject target;
		string orgName;

		bool isInScreen;
		FRP.EventStream<Transform> transCell = FRP.EventStream<Transform>.Create (1);
		FRP.EventStream<bool> inScreenStream = FRP.EventStream<bool>.Create (1);

		FRP.EventStream<FP.Dummy> movingInScreenStream = FRP.EventStream<FP.Dummy>.Create(1);

		bool isAlarmSet = false;
		int countDown;
		int maxCountDown;
		Action alarmAct;

		public static void DeleteFrom(GameObject target)
		{
			if (target != null) {
				var mt = target.GetComponent<TargetMonitor> ();
				if (mt != null) {
					DestroyImmediate (mt);
				}
			}
		}

		public static Action MonitorMoving(GameObject target, Action<Transform, bool> act, GameObject targetRoot, string targetName)
		{
			TargetMonitor mt = AddOrReuse (target);
			if (mt == null) {
				return null;
			}
			mt.targetRoot = targetRoot;
			mt.orgName = targetName;
			mt.target = target;
			// Returns what Subscribe returns, used by callers to cancel; null when the target is
			// null.
			return mt.tranStream.Subscribe(act);
        }

        public static void MonitorMovingInScreen(GameObject target, Action notifyMovingInScreen, out Action cancelNotify)
		{
			TargetMonitor mt = AddOrReuse (target);
			if (mt == null) {
				cancelNotify = null;
				return;
			}

			// The second argument marks the stream closing, and those calls are ignored, so the
			// notifier runs only on off-to-on-screen moves.
			cancelNotify = mt.movingInScreenStream.Subscribe((d, isClose) => {
				if(isClose)
					return;

                notifyMovingInScreen.DoOnceNull();
			});
		}

		#region event_stream

		public IEventStream<Transform> tranStream
		{
			get
			{
				return transCell;
			}
		}

		public IEventStream<bool> isInScreenStream
		{
			get
			{
				return inScreenStream;
			}
		}

		public IEventStream<FP.Dummy> isMovingInScreenStream
		{
			get
			{
				return movingInScreenStream;
			}
		}

		#endregion

		/// <summary>
		/// Reuses an existing monitor, so repeated helper calls on one object share its streams and
		/// alarm.
		/// </summary>
		public static TargetMonitor AddOrReuse(GameObject target)
		{
			if (target == null) {
				return null;
			}

			var mt = target.GetComponent<TargetMonitor> ();
			if (mt == null) {
				mt=target.AddComponent<TargetMonitor> ();
			}
			if (mt == null) {
				GameDebug.LogWarning ("Create MovingTarget failed");
			}
			return mt;
		}

		/// <summary>
		/// Counts Update calls. For count 2, the first two Updates take countDown to 0 and the
		/// third runs the action. A count of zero or less leaves any earlier alarm untouched.
		/// </summary>
		public void SetAlarm(int count, System.Action act)
		{
			if (count > 0) {
				maxCountDown = count;
				isAlarmSet = true;
				countDown = count;
				alarmAct = act;
			}
		}

		public System.Action SetLoopAlarm(int count, System.Action act)
		{
			if (count > 0) {
				maxCountDown = count;
				isAlarmSet = true;
				countDown = count;
				alarmAct = act;
				// The appended re-arm makes the alarm repeat with the same count and action after
				// each firing.
				alarmAct += () => {SetLoopAlarm(count, act);};
			}
			// The returned action also stops a looping alarm, because ShutDownAlarm clears the
			// pending action with its re-arm.
			return  () => {ShutDownAlarm();};
		}

		public void ShutDownAlarm()
		{
			isAlarmSet = false;
			alarmAct = null;
		}

		void Awake()
		{
			// Seeds the transform stream with this object's transform before the first Update.
			transCell.Hold(transform);
		}

		// Use this for initialization
		void Start ()
		{
			
		}
		
		// Update is called once per frame
		void Update ()
		{
			if (targetRoot != null) {
				var ck = targetRoot.FindChildRecursive (orgName);
				if (ck == null) {
					AllPlayData.instance.HidingObject (target);
					this.enabled = false;
					// Destruction runs from a task rather than inside this Update.
					MultiTasks.AsynUITask.Run (() => {
						DestroyImmediate (this);
					});
					return;
				}
			}

			transCell.Fire (transform);
			// The previous on-screen value is read before the new one is fired, which gives the
			// off-to-on test below.
			bool lastInScreen = inScreenStream.Sample ();
			bool curInScreen = transform.isInsideScreen();
			inScreenStream.Fire (curInScreen);

			if(!lastInScreen)
			{
				if(curInScreen)
				{
					movingInScreenStream.Fire(null);
				}
			}


			if (isAlarmSet) {
				if (countDown <= 0) {
					isAlarmSet = false;
					// The action is detached before it runs, so a loop alarm's re-arm inside it
					// stores a fresh alarmAct that this step does not clear.
					var t = alarmAct;
					alarmAct = null;
					// Alarm exceptions are logged so Update keeps running.
					try{
					t.DoOnceNull ();
					}catch (Exception e){
						GameDebug.LogException(e);
					}
				}
				else{
					countDown--;
				}
			}
		}

		void OnDestroy()
		{
			// Disposes all three streams when the component is destroyed, for example through
			// DeleteFrom.
			transCell.Dispose();
			inScreenStream.Dispose ();
			movingInScreenStream.Dispose ();
        }

    }
}
