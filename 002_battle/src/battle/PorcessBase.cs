/*
 * Base implementation of a process, with a priority, a state and a request callback. Request
 * passes the process to the callback set by SetRequestAction and does nothing if no callback is
 * set. End puts the state back to ready rather than end, and Pause and Resume do nothing once the
 * state is end. Begin and Running are empty hooks, and ProcessWhenRequest returns false unless a
 * subclass overrides it.
 */
using System;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 流程码基类
    /// </summary>
    public abstract class PorcessBase : IProcess
    {
        protected PorcessBase()
        {
            
        }
        protected ProcessPriority m_ProcessPriority;
        protected EnumProcessState m_ProcessState;
        /// <summary>
        /// 切换流程是的回调
        /// </summary>
        private Action<IProcess> actionRequest = null;
        /// <summary>
        /// 设置请求回调
        /// </summary>
        /// <param name="action"></param>
        public void SetRequestAction(Action<IProcess> action)
        {
            this.actionRequest = action;
        }

        public virtual void Request()
        {
            if (this.actionRequest != null)
            {
                this.actionRequest.Invoke(this);
            }
        }

        public virtual ProcessPriority GetProcessPriority()
        {
            return m_ProcessPriority;
        }

        public virtual void Begin()
        {
           
        }

        public virtual void Running()
        {
        }

        public virtual void End()
        {
            // Going back to ready lets the process be started again. In this class the end state
            // can only come from SetProcessState.
            this.m_ProcessState = EnumProcessState.ready;
        }

        public virtual void Pause()
        {
            if (m_ProcessState != EnumProcessState.end)
            {
                m_ProcessState = EnumProcessState.pause;
            }
        }

        public virtual void Resume()
        {
            if (m_ProcessState != EnumProcessState.end)
            {
                // Resume goes through the virtual SetProcessState, so an override sees it. Pause
                // writes the field directly.
                SetProcessState(EnumProcessState.running);
            }
        }

        public virtual EnumProcessState GetProcessState()
        {
            return m_ProcessState;
        }

        public virtual void SetProcessState(EnumProcessState state)
        {
            m_ProcessState = state;
        }

        public virtual bool ProcessWhenRequest()
        {
            return false;
        }
    }
}
