using System;
using System.Collections.Generic;

/// <summary>
/// 时间管理器
/// </summary>
public class TimerMgr
{
    public class CTimer
    {
        private float m_fTickTime;  // 时间间隔
        private float m_fDeltaTime; // 间隔记录

        public EventHandler Tick;   // 间隔执行
        public bool bOnce;          // 是否只执行一次
        public bool hasTick;        // 时间已到,如果只执行一次将也也将自己剔除
        public object[] param;

        public CTimer(float second)
        {
            m_fTickTime = second;
        }

        public void Update()
        {
            // Elapsed time is added up each frame. It resets to zero after a tick, so any
            // overshoot is lost: with a 1s interval, a frame that reaches 1.02s resets to 0 and
            // the extra 0.02s is dropped.
            m_fDeltaTime += UnityEngine.Time.deltaTime;

            // A strict greater-than means a tick needs time past the interval. An interval of 0
            // ticks every frame that has a positive deltaTime.
            if (m_fDeltaTime > m_fTickTime)
            {
                m_fDeltaTime = 0f;
                // Tick must not be null, or this call throws.
                Tick(param);
                if (bOnce) hasTick = true;
            }
        }
    }

	public delegate void EventHandler(params object[] param);
    List<CTimer> m_Keys = new List<CTimer>();

    public TimerMgr()
    {
    }

    /// <summary>
    /// 添加
    /// </summary>
    /// <param name="tickTime">执行间隔</param>
    /// <param name="bOnce">是否只执行一次</param>
    public int AddTimer(EventHandler tick, float tickTime, bool bOnce = false, params object[] param)
    {
        CTimer timer = new CTimer(tickTime);
        timer.param = param;
        timer.Tick = tick;
        timer.bOnce = bOnce;
        m_Keys.Add(timer);
        // The key is the list index. Removing a timer leaves its slot empty, so keys held
        // elsewhere keep pointing at the same timer.
        return m_Keys.Count - 1;
    }

    /// <summary>
    /// 移除
    /// </summary>
    /// <param name="key"></param>
    public void RemoveTimer(int key)
    {
        // Indices out of range are ignored.
        if (m_Keys.Count > key && key > -1)
        {
            m_Keys[key] = null;
        }
    }

    public void Update()
    {
        for (int i = 0; i < m_Keys.Count; i++)
        {
            CTimer timer = m_Keys[i];
            if (timer == null) continue;
            timer.Update();
            if (timer.hasTick)
            {
                RemoveTimer(i);
            }
        }
    }
}
