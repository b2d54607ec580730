/*
 * Moves blocking work onto one background thread. AddEvent copies each event into a queue shared
 * with that thread, starts the thread on the first call and wakes it. Run takes events in order
 * under the same lock, then calls the action and then the callback outside the lock, so a long
 * action never blocks AddEvent. OnDestroy stops the worker by clearing the flag and the queue.
 * Callbacks run on the worker thread, not Unity's main thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

namespace GameFramework
{
    /// <summary>
    /// Runs the ThreadEvents queued by AddEvent one after another on a worker thread, so that
    /// blocking work (the socket connect) stays off the main thread.
    /// </summary>
    public class ThreadManager : Manager
    {
        private static ThreadManager m_Instance;

        private readonly Queue<ThreadEvent> m_Events = new Queue<ThreadEvent>();
        private readonly object m_Lock = new object();
        private Thread m_Thread;
        private volatile bool m_Running;

        public static ThreadManager Instance
        {
            get
            {
                if (!m_Instance)
                {
                    // Resolved through the facade by name on first use and again after the
                    // component is destroyed. It stays null until Launch has added the manager.
                    m_Instance = AppFacade.Instance.GetManager<ThreadManager>("ThreadManager");
                }
                return m_Instance;
            }
        }

        public void AddEvent(ThreadEvent ev)
        {
            // The event's fields are read now: a reused ThreadEvent may be refilled before the
            // worker gets to it.
            Action<Action, Action> action = ev.actionEvent;
            Action arg1 = ev.optionEvent_Arg1;
            Action arg2 = ev.optionEvent_Arg2;
            Action<int> callback = ev.callbackEvent;
            int commandId = ev.CommandID;
            lock (m_Lock)
            {
                m_Events.Enqueue(new ThreadEvent
                {
                    CommandID = commandId,
                    CommandOrder = ev.CommandOrder,
                    actionEvent = action,
                    optionEvent_Arg1 = arg1,
                    optionEvent_Arg2 = arg2,
                    callbackEvent = callback,
                });
                if (m_Thread == null)
                {
                    m_Running = true;
                    m_Thread = new Thread(Run);
                    m_Thread.IsBackground = true;
                    m_Thread.Name = "ThreadManager";
                    m_Thread.Start();
                }
                // The pulse is sent while the lock is held, so a worker waiting in Monitor.Wait
                // wakes only once this block releases the lock. With a single worker, one pulse
                // per event is enough.
                Monitor.Pulse(m_Lock);
            }
        }

        private void Run()
        {
            while (true)
            {
                ThreadEvent ev;
                lock (m_Lock)
                {
                    // A while loop rather than an if re-checks after every wake, so a pulse that
                    // finds the queue already empty just waits again.
                    while (m_Events.Count == 0 && m_Running)
                    {
                        Monitor.Wait(m_Lock);
                    }
                    // Checked after waking, so a destroy ends the thread even if events are still
                    // queued.
                    if (!m_Running)
                    {
                        return;
                    }
                    ev = m_Events.Dequeue();
                }
                try
                {
                    if (ev.actionEvent != null)
                    {
                        ev.actionEvent(ev.optionEvent_Arg1, ev.optionEvent_Arg2);
                    }
                    if (ev.callbackEvent != null)
                    {
                        ev.callbackEvent(ev.CommandID);
                    }
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        private void OnDestroy()
        {
            lock (m_Lock)
            {
                m_Running = false;
                m_Events.Clear();
                Monitor.Pulse(m_Lock);
            }
            // Clearing the reference lets a later AddEvent start a new worker and set m_Running
            // again.
            m_Thread = null;
        }
    }
}
