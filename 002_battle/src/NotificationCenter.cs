/*
 * Two notification mechanisms sit side by side. ViewDataMonitor holds callbacks and child monitors
 * for one instance, and fireUpdate runs its own callbacks before it cascades into each chained
 * monitor. NotificationCenter keeps one static table, shared by the whole process, that maps a
 * notification type to its observer delegates. The typed AddObserver and RemoveObserver overloads
 * all go through Add and Remove, and PostObserver calls each delegate late-bound with whatever
 * arguments it receives. NotificationMgr asks two store singletons to register their observers.
 */
using System;
using System.Collections.Generic;

public class ViewDataMonitor
{
    /// <summary>
    /// Callbacks run in registration order, and an action added twice runs twice, since regAction
    /// does no duplicate check.
    /// </summary>
    List<Action> dataChangedActList = new List<Action>();

    List<ViewDataMonitor> chainMonitorList = new List<ViewDataMonitor>();

    public void regAction(Action action)
    {
        dataChangedActList.Add(action);
    }

    /// <summary>
    /// Chained monitors fire after this monitor's own callbacks. A chain must not loop back to this
    /// monitor, because fireUpdate recurses into each one with no visited check.
    /// </summary>
    public void regChanin(ViewDataMonitor chaniMonitor)
    {
        chainMonitorList.Add(chaniMonitor);
    }

    public void fireUpdate()
    {
        for (int i = 0; i < dataChangedActList.Count; ++i)
        {
            Action act = dataChangedActList[i];
            act();
        }

        for (int i = 0; i < chainMonitorList.Count; ++i)
        {
            ViewDataMonitor monitor = chainMonitorList[i];
            monitor.fireUpdate();
        }
    }
}

public class NotificationCenter
{
    #region parent
    public delegate void ObserverDelegate();
    public delegate void ObserverDelegate<T1>(T1 param1);
    public delegate void ObserverDelegate<T1, T2>(T1 param1, T2 param2);
    public delegate void ObserverDelegate<T1, T2, T3>(T1 param1, T2 param2, T3 param3);
    #endregion 

    /// <summary>
    /// The center that components (MonoCached, BaseUIComponent) hand their mediator indices back to when destroyed.
    /// </summary>
    public static readonly NotificationCenter localInstance = new NotificationCenter();

    /// <summary>
    /// Maps a mediator index to the notification and delegate registered under it, so Unregister
    /// can remove an observer by its index alone.
    /// </summary>
    Dictionary<int, KeyValuePair<eNotification, Delegate>> mediatorList = new Dictionary<int, KeyValuePair<eNotification, Delegate>>();

    /// <summary>
    /// Removes the observer held under the mediator index; an unknown index does nothing.
    /// </summary>
    public void Unregister(int mediator)
    {
        KeyValuePair<eNotification, Delegate> entry;
        if (mediatorList.TryGetValue(mediator, out entry))
        {
            mediatorList.Remove(mediator);
            // The removal happens in the shared static table, so the observer stops receiving
            // posts whichever instance held its index.
            Remove(entry.Key, entry.Value);
        }
    }

    static Dictionary<eNotification, List<Delegate>> delegateList = new Dictionary<eNotification, List<Delegate>>();

    public static void PostObserver(eNotification notification, params object[] args)
    {
        if (delegateList.ContainsKey(notification))
        {
           // Looping over a copy lets an observer add or remove observers during dispatch; such
           // changes take effect from the next post.
           foreach (var observerDelegate in new List<Delegate>(delegateList[notification]))
            {
                if (observerDelegate != null)
                {
                    try
                    {
                        // Arguments are matched at run time. Posting no arguments to an
                        // ObserverDelegate<int> throws, which is caught and logged, and the
                        // remaining observers still run. The catch also swallows any exception the
                        // observer itself throws.
                        observerDelegate.DynamicInvoke(args);
                    }
                    catch
                    {
                        GameDebug.LogError(new object[]{ "发送消息错误：参数不匹配！", notification });
                    }
                }
            }
        }
    }

    public static void AddObserver(eNotification type, ObserverDelegate del)
    {
       Add(type, del);
    }

    public static void AddObserver<T1>(eNotification type, ObserverDelegate<T1> del)
    {
        Add(type, del);
    }

    public static void AddObserver<T1, T2>(eNotification type, ObserverDelegate<T1, T2> del)
    {
        Add(type, del);
    }

    public static void AddObserver<T1, T2, T3>(eNotification type, ObserverDelegate<T1, T2, T3> del)
    {
        Add(type, del);
    }

    static void Add(eNotification notification, Delegate observerDelegate)
    {
        if (observerDelegate == null)
        {
            return;
        }
        if (!delegateList.ContainsKey(notification))
        {
            delegateList.Add(notification, new List<Delegate>());
        }
        // Delegate equality compares target and method, so registering the same method on the same
        // object twice keeps one entry.
        if (!delegateList[notification].Contains(observerDelegate))
        {
            delegateList[notification].Add(observerDelegate);
        }
    }

    public static void RemoveObserver(eNotification type, ObserverDelegate del)
    {
        Remove(type, del);
    }

    public static void RemoveObserver<T1>(eNotification type, ObserverDelegate<T1> del)
    {
        Remove(type, del);
    }

    public static void RemoveObserver<T1, T2>(eNotification type, ObserverDelegate<T1, T2> del)
    {
        Remove(type, del);
    }

    public static void RemoveObserver<T1, T2, T3>(eNotification type, ObserverDelegate<T1, T2, T3> del)
    {
        Remove(type, del);
    }

    public static void Remove(eNotification notification, Delegate del)
    {
        if (delegateList.ContainsKey(notification))
        {
            // An unknown notification or delegate is ignored, and List.Remove drops only the first
            // equal entry.
            delegateList[notification].Remove(del);
        }
    }
}

public class NotificationMgr
{
    public static void InitNotification()
    {
        // Each store registers its observers through its own AddNotification.
        MainSecretStore.instance.AddNotification();
        MainBlackmarkStore.instance.AddNotification();
    }
}
