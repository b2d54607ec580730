/*
 * Static relay that forwards calls to handlers installed through its setters: one for registering
 * click handlers and one for triggering garbage collection. Both forwarding calls do nothing until
 * their handler has been set.
 */
using GameFramework;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class LuaBridge
{
    private static Action m_LuaGCEvent = null;
    private static Action<GameObject, Action<GameObject>> m_UIClickEvent;
	static public void AddUIClickEvent(GameObject go, Action<GameObject> action)
    {
        if (null != m_UIClickEvent)
        {
            m_UIClickEvent(go, action);
        }
    }

    static public void LuaGC()
    {
        if (null != m_LuaGCEvent)
        {
            m_LuaGCEvent();
        }
    }

    /// <summary>
    /// Only the first executor is kept and later calls are ignored, unlike SetLuaGcEvent, which
    /// replaces its handler every time.
    /// </summary>
    static public void SetUIClickExecutor(Action<GameObject, Action<GameObject>> executor)
    {
        if (null == m_UIClickEvent)
        {
            m_UIClickEvent = executor;
        }
    }

    static public void SetLuaGcEvent(Action gcEvent)
    {
        m_LuaGCEvent = gcEvent;
    }
}
