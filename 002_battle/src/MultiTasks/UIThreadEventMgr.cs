using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;



namespace MultiTasks
{
    /// <summary>
    /// put task into the UI Thread. 
    /// https://msdn.microsoft.com/en-us/library/aa645740(v=vs.71).aspx
    /// 
    /// WebRequest runs on worker thread: https://msdn.microsoft.com/en-us/library/system.net.webrequest(v=vs.110).aspx
    /// </summary>
    public sealed class UIThreadEventMgr
    {
        public const GameDebug.LogLevel debuglevel = GameDebug.LogLevel.NONE;
        /// <summary>
        /// UIThreadID is taken by whichever thread first touches this class's statics. The class
        /// must therefore be first used on Unity's main thread, or isInUIThread compares against
        /// the wrong thread.
        /// </summary>
        public static readonly int UIThreadID = Thread.CurrentThread.ManagedThreadId;

        /// <summary>
        /// eventQueue is guarded by the uiEventQueLocked flag (0 free, 1 held) rather than by lock.
        /// Every access must first win that flag through Interlocked.Exchange.
        /// </summary>
        static Queue<Action> eventQueue = new Queue<Action> ();
        /// <summary>
        /// uiEventQueCount is changed only through Interlocked, next to each enqueue and dequeue.
        /// </summary>
        static int uiEventQueCount = 0;
        static int uiEventQueLocked = 0;

        static Coroutine cor = null;

        static readonly Func<MonoBehaviour> defaultDelegate = () => {
            return Main.Instance; // in the UI thread, access Main.Instance should be allowed
        };
        internal static Func<MonoBehaviour> initDelegate = defaultDelegate;
        static Action cancel = null;


        /// <summary>
        /// the thread call this will be this custom thread.
        /// </summary>
        static CustumThread custumThread = null;
        static System.Object custumThreadLock = new System.Object ();

        /// <summary>
        /// Initialization waits until Main raises OnAwake with its root MonoBehaviour as the
        /// argument. The unregister action is kept in cancel so Stop can remove this handler.
        /// </summary>
        public static void StaticInit(){
            var evt = Main.GameMainEvent.OnAwake.ToString ();
            cancel = UIEventSystem.UIEventMgr.Register(evt, (typ, arg) => {
                var mb = arg as MonoBehaviour;
                GameDebug.Assert (mb != null, "UIThreadEventMgr must initialize by the root MonoBehaviour");
                if(mb != null)
                    InitInUIThread(() => mb);
            });
        }

        /// <summary>
        /// Runs on Main's OnDestroy. The coroutine is stopped through initDelegate before
        /// initDelegate is cleared, so these two lines must stay in this order.
        /// </summary>
        static void Stop ()
        {
            initDelegate ().StopCoroutine (cor);
            initDelegate = null;
            if (cancel != null) {
                cancel ();
                cancel = null;
            }
        }

        /// <summary>
        /// This coroutine pumps tasks on the main thread. Each frame it tries the flag once, takes
        /// at most one queued action, runs it and then yields. If a producer holds the flag it
        /// skips that frame instead of waiting. Five queued actions take at least five frames to
        /// drain.
        /// </summary>
        static IEnumerator CheckEvent ()
        {
            GameDebug.LogWithFormat (GameDebug.LogLevel.NONE, "CheckEvent start");
            Action pack = null;
            for (;;) {
                // Exchange returning 0 means this call took the flag. Returning 1 means a producer
                // holds it.
                if (Interlocked.Exchange (ref uiEventQueLocked, 1) == 0) {
                    if (eventQueue.Count > 0) {
                        pack = eventQueue.Dequeue ();
                        Interlocked.Decrement (ref uiEventQueCount);
                    }
                    Interlocked.Exchange (ref uiEventQueLocked, 0);
                }
                if (pack != null) {
                    Action act = pack;
                    pack = null;
                    // The action runs after the flag is released, so an action that calls
                    // SignalUIThread can still enqueue.
                    act ();
                    // do task 
                    // one important thing is that task in UI thread signaled by task in background thread,
                    // however in this point the background thread have exit!
                }
                yield return null;
            }
        }

        /// <summary>
        /// Determines whether this instance is in UI thread.
        /// </summary>
        /// <returns><c>true</c> if this instance is in main thread; otherwise, <c>false</c>.</returns>
        public static bool isInUIThread ()
        {
            return Thread.CurrentThread.ManagedThreadId == UIThreadID;
        }

        /// <summary>
        /// Only the first call takes effect, and a non-null cor marks that it happened. The
        /// OnDestroy registration is added to whatever cancel already holds from StaticInit, so one
        /// cancel() removes both.
        /// </summary>
        public static void InitInUIThread (Func<MonoBehaviour> initDelegate)
        {
            GameDebug.Assert (cor == null, "UIThreadEventMgr can only initialize once!");
            if(cor != null)
                return;
            var evt = Main.GameMainEvent.OnDestroy.ToString ();
            cancel += UIEventSystem.UIEventMgr.Register(evt, (typ, arg) => {
                Stop();
            });
            UIThreadEventMgr.initDelegate = initDelegate;
            cor = initDelegate ().StartCoroutine (CheckEvent ());
        }

