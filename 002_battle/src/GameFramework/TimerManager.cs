using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameFramework
{
    /// <summary>
    /// Runs the repeating timers (TimerInfo) and the delayed calls (TimerTask) once a frame.
    /// </summary>
    public class TimerManager : Manager
    {
        private static TimerManager m_Instance;

        private readonly List<TimerInfo> m_Timers = new List<TimerInfo>();
        private readonly List<TimerTask> m_Tasks = new List<TimerTask>();

        public static TimerManager Instance
        {
            get
            {
                if (!m_Instance)
                {
                    m_Instance = AppFacade.Instance.GetManager<TimerManager>("TimeManager");
                }
                return m_Instance;
            }
        }

        public void AddTimerEvent(TimerInfo info)
        {
            if (info != null && !m_Timers.Contains(info))
            {
                m_Timers.Add(info);
            }
        }

        public void RemoveTimerEvent(TimerInfo info)
        {
            m_Timers.Remove(info);
        }

        /// <summary>Calls the action on the next frame's Update.</summary>
        public TimerTask CallAtNextFrame(Action action, UnityEngine.Object owner = null)
        {
            return CallDelay(0f, action, owner);
        }

        /// <summary>Calls the action once, delay seconds from now.</summary>
        public TimerTask CallDelay(float delay, Action action, UnityEngine.Object owner = null)
        {
            TimerTask task = new TimerTask(delay, action, owner);
            m_Tasks.Add(task);
            return task;
        }

        private void Update()
        {
            float dt = Time.deltaTime;

            // A tick that adds or removes timers changes the list, so the loop walks a copy.
            foreach (TimerInfo info in m_Timers.ToArray())
            {
                if (info.stop || info.target == null)
                {
                    continue;
                }
                info.passTime += dt;
                if (info.passTime >= info.interval)
                {
                    info.passTime -= info.interval;
                    info.target.TimerUpdate();
                }
            }

            if (m_Tasks.Count == 0)
            {
                return;
            }
            // Tasks added while these run wait for the next frame.
            TimerTask[] tasks = m_Tasks.ToArray();
            foreach (TimerTask task in tasks)
            {
                if (!task.canceled)
                {
                    task.delay -= dt;
                    if (task.delay > 0f)
                    {
                        continue;
                    }
                }
                m_Tasks.Remove(task);
                if (task.canceled || (task.hasOwner && !task.owner) || task.action == null)
                {
                    continue;
                }
                task.action();
            }
        }
    }
}
