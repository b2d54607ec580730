/*
 * Gathers the cancel delegates returned by event registrations and delayed tasks into one
 * multicast Action, so that Clean can undo them together. NotCancelRegister keeps a handler out of
 * that set.
 */
namespace battle
{
    using System;
    using UIEventSystem;
    using UnityEngine;

    public class BattleEventRegisterControl
    {
        /// <summary>
        /// Combined cancel delegates. Clean replaces this field with whatever DoOnceNull returns.
        /// </summary>
        private static Action _cancel;

        public static void NotCancelRegister(string typ, Action<string, object> del)//不需要清除
        {
            UIEventMgr.Register(typ, del);
        }

        public static void Register(string typ, Action<string, object> del)
        {
            Action act = UIEventMgr.Register(typ, del);
            addAction(act);
        }

        public static void RegisterForDelay(float delayTime, Action actionDelay, Action actionFinish = null)
        {
            Action act = MultiTasks.AsynUITask.Run(delayTime, actionDelay, actionFinish);
            addAction(act);
        }

        public static void Clean()
        {
            _cancel = DelegateExtension.DoOnceNull(_cancel);
        }

        private static void addAction(Action cancel)
        {
            if (_cancel == null)
            {
                _cancel = cancel;
            }
            else
            {
                _cancel += cancel;
            }
        }
    }
}