        public static void InitInUIThread ()
        {
            InitInUIThread (defaultDelegate);
        }

        /// <summary>
        /// act runs at once when already on the main thread. Otherwise it is queued, and the worker
        /// caller returns before act runs. A null act is ignored.
        /// </summary>
        public static void CheckRunInUIThread (Action act)
        {
            if (act == null)
                return;
            if (isInUIThread ()) {
                /*         
                    It turns out that because of tricks, only code that runs in the MainThread is allowed to call certain 
                    methods like Transform.position, and it will throw an exception otherwise. 

                    This is how Unity work, and frankly I am surprised by how well Unity work.
                    so we need to queue it in the main thread

                    Unity use different native plugin for Android and iOS though

                 */
                act.Invoke ();
            } else {
                GameDebug.LogWithFormat (GameDebug.Color.green,"schedule task to run in UI Thread");
                SignalUIThread (act);
            }
        }

        /// See implementation based on Monitor: https://msdn.microsoft.com/en-us/library/twxw5h8y.aspx
        static void SignalUIThread<T> (Action<T> act, T resultObj)
        {
            if (act == null)
                return;
            GameDebug.LogWithFormat (GameDebug.LogLevel.NONE, "SignalUIThread: task {0}, arguments {1}", act, resultObj);
            // Each task is wrapped so its exception is logged here. Uncaught, it would end the
            // CheckEvent coroutine and no later task would run.
            Action packedAction = () => {
                GameDebug.LogWithFormat (GameDebug.LogLevel.NONE,  "Task {0} found with {1}", act, resultObj);
                try {
                    act (resultObj);
                    GameDebug.LogWithFormat (GameDebug.LogLevel.NONE,  "Task finshed {0} with {1}", act, resultObj);
                } catch (Exception e) {
                    GameDebug.LogWithFormat (GameDebug.LogLevel.NONE,  "Exception thrown when executing task {0} with {1}", act, resultObj);
                    GameDebug.LogException (e);
                }
            };

            while (Interlocked.Exchange (ref uiEventQueLocked, 1) == 1); // spin busy waiting
            // Reaching here means the spin above won the flag. Only the enqueue happens while the
            // flag is held.
            eventQueue.Enqueue (packedAction);
            Interlocked.Exchange (ref uiEventQueLocked, 0);
            Interlocked.Increment (ref uiEventQueCount);
        }

        public static void SignalUIThread (Action act)
        {
            if (act == null)
                return;
            // The parameterless action is adapted to Action<FP.Dummy> so both overloads share one
            // queueing path. The null passed is the ignored argument.
            SignalUIThread (act.CastDelegate<FP.Dummy> (), null);
        }

        /// <summary>
        /// backgoundTask runs on a ThreadPool thread, and its outcome reaches onFinished on the
        /// main thread: Left holds the value, Right the thrown exception. If the work item cannot
        /// be queued, onFinished is called directly on the calling thread with a Right.
        /// </summary>
        public static void RunNonUITask<T> (Func<T> backgoundTask, Action<FP.Either<T,Exception>> onFinished)
        {
            WaitCallback worker = (state) => {
                FP.Either<T, Exception> result;
                try {
                    var val = backgoundTask();
                    result = FP.Either.Left<T, Exception>(val);
                } catch(Exception e) {
                    result = FP.Either.Right<T, Exception>(e);
                }
                GameDebug.LogWithFormat (GameDebug.LogLevel.NONE, "execute {0} resulted with {1}", backgoundTask, result);
                // A null onFinished makes SignalUIThread return without queueing anything.
                SignalUIThread<FP.Either<T, Exception>>(onFinished, result);
            };
            try {
                bool isQQ = ThreadPool.QueueUserWorkItem (worker);
                if(isQQ == false && onFinished != null)
                    onFinished(FP.Either.Right<T, Exception>(new Exception("start thread pool worker failed!")));
            } catch(Exception e) {
                GameDebug.LogException(e);
                if(onFinished != null)
                    onFinished(FP.Either.Right<T, Exception>(e));
            }
        }
        /// <summary>
        /// This simply use the callback version.
        /// 
        /// Remark: the original use TaskScheduler to schedule it. However it is unexpected that
        /// the callback of the function when it is not wrapped in the ContinueWith WILL NOT run
        /// in the UI thread.
        /// The details: when the async task complete, the callback WILL NOT be run in the 
        /// thread specified by the scheduler to the returned task. The returned task and the 
        /// callback are totally unrelated to each other.
        /// 
        /// </summary>
        /// <param name="backgoundTask">Background task.</param>
        /// <param name="onFinished">On finished.</param>
        public static void RunNonUITask (Action backgoundTask, Action<FP.Maybe<Exception>> onFinished)
        {
            // ond stays null without a callback, so nothing is queued on the main thread.
            Action<FP.Either<FP.Dummy,Exception>> ond = null;
            if(onFinished != null)
                ond = (FP.Either<FP.Dummy,Exception> obj) => {
                    onFinished(FP.MaybeUtil.toMaybe(obj));
                };
            RunNonUITask<FP.Dummy>(backgoundTask.Cast2Fun(), ond);
        }

