/*
 * Runs work as Unity coroutines on a MonoBehaviour, either one passed in or the one from
 * UIThreadEventMgr.initDelegate(). UIFrameTask holds a cancel flag and turns actions, loops and
 * nested coroutines into sequences of (action, yield instruction) pairs. runTask steps through
 * each pair by first yielding its instruction and then running its action. The public Run, RunLoop
 * and RunCoroutine methods each build a UIFrameTask, start its coroutine, and usually return a
 * cancel delegate. A second part batches actions by priority and runs them once at the end of a
 * frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using FP;

namespace MultiTasks
{
    public sealed class AsynUITask
    {


		#region Tasks Run in UI Thread

		

		internal class UIFrameTask
		{
			/// <summary>
			/// Read by runTask after every wait and by the loop generators, so once it is set, no
			/// further action starts.
			/// </summary>
			internal bool isCancel = false;
			
			/// <summary>
			/// The flag is set on any thread. The return value only reports whether the call came
			/// from the UI thread, and callers release their reference only when it is true.
			/// </summary>
			internal bool Cancel()
			{
				isCancel = true;
				var incanceltriable = UIThreadEventMgr.isInUIThread();
				if(false == incanceltriable) {
					GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING, "cancel UIFrameTask can not fire in non UI thread");
				}

				return incanceltriable;
			}

			/// <summary>
			/// Null pairs are skipped without waiting. A null p2 waits one frame. Exceptions from
			/// an action are logged, and the sequence continues.
			/// </summary>
			internal IEnumerator runTask( IEnumerable<FP.Tuple<Action, YieldInstruction>> tasksInfo)
            {
                foreach (var taskInfo in tasksInfo)
                {
					if(taskInfo == null) {continue;}
					yield return taskInfo.p2;
					// Checked after the wait, so a cancel that lands during a delay stops the
					// pending action from running.
					if(isCancel) break;
					try
					{
						if( taskInfo.p1!=null) {taskInfo.p1();}
					}
					catch(System.Exception e)
					{
						GameDebug.LogException(e);
					}
                }
			}

			/// <summary>
			/// Each nested coroutine runs to completion before the next one starts. onFinished
			/// still runs after a cancel breaks the loop.
			/// </summary>
			internal IEnumerator runcoroutines(MonoBehaviour monoBeh, ICollection<IEnumerator> cors, System.Action onFinished)
			{
				foreach (var v in cors)
                {
					if(isCancel) break;
                    yield return monoBeh.StartCoroutine(v);
				}
                
				if(onFinished != null) onFinished();
			}

			
			/// <summary>
			/// A lazy, endless sequence, so runTask re-reads isCancel every time it asks for the
			/// next pair.
			/// </summary>
			internal IEnumerable<FP.Tuple<Action, YieldInstruction>> loopTask(Action loopingTask, YieldInstruction runInstruction = null)
			{
				while(!isCancel){
					yield return FP.Tuple.Create(loopingTask, runInstruction);
				}
			}

			internal IEnumerator runLoopTask(Action loopingTask, YieldInstruction runInstruction = null ) {
				return runTask(loopTask(loopingTask, runInstruction));
			}

			//func返回Nothing, 表示结束
			internal IEnumerable<FP.Tuple<Action, YieldInstruction>> loopTask(Func<Maybe<YieldInstruction> > loopAct)
			{
				// Captured by loopingTask. Each pair is built before its action runs, so Just(x)
				// makes the next step wait on x, and the first step waits on null, which is one
				// frame. Nothing sets isCancel and ends the sequence.
				YieldInstruction runInstruction = null;
				var loopingTask = new Action(
					delegate {
						 var resultm = loopAct();
						 resultm.maybe(
							(Action<YieldInstruction>)(
							   (nextIns =>
							   {
								    runInstruction = nextIns;	
								})),
							 (Action)delegate {
								runInstruction = null;
								isCancel = true;
							}
						);
					}

				);
                while (!isCancel)
                {
                    yield return FP.Tuple.Create(loopingTask, runInstruction);
                }
			}

			internal IEnumerator runLoopTask(Func<Maybe<YieldInstruction> > loopAct ){
				return runTask(loopTask(loopAct));
			}
			/// <summary>
			/// Pairs every action with the same instruction, so each action waits on it before
			/// running.
			/// </summary>
			internal IEnumerable<FP.Tuple<Action, YieldInstruction>> convertTasks(ICollection<Action> tasks, YieldInstruction runInstruction = null)
			{
				foreach(var task in tasks) {
					yield return FP.Tuple.Create(task, runInstruction);
				}
			}

			internal IEnumerator runTasks(ICollection<Action> tasks, YieldInstruction runInstruction = null) { 
				return runTask( convertTasks(tasks, runInstruction));
			}
			
			/// <summary>
			/// The array's second slot stays null when onFinished is null, and runTask skips it.
			/// Otherwise onFinished receives Nothing after a successful run or the caught
			/// exception. It waits one frame after act and is skipped if a cancel arrives in
			/// between.
			/// </summary>
			internal IEnumerator run1Task(Action act, Action<Maybe<System.Exception>> onFinished = null, YieldInstruction runInstruction = null) {
				Maybe<Exception> exHolder = null;
				var runVardel = FP.Tuple.Create(new Action(
					delegate {
						try{
							act();
							exHolder = Maybe.Nothing<System.Exception>();
						} catch(Exception e) {
							GameDebug.LogException(e);
							exHolder = Maybe.Create(e);
						}
					}),
				runInstruction);

				FP.Tuple<Action, YieldInstruction> onFinishedVardel = null;

				//如果回调不为null, 则包
				if(onFinished != null) {
					onFinishedVardel = FP.Tuple.Create(
						new Action( 
							delegate {
								onFinished(exHolder);
							}), (YieldInstruction)null);
				}

				var rt = new FP.Tuple<Action, YieldInstruction>[]{runVardel, onFinishedVardel};

				return runTask(rt);

			}

			internal IEnumerator run1Task(float timed, Action act, Action<Maybe<System.Exception>> onFinished = null) {
				// Delays act by timed seconds.
				return run1Task(act, onFinished, (YieldInstruction)new WaitForSeconds(timed));
			}
		}

		public static void GeneralRun(MonoBehaviour mb, Func<Maybe<YieldInstruction> > loopAct) {
			// No cancel handle is returned; the loop ends only when loopAct returns Nothing.
			var frTask = new UIFrameTask();
			mb.StartCoroutine(frTask.runLoopTask(loopAct));
		}

		//loop without IEnumerator
        public static void RunLoop(MonoBehaviour mb, Func<bool> loopAct, YieldInstruction runInstruction = null, Action onfinished = null)
        {
            // With no runInstruction, loopAct runs once per frame. Returning true sets isCancel,
            // which ends the generator, and calls onfinished. Nulling frTask makes any later call
            // return at once.
            var frTask = new UIFrameTask();
            Action fra = () =>  {
            if (frTask == null) return;
            frTask.isCancel = loopAct();
            if(frTask.isCancel) {
                        if(onfinished!=null){ onfinished();}
                        frTask = null;
                    }
            };
            
            mb.StartCoroutine(frTask.runLoopTask(fra, runInstruction));
        }

		public static void RunLoop( Func<bool> loopAct, YieldInstruction runInstruction = null, Action onfinished = null)
		{
			RunLoop(UIThreadEventMgr.initDelegate(), loopAct, runInstruction, onfinished);
		}
		

		//loop interval with IEnumerator
		public static void RunLoop(MonoBehaviour mb, float loopDuration, Action loopingAct, out Action cancel) {
            // Every run waits loopDuration seconds first, including the first run.
            var frTask = new UIFrameTask();
            mb.StartCoroutine(frTask.runLoopTask(loopingAct, new WaitForSeconds(loopDuration)));
            // frTask is dropped only if Cancel ran on the UI thread. A call from another thread
            // still sets the flag but keeps the reference.
            cancel = () => {
              if(frTask !=null && frTask.Cancel()) frTask = null;
            };

        }
        
        public static void RunLoop(float loopDuration, Action loopingAct, out Action cancel) { RunLoop(UIThreadEventMgr.initDelegate(), loopDuration, loopingAct, out cancel); }

		//毫无疑问 谁触发的行为， 谁来cancle

        public static Action Run(MonoBehaviour mb, float timed, Action act, Action onfinished = null) {
            // Rejected calls start nothing and return null instead of a cancel delegate.
            if (timed < 0 || act == null) {
                GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "Illegal Argument of timed or vardel");
                return null;
            }
            var frTask = new UIFrameTask();
			// onfinished is adapted to the exception callback through doIfNothing. Nothing marks a
			// run where act did not throw.
			Action<Maybe<Exception>> fromDelegate = null;
			if(onfinished!=null)
				fromDelegate = (delResult) => {delResult.doIfNothing(()=>onfinished());};

            mb.StartCoroutine(frTask.run1Task(timed, act, fromDelegate));

            return () => {
              if(frTask !=null && frTask.Cancel()) frTask = null;
            };
        }
        public static Action Run(float timed, Action act, Action onfinished = null) {
           return Run(UIThreadEventMgr.initDelegate(), timed, act, onfinished);
        }
        

        public static Action Run(MonoBehaviour mb, Action act) {

            GameDebug.Assert(mb !=null && act != null, "Illegal argument");

            // With no instruction, act runs one frame after the call.
            if(mb == null || act == null) return null;

            var frTask = new UIFrameTask();

            mb.StartCoroutine(frTask.run1Task(act, null));

            return () => {
              if(frTask !=null && frTask.Cancel()) frTask = null;
            };
        }

        public static Action Run(Action act) { return Run(UIThreadEventMgr.initDelegate(), act);}

        public static Action Run(MonoBehaviour mb, ICollection<Action> vardels, YieldInstruction runInstruction = null) {
            // A null or empty collection starts nothing and returns null.
            if (vardels == null ||vardels.Count <= 0) {
                return null;
            }
            var frTask = new UIFrameTask();

            mb.StartCoroutine(frTask.runTasks(vardels, runInstruction));
            return () => {
              if(frTask !=null && frTask.Cancel()) frTask = null;
            };
        }
        public static Action Run(ICollection<Action> vardels, YieldInstruction runInstruction = null) { return Run(UIThreadEventMgr.initDelegate(), vardels, runInstruction); }

		public static Action RunCoroutines(MonoBehaviour mb, Action onFinished, params IEnumerator[] cors) {
			// Each RunCoroutines overload forwards to RunCoroutine.
			return RunCoroutine(mb, cors, onFinished);
		}

		public static Action RunCoroutines(Action onFinished, params IEnumerator[] cors) {
			return RunCoroutine(UIThreadEventMgr.initDelegate(), cors, onFinished);
		}

		public static Action RunCoroutines(MonoBehaviour mb, params IEnumerator[] cors) {
			return RunCoroutine(mb, cors);
		}

		public static Action RunCoroutines(params IEnumerator[] cors) {
			return RunCoroutine(UIThreadEventMgr.initDelegate(), cors);
		}

		public static Action RunCoroutine(MonoBehaviour mb, ICollection<IEnumerator> cors, Action onFinished = null) {
			// onFinished is still called right away, so callers waiting on it are not left
			// hanging.
			if( cors == null ) {
				GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "null coroutine collection!");
				if(onFinished != null) onFinished();
				return null;
			}
			GameDebug.LogWithFormat(GameDebug.LogLevel.NONE, "coroutine collection count {0}", cors.Count);
            var frTask = new UIFrameTask();

            mb.StartCoroutine(frTask.runcoroutines(mb, cors, onFinished));
            return () => {
              if(frTask !=null && frTask.Cancel()) frTask = null;
            };
		}

		public static Action RunCoroutine(ICollection<IEnumerator> cors, Action onFinished = null) {
			return RunCoroutine(UIThreadEventMgr.initDelegate(), cors, onFinished);
		}

        #endregion

        #region OnceDunno

        /// <summary>
        /// A single shared instance, reused by every end-of-frame worker.
        /// </summary>
        private static YieldInstruction EndOfFrame = new WaitForEndOfFrame();
        /// <summary>
        /// Created lazily. Its keys are sorted ascending, so lower numbers run first, and each
        /// HashSet drops repeats of the same delegate at one priority.
        /// </summary>
        private static SortedDictionary<int, HashSet<Action>> priorityQue;
        /// <summary>
        /// True while a worker coroutine is pending, so scheduling several tasks within one frame
        /// starts only one worker.
        /// </summary>
        private static bool scheduled;
        /// <summary>
        /// For example, scheduling A at 9 twice and B at 0 in one frame starts one worker, which
        /// runs B and then A once.
        /// </summary>
        public static void ScheduleOnceEndFrame(Action endFrameTask, int priority = 9)
        {
            GameDebug.Assert(priority >= 0, "priority must be non negative numbers");
            if (priority < 0)
                return;
            GameDebug.Assert(endFrameTask != null, "priority must be non negative numbers");
            if (endFrameTask == null)
                return;

            if (priorityQue == null)
            {
                priorityQue = new SortedDictionary<int, HashSet<Action>>();
            }
            HashSet<Action> tasks;
            if (!priorityQue.TryGetValue(priority, out tasks))
            {
                tasks = new HashSet<Action>();
            }
            tasks.Add(endFrameTask);
            priorityQue[priority] = tasks;
            StartEndFrameWorker();
        }

        /// <summary>
        /// An empty or missing queue only clears scheduled.
        /// </summary>
        public static void StartEndFrameWorker()
        {
            if (priorityQue == null || priorityQue.Count == 0)
            {
                scheduled = false;
                return;
            }
            if (scheduled)
                return;
            scheduled = true;
            
            var frTask = new UIFrameTask();
            // die runs as the action after WaitForEndOfFrame, which is after the current frame has
            // rendered.
            UIThreadEventMgr.initDelegate().StartCoroutine(frTask.run1Task(die, null, EndOfFrame));

        }
        public static void ClearEndFrameWorker()
        {
            // Only a UI-thread call clears the queue. A worker that is already pending then finds
            // priorityQue null and returns.
            if (!UIThreadEventMgr.isInUIThread())
                return;
            priorityQue = null;
            scheduled = false;
        }

        /// <summary>
        /// The queue is swapped for a fresh dictionary before any task runs, so tasks scheduled
        /// during the run go to the next batch. If any remain, Run restarts the worker one frame
        /// later.
        /// </summary>
        private static void die()
        {
            scheduled = false;
            if (priorityQue == null)
                return;
            var oldls = priorityQue;
            priorityQue = new SortedDictionary<int, HashSet<Action>>();
            foreach (var prio in oldls.Keys)
            {
                var tasks = oldls[prio];
                foreach (var task in tasks)
                {
                    // A task that throws is logged, and the remaining tasks still run.
                    try
                    {
                        task.DoOnceNull();
                    }
                    catch (Exception exception)
                    {
                        GameDebug.LogException(exception);
                    }
                }
            }
            if (priorityQue.Count > 0)
            {
                Run(() => StartEndFrameWorker());
            }
        }

        /// <summary>
        /// Only calls StartEndFrameWorker, so with an empty queue it just clears scheduled.
        /// </summary>
        private static void dif()
        {
            StartEndFrameWorker();
        }
		
        #endregion
    }
}
