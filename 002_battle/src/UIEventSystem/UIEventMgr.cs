/*
 * Routes named UI events: Raise sends each event to LuaMessageCenter first, then to the C#
 * handlers registered under that name, which receive the name and the argument.
 */
using System;
using System.Collections.Generic;

namespace UIEventSystem
{
    public sealed class UIEventMgr
    {
        static Dictionary<string, Action<string, object>> dicEvents = new Dictionary<string, Action<string, object>>();

        public static void Raise(string typ, object arg = null)
        {
            LuaMessageCenter.Send(typ, arg);
            if (dicEvents.ContainsKey(typ) && dicEvents[typ] != null)
            {
                dicEvents[typ](typ, arg);
            }
        }

        public static Action Register(string typ, Action<string, object> action)
        {
            if (!dicEvents.ContainsKey(typ))
            {
                dicEvents[typ] = action;
            }
            else
            {
                // A handler added twice is invoked twice per Raise.
                dicEvents[typ] += action;
            }

            // The returned action removes this handler. Removing the last handler leaves the key
            // with a null value, which Raise and RemoveFix skip.
            return () =>
            {
                if (dicEvents.ContainsKey(typ))
                {
                    dicEvents[typ] -= action;
                }
            };
        }

        public static void RemoveFix(string typ, Action<string, object> action)
        {
            if (dicEvents.ContainsKey(typ) && dicEvents[typ] != null)
            {
                dicEvents[typ] -= action;
            }
        }
    }
}