        /// <summary>
        /// Runs the custom thread task. 任務依次執行(按照threading時間上的順序)
        /// </summary>
        /// <param name="task">Task.</param>
        public static void RunCustomThreadTask (Action task)
        {
            InitCustomThread ();
            custumThread.addTask (task);
        }

        public static void RunCustomThreadTask (Action task, Action<FP.Maybe<Exception>> onFinished)
        {
            // onFinished receives Nothing on success or the caught exception, always on the main
            // thread. The exception therefore never reaches the custom thread's own handler.
            RunCustomThreadTask (() => {
                FP.Maybe<Exception> ex;
                try{
                    task();
                    ex = FP.Maybe.Nothing<Exception>();
                } catch(Exception e) {
                    ex = FP.Maybe.Create<Exception>(e);
                }
                if(onFinished != null)
                    SignalUIThread(() => {onFinished(ex);});
            });
        }
            
        public static void InitCustomThread ()
        {
            // The lock makes concurrent first callers create only one CustumThread and one OS
            // thread.
            lock (custumThreadLock) {
                if (custumThread == null) {
                    custumThread = new CustumThread ();
                    new Thread (() => {
                        custumThread.run ();
                    }).Start ();
                }
            }
        }

        /// <summary>
        /// A released thread still runs every task already queued, then exits. Clearing the field
        /// lets InitCustomThread start a new one.
        /// </summary>
        public static void ReleaseCustomThread ()
        {
            lock (custumThreadLock) {
                if (custumThread != null) {
                    custumThread.signalExit ();
                    custumThread = null;
                }
            }
        }

        /// <summary>
        /// Single-consumer queue signalled with Monitor on tasks. exitOnAllFinished only ever
        /// changes from false to true.
        /// </summary>
        class CustumThread
        {
            const GameDebug.LogLevel lvl = GameDebug.LogLevel.NONE;
            bool exitOnAllFinished = false;
            Queue<Action> tasks = new Queue<Action> ();

            internal void signalExit ()
            {
                if (exitOnAllFinished) return;
                lock (tasks) {
                    exitOnAllFinished = true;
                    try {
                        Monitor.Pulse (tasks);
                    } catch (Exception e) {
                        GameDebug.LogWithFormat (lvl, "signalExit exception: {0}", e);
                        GameDebug.LogException (e);
                    }
                }
            }

            internal void addTask (Action task)
            {
                // This unlocked check is only a fast path. The check inside the lock decides,
                // since signalExit may run in between.
                if (exitOnAllFinished) throw new Exception ("This custom thread has stop!");
                bool pushed = false;
                lock (tasks) {
                    if (!exitOnAllFinished) {
                        tasks.Enqueue (task);
                        try {
                            Monitor.Pulse (tasks);
                        } catch (Exception e) {
                            GameDebug.LogWithFormat (lvl, "addTask exception: {0}", e);
                            GameDebug.LogException (e);
                        }
                    }
                    // pushed ends up true exactly when exit was already signalled and the task was
                    // not enqueued.
                    pushed = exitOnAllFinished;
                }
                if (pushed)
                    throw new Exception ("This custom thread has stop!");
            }

            public void run ()
            {
                int id = Thread.CurrentThread.ManagedThreadId;
                GameDebug.LogWithFormat (GameDebug.LogLevel.NONE, "CustumThread {0} start", id);
                
                bool handleNext = true;
                while (handleNext) {
                    Action t = null;
                    lock (tasks) {
                        if (tasks.Count > 0) {
                            t = tasks.Dequeue ();
                        } else {
                            if (!exitOnAllFinished) {
                                try {
                                    // Wakes on a Pulse from addTask or signalExit, or after 10 s
                                    // (10 * 1000 ms) at the latest, then re-checks the queue.
                                    Monitor.Wait (tasks, 10 * 1000);
                                } catch (Exception e) {
                                    GameDebug.LogWithFormat (GameDebug.LogLevel.ERROR, 
                                        "CustumThread {1} Monitor.Wait exception: {0}", e, id);
                                }
                            }
                            // The loop continues while tasks remain or exit is not yet signalled,
                            // so tasks queued before signalExit still run.
                            handleNext = (tasks.Count > 0) || (!exitOnAllFinished);

                        }
                    }
                    if (t != null) {
                        GameDebug.LogWithFormat (GameDebug.LogLevel.NONE, "CustumThread run task {0}", t);
                        try {
                            // A failing task is logged so it cannot end this thread.
                            t ();
                        } catch (Exception e) {
                            GameDebug.LogException (e);
                        }
                        GameDebug.LogWithFormat (GameDebug.LogLevel.NONE, "CustumThread finished task");
                    }
                }
                GameDebug.LogWithFormat (GameDebug.LogLevel.NONE, "CustumThread {0} exit", id);
            }
        }
    }
}
