/*
 * Keeps one multicast Func for each status event type and calls it with the given arguments. The
 * first handler added for a type is combined onto a placeholder that returns null. Calling a
 * multicast Func returns the result of the last handler it invokes.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace battle
{
    public class StatusEventControl
    {
        private Dictionary<StatusEventType, Func<object[], object>> m_StatusEventCache;

        public StatusEventControl() 
        {
            m_StatusEventCache = new Dictionary<StatusEventType, Func<object[], object>>();
        }

        public void AddEventWithStatusType(StatusEventType type, Func<object[], object> eventAction)
        {
            if (eventAction == null)
            {
                return;
            }
            // Skips the add when eventAction equals a delegate already stored as the entry for
            // some type.
            if (m_StatusEventCache.ContainsValue(eventAction))
            {
                return;
            }
            if (!m_StatusEventCache.ContainsKey(type))
            {
                // The placeholder keeps the entry callable after every real handler has been
                // removed; it returns null.
                m_StatusEventCache[type] = delegate(object[] obj) 
                { 
                    return null; 
                };
            }
            m_StatusEventCache[type] += eventAction;
        }

        public void RemoveEventWithStatusType(StatusEventType type, Func<object[], object> eventAction)
        {
            if (eventAction == null)
            {
                return;
            }
            if (!m_StatusEventCache.ContainsKey(type))
            {
                return;
            }
            // Removing a handler that is not in the entry leaves the entry unchanged.
            m_StatusEventCache[type] -= eventAction;
        }

        public void RemoveAllEventWithStatusType(StatusEventType type)
        {
            if (!m_StatusEventCache.ContainsKey(type))
            {
                return;
            }
            m_StatusEventCache.Remove(type);
        }

        public void RemoveAllEvent()
        {
            m_StatusEventCache.Clear();
        }

        public object ExecuteEventWithStatusType(StatusEventType type, params object[] obj)
        {
            if (!m_StatusEventCache.ContainsKey(type))
            {
                return null;
            }
            // Returns the last combined handler's result, or null from the placeholder when no
            // handlers remain.
            return m_StatusEventCache[type](obj);
        }
    }
}
