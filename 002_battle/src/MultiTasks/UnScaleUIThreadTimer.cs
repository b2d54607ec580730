/*
 * Runs delayed and repeating callbacks from a MonoBehaviour's Update, counting
 * Time.unscaledDeltaTime so Time.timeScale has no effect. Init attaches the nested UnscaleTimer
 * component to a GameObject, and the static Schedule and ScheduleLoop enqueue tasks on it and hand
 * back a cancel action. Each frame every queued task is checked once, fired if its accumulated
 * time has reached its interval, then re-queued unless cancelled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MultiTasks
{    
    // 不受timescale缩放影响的定时器
    public sealed class UnScaleUIThreadTimer
    {
        #region 实现
        private UnScaleUIThreadTimer()
        {
            // Needs a scene object named "GameMain"; if none exists, Find returns null and
            // AddComponent throws.
            GameObject game = GameObject.Find("GameMain");
            timer = game.AddComponent<UnscaleTimer>();
            GameObject.DontDestroyOnLoad(timer);
        }

        private UnScaleUIThreadTimer(GameObject obj)
        {
            timer = obj.AddComponent<UnscaleTimer>();
            GameObject.DontDestroyOnLoad(timer);
        }

        private class UnscaleTask
        {
            public System.Action act;
            /// <summary>
            /// time is the interval; acc is unscaled time accumulated since scheduling or since the
            /// last loop firing.
            /// </summary>
            public TimeSpan time;
            public TimeSpan acc;
            public bool isCancel;
            public bool isLoop;
        }

        private class UnscaleTimer : MonoBehaviour
        {
            private Queue<UnscaleTask> queue = new Queue<UnscaleTask>();
            private bool isPause = false;

            public Action Schedule(float time, Action act, bool isLoop)
            {
                var task = new UnscaleTask();
                task.isCancel = false;
                task.act = act;
                task.time = TimeSpan.FromSeconds(time);
                task.acc = TimeSpan.Zero;
                task.isLoop = isLoop;
                queue.Enqueue(task);

                // Cancelling only sets the flag; the task leaves the queue on the next Update.
                // Clearing the captured reference makes later calls do nothing.
                Action cancel = () =>
                {
                    if (task != null)
                    {
                        task.isCancel = true;
                        task = null;
                    }
                };
                return cancel;
            }

            void Awake()
            {

            }

            void Start()
            {
            }
            
            void Update()
            {
                if (isPause)
                {
                    return;
                }

                if (queue.Count <= 0)
                {
                    return;
                }

                float delay = Time.unscaledDeltaTime;
                // Caps long frames: with maximumDeltaTime 0.3333, any unscaled delta above 0.6667
                // counts as 0.3333.
                if (delay > Time.maximumDeltaTime * 2.0f)
                {
                    delay = Time.maximumDeltaTime;
                }
                TimeSpan timeDelay = TimeSpan.FromSeconds(delay);
                // Swapping in a fresh queue means tasks scheduled from inside a callback land
                // there and are not visited until the next frame.
                var preQueue = queue;
                queue = new Queue<UnscaleTask>();
                while (preQueue.Count > 0)
                {
                    var task = preQueue.Dequeue();
                    // The check runs before acc grows, so a 1 s task at 0.25 s frames fires on the
                    // fifth Update after scheduling, while a 1 s loop then fires every fourth
                    // Update.
                    if (task.isCancel == false && task.acc >= task.time)
                    {
                        try
                        {
                            task.act();
                        }
                        catch (Exception e)
                        {
                            Debug.LogException(e);
                        }
                        if (task.isLoop == false)
                        {
                            task.isCancel = true;
                        }
                        // A callback that cancels its own loop leaves isCancel set here, so the
                        // task is neither reset nor re-queued.
                        if (task.isCancel == false && task.isLoop == true)
                        {
                            task.acc = TimeSpan.Zero;
                        }
                    }
                    if (task.isCancel == false)
                    {
                        task.acc += timeDelay;
                        queue.Enqueue(task);
                    }
                }
            }

            void OnApplicationPause(bool paused)
            {
                isPause = paused;
            }

            void OnDestroy()
            {
                queue.Clear();
            }
        }
        #endregion

        private static UnScaleUIThreadTimer instance;

        private UnscaleTimer timer;

        public static void Init()
        {
            instance = new UnScaleUIThreadTimer();
        }

        public static void Init(GameObject obj)
        {
            instance = new UnScaleUIThreadTimer(obj);
        }

        // 延时执行
        // 返回值：可用于撤销执行动作        
        public static Action Schedule(float time, Action act)
        {
            // Zero as well as negative delays are rejected, and a null return means nothing was
            // scheduled. Init must have run first, otherwise instance is null.
            if (time <= 0 || act == null)
            {
                GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "Illegal arguments: null act or negative time");
                return null;
            }
            return instance.timer.Schedule(time, act, false);
        }

        // 循环执行
        // 返回值：可用于结束循环执行动作        
        public static void ScheduleLoop(float time, Action act,out Action cancelLoop)
        {
            if (time <= 0 || act == null)
            {
                GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "Illegal arguments: null act or negative time");
                cancelLoop = null;
                return;
            }
            cancelLoop = instance.timer.Schedule(time, act, true);
        }
    }
}
