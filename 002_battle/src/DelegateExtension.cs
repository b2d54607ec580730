/*
 * Extension helpers on delegates: run an Action and clear it, run each subscriber of a multicast
 * delegate separately so one exception does not stop the rest, defer an Action plus a completion
 * callback through AsynUITask, and adapt Actions to Action<R> or FP.Dummy-returning Func shapes.
 */
using System;

public static class DelegateExtension
{
    public static Action DoOnceNull(this Action act)
    {
        // Meant for act = act.DoOnceNull(): invokes at most once and returns null so the caller's
        // field is cleared.
        if (act != null)
        {
            act();
        }

        return null;
    }

    /// <summary>
    /// 逐个运行委托列表中的方法，单个方法出现异常不影响其他方法
    /// </summary>
    /// <param name="act">要运行的方法的方法表</param>
    /// <param name="onError">运行的时候如果发现异常调用的方法</param>
    public static void RunSubDelegates(this Action act, Action<Exception> onError = null)
    {
        if (act != null)
        {
            // Each invocation-list entry runs in its own try; a failure is logged and passed to
            // onError, and the loop continues with the next subscriber. Because DynamicInvoke is
            // used, the caught exception is a TargetInvocationException wrapping the subscriber's
            // own.
            var invList = act.GetInvocationList();
            foreach (var inv in invList)
            {
                try
                {
                    inv.DynamicInvoke();
                }
                catch (Exception e)
                {
                    GameDebug.LogException(e);

                    if (onError != null)
                        onError(e);
                }
            }
        }
    }

    public static void RunSubDelegates(this Delegate act, Action<Exception> onError, params object[] args)
    {
        if (act != null)
        {
            var invLst = act.GetInvocationList();
            foreach (var inv in invLst)
            {
                try
                {
                    inv.DynamicInvoke(args);
                }
                catch (Exception e)
                {
                    GameDebug.LogException(e);

                    if (onError != null)
                        onError(e);
                }
            }
        }
    }
    
    public static void RunSubDelegates(this Delegate act, params object[] args)
    {
        // Same as above with no error callback.
        act.RunSubDelegates(null, args);
    }

    /// <summary>
    /// 在下1帧执行方法
    /// </summary>
    /// <param name="act">要执行的方法</param>
    /// <param name="onFinished">方法执行完调用的方法</param>
    public static void RunInNextFrame(this Action act,
        Action onFinished)
    {
        MultiTasks.AsynUITask.Run(new Action[] { act, onFinished }, (UnityEngine.YieldInstruction)null);
    }

    public static Action<R> CastDelegate<R>(this Action del)
    {
        return (R arg) =>
        {
            if (del != null)
            {
                del();
            }
        };
    }

    public static Func<T, FP.Dummy> Cast2Fun<T>(this Action<T> del)
    {
        return (T arg) =>
        {
            del(arg);
            // The Dummy result is always null; only the side effect matters.
            return null;
        };
    }

    public static Func<FP.Dummy> Cast2Fun(this Action del)
    {
        return () =>
        {
            del();
            return null;
        };
    }
}
