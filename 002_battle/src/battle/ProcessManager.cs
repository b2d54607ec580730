/*
 * Singleton that runs the current mode's process steps as a priority queue. Init gives each step a
 * request action that queues it by priority and may run the queue at once. Process drives only the
 * head step through ready, running, pause and end, and pauses the current step when a
 * higher-priority one moves ahead. Update steps the queue, runs the mode's Update until FINISH
 * fires, and always runs AlwaysUpdate.
 */
using System;
using System.Collections.Generic;
namespace battle
{
    public class ProcessManager
    {
        private static ProcessManager m_Instance = null;
        private PorcessModeBase m_Mode;
        private IProcess currentProcess = null;
        private bool _canUpdate = true;
        private List<IProcess> listProcessInQueue = new List<IProcess>();

        private ProcessManager()
        {
            // FINISH stops mode.Update but not AlwaysUpdate; Init and Clear re-enable it.
            BattleEventRegisterControl.NotCancelRegister(BattleEvent.FINISH.ToString(), (arg1, arg2) =>
            {
                _canUpdate = false;
            });
        }

        static ProcessManager()
        {
        }

        public static ProcessManager Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new ProcessManager();
                }
                return m_Instance;
            }
        }

        public void Init(PorcessModeBase mode)
        {
            _canUpdate = true;
            m_Mode = mode;
            listProcessInQueue.Clear();
            List<IProcess> processes = mode.GetProcesses();
            for (int t = 0; t < processes.Count; ++t)
            {
                ((PorcessBase)processes[t]).SetRequestAction((process) =>
                {
                    if (listProcessInQueue.Contains(process))//已经在队列中
                    {
                        return;
                    }
                    //按照优先级加入队列
                    InsertIProcess(process);
                    //是否即使发生改变
                    if (process.ProcessWhenRequest())
                    {
                        Process();
                    }
                });
            }
        }

        public void Clear()
        {
            _canUpdate = true;
            listProcessInQueue.Clear();
            currentProcess = null;
        }

        /// <summary>
        /// Keeps the queue sorted by descending priority value, with a newcomer going after any
        /// entries of equal value. Example: priorities [5,3] plus 4 gives [5,4,3], and [5,3] plus 5
        /// gives [5,5,3].
        /// </summary>
        private void InsertIProcess(IProcess process)
        {
            if(listProcessInQueue.Count == 0 )
            {
                listProcessInQueue.Add(process);
            }
            else
            {
                bool add = false;
                for (int t = 0; t < listProcessInQueue.Count; ++t)
                {
                    int type1 = (int)listProcessInQueue[t].GetProcessPriority();
                    int type2 = (int)process.GetProcessPriority();
                    if (type1 < type2)
                    {
                        add = true;
                        listProcessInQueue.Insert(t, process);
                        break;
                    }
                }
                if(!add)
                {
                    listProcessInQueue.Add(process);
                }
            }
        }

        /// <summary>
        /// 墙人队列
        /// </summary>
        private void Process()
        {
            
            if(listProcessInQueue.Count == 0)
                return;
            if(currentProcess == null)
            {
                currentProcess = listProcessInQueue[0];
            }
            //如果还是当前的process
            if(currentProcess == listProcessInQueue[0])
            {
#region
                if (currentProcess.GetProcessState() == EnumProcessState.ready)
                {
                    currentProcess.Begin();
                    return;
                }
                if (currentProcess.GetProcessState() == EnumProcessState.pause)
                {
                    currentProcess.Resume();
                    return;
                }
                if (currentProcess.GetProcessState() == EnumProcessState.running)
                {
                    currentProcess.Running();
                    return;
                }

                if (currentProcess.GetProcessState() == EnumProcessState.end)
                {
                    currentProcess.End();
                    listProcessInQueue.RemoveAt(0);
                    currentProcess = null;
                    Process();
                    return;
                }
#endregion
                
            }
            else//否则切换状态
            {
                // A step has been queued ahead of the current one. The current step is paused and
                // the new head is processed immediately.
                currentProcess.Pause();
                currentProcess = listProcessInQueue[0];
                Process();
                return;
            }
        }

        public void Update()
        {
            Process();
            if (_canUpdate)
            {
                m_Mode.Update();
            }
            m_Mode.AlwaysUpdate();
        }
    }
}
