/*
 * Helpers that tolerate a null event stream: they fire, dispose or replace a stream that may be
 * null, and derive new streams that follow an original until it closes.
 */
using System;

namespace FRP
{
    public static class EventStreamExt
    {
        public static void FireNonNull<T>(this IEventStreamSink<T> str, T arg)
        {
            if (str != null)
            {
                str.Fire(arg);
            }
        }

        /// <summary>
        /// Fires the value the stream holds (its last fire or Hold), if there is a stream.
        /// </summary>
        public static void FireNonNull<T>(this IEventStreamSink<T> str)
        {
            if (str != null)
            {
                str.Fire();
            }
        }

        /// <summary>
        /// Always returns null, so callers can write s = s.CloseOnceNull() to dispose the stream
        /// and drop the reference in one step.
        /// </summary>
        public static EventStreamPower<T> CloseOnceNull<T>(this IEventStreamSink<T> str)
        {
            if (str != null)
            {
                str.Dispose();
            }
            return null;
        }

        public static EventStreamPower<T> CloseAndReCreate<T>(this IEventStreamSink<T> str)
        {
            if (str != null)
            {
                str.Dispose();
            }
            return EventStream.Create<T>();
        }

        /// <summary>
        /// Creates a stream only when none exists and returns an existing one unchanged.
        /// </summary>
        public static EventStreamPower<T> CreateOrReuse<T>(this EventStreamPower<T> str)
        {
            if (str == null)
            {
                str = EventStream.Create<T>();
            }
            return str;
        }

        /// <summary>
        /// Returns null for a null original. Otherwise each value fired on the original is fired
        /// again as null on the result, and the result is disposed and dropped when the original
        /// closes.
        /// </summary>
        public static EventStreamPower<object> AdhereStream<T>(this EventStreamPower<T> original)
        {
            EventStreamPower<object> result = null;
            if (original != null)
            {
                result = EventStream.Create<object>();
                original.Subscribe((arg1, isClose) =>
                {
                    if (isClose)
                    {
                        result = result.CloseOnceNull<object>();
                        return;
                    }
                    result.FireNonNull<object>(null);
                });
            }
            return result;
        }

        /// <summary>
        /// Each value on the original goes through fun and is fired on the result, and a null fun
        /// fires default(R). On close the result is disposed and both result and fun are dropped,
        /// so the null check ignores any later value.
        /// </summary>
        public static EventStreamPower<R> Map<T, R>(this EventStreamPower<T> original, Func<T,R> fun)
        {
            EventStreamPower<R> result = null;
            if (original != null)
            {
                result = EventStream.Create<R>();
                original.Subscribe((arg1, isClose) => 
                {
                    if (isClose)
                    {
                        result = result.CloseOnceNull();
                        fun = null;
                        return;
                    }
                    if (result != null)
                    {
                        if (fun != null)
                            result.Fire(fun(arg1));
                        else
                            result.Fire(default(R));
                    }
                });
            }
            return result;
        }
    }
}
