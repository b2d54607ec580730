/*
 * Runs actions on a background thread at times taken from DateTime rather than frame time. The
 * static constructor creates the singleton, starts its thread and registers a quit listener that
 * stops it. Init is empty and only triggers that setup. Subscribe adds repeating tasks and
 * Schedule adds one-shot tasks; each returns an action that cancels its task. The worker sleeps in
 * 20 ms steps and advances an ideal clock. On each pass it swaps out the shared queue under a spin
 * lock and runs due tasks without holding the lock. It then merges the remaining tasks back, ahead
 * of any tasks added meanwhile. Actions run on the worker thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using FP;

namespace MultiTasks
{
    public sealed class RealTimeCounter
    {
        /// <summary>
        /// Milliseconds slept per pass; the ideal clock is advanced by the same amount.
        /// </summary>
        const int sleepDelta = 20;
        /// <summary>
        /// The countdown takes 50 passes to reach 0 and the next pass resyncs, so the clock is
        /// checked against DateTime.Now about every 51 passes (roughly one second).
        /// </summary>
        const int maxcountDown = 50;

        private class RealTimeTask
        {
            public Action act;
            public DateTime time;
            public int timeUnit;
            public bool isLoop;
            /// <summary>
            /// Volatile because the cancel action sets it on the caller's thread while the worker
            /// reads it.
            /// </summary>
            public volatile bool isCancel;
        }
        private static RealTimeCounter instance;
        private StopableThread thread;

        private int countdown = maxcountDown;
        private Queue<RealTimeTask> tasks;
        /// <summary>
        /// The clock that due times use, advanced per pass and corrected at each resync; AddTask
        /// also reads it from the calling thread.
        /// </summary>
        private DateTime idealCurTime;

        /// <summary>
        /// 0 means free and 1 means taken; it is acquired by spinning on Interlocked.Exchange and
        /// released by writing 0.
        /// </summary>
        private int taskQueueLock = 0;

        private RealTimeCounter()
        {
            thread = StopableThread.Create(SpinCheck);
            thread.Start();
        }

        static RealTimeCounter()
        {
            instance = new RealTimeCounter();
            UIEventSystem.UIEventMgr.Register(Main.GameMainEvent.OnQuit.ToString(), (arg1, arg2) =>
            {
                instance.thread.Stop();
            });
        }

        public static void Init()
        {
        }

        private void SpinCheck(StopableThread thread)
        {
            DateTime startTime = DateTime.Now;
            this.idealCurTime = startTime;
            DateTime curTime = startTime;
            // Exits once Stop sets the shutdown flag; the current pass finishes first.
            while (!thread.IsShuntdown)
            {
                System.Threading.Thread.Sleep(sleepDelta);

                this.idealCurTime = idealCurTime.AddMilliseconds(sleepDelta);
                if (countdown == 0)
                {
                    countdown = maxcountDown;
                    curTime = DateTime.Now;
                    // A wall clock at or before the start time is not trusted, and the ideal clock
                    // is kept. Otherwise the real time replaces the ideal clock, undoing drift
                    // from sleeps that overran.
                    if (curTime <= startTime)
                    {
                        GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING, "suspicous time:{0},startTime={1}", curTime, startTime);
                        curTime = idealCurTime;
                    }
                    else
                    {
                        idealCurTime = curTime;
                    }
                }
                else
                {
                    --countdown;
                    curTime = idealCurTime;
                }

                // Read without the lock; a task added just after this check is picked up on the
                // next pass.
                if (tasks != null && tasks.Count > 0)
                {

                    // Only the queue swap holds the lock, so an action run below can call AddTask
                    // without blocking.
                    while (System.Threading.Interlocked.Exchange(ref taskQueueLock, 1) == 1) { }

                    var oldQueue = tasks;
                    this.tasks = null;

                    System.Threading.Interlocked.Exchange(ref taskQueueLock, 0);

                    Queue<RealTimeTask> newTaskQueue = new Queue<RealTimeTask>();
                    while (oldQueue.Count > 0)
                    {
                        var task = oldQueue.Dequeue();
                        if (!task.isCancel)
                        {
                            // For a looping task, the next due time moves one period on from the
                            // previous due time, not from now. For example, period 100 due at 1000
                            // runs on the first pass at or after 1000 and is next due at 1100.
                            if (idealCurTime >= task.time)
                            {
                                task.act.DoOnceNull();
                                if (!task.isLoop)
                                    task.isCancel = true;
                                if (!(task.isCancel) && task.isLoop)
                                    task.time = task.time.AddMilliseconds(task.timeUnit);
                            }
                            if (!(task.isCancel))
                            {
                                newTaskQueue.Enqueue(task);
                            }
                        }
                    }

                    while (System.Threading.Interlocked.Exchange(ref taskQueueLock, 1) == 1) { }

                    // The remaining tasks go ahead of those queued by AddTask during the run,
                    // keeping older tasks first.
                    if (tasks == null)
                        tasks = newTaskQueue;
                    else
                    {
                        while (tasks.Count > 0)
                            newTaskQueue.Enqueue(tasks.Dequeue());
                        tasks = newTaskQueue;
                    }

                    System.Threading.Interlocked.Exchange(ref taskQueueLock, 0);
                }
            }
        }

        private Action AddTask(Action act, bool isLoop, int timePassed, int timeUnit)
        {
            var task = new RealTimeTask();
            task.act = act;
            task.timeUnit = timeUnit;
            task.isCancel = false;
            task.isLoop = isLoop;
            // timePassed is in milliseconds; the due time is the ideal clock plus this delay.
            TimeSpan ts = new TimeSpan(0, 0, 0, 0, timePassed);
            task.time = idealCurTime + ts;



            // Cancel only flags the task, and the worker drops it on its next pass. Clearing the
            // captured reference makes repeat calls do nothing.
            Action cancel = () =>
            {
                if (task != null)
                {
                    task.isCancel = true;
                    task = null;
                }
            };

            while (System.Threading.Interlocked.Exchange(ref taskQueueLock, 1) == 1){ }
            if (tasks == null)
            {
                tasks = new Queue<RealTimeTask>();
            }
            tasks.Enqueue(task);
            System.Threading.Interlocked.Exchange(ref taskQueueLock, 0);

            return cancel;
        }

        public static void Subscribe(Action act, int loopTimeMillisecond, out Action cancel)
        {
            if (act == null || loopTimeMillisecond <= 0)
            {
                GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "Illegal Argument: null action or negative time");
                cancel = null;
                return;
            }

            // The first run comes one period after subscribing, then once per period.
            cancel = instance.AddTask(act, true, loopTimeMillisecond, loopTimeMillisecond);
        }

        public static Action Schedule(Action act, int timeInSecond)
        {
            if (act == null || timeInSecond <= 0)
            {
                GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "Illegal Argument: null action or negative time");
                return null;
            }

            // Whole seconds converted to milliseconds; timeUnit is not read for one-shot tasks.
            return instance.AddTask(act, false, timeInSecond * 1000, 0);
        }

        public static Action Schedule(float time, Action act)
        {
            if (act == null || time <= 0)
            {
                GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "Illegal Argument: null action or negative time");
                return null;
            }
            // Seconds are truncated to whole milliseconds: 1.5 gives 1500, and 0.0004 gives 0,
            // which is due on the next pass.
            return instance.AddTask(act, false, (int)(time * 1000), 0);
        }

        public static Action ScheduleRunInUIthread(Action act, int timeInSecond)
        {
            // Timing still runs on the worker thread; only the action goes through
            // CheckRunInUIThread when the task fires.
            return Schedule(() =>
            {
                UIThreadEventMgr.CheckRunInUIThread(act);
            }, timeInSecond);
        }
    }


}
