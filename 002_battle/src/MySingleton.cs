/*
 * Exposes the first awakened object of subclass T as the static instance; later objects leave it
 * unchanged.
 */
using UnityEngine;

public abstract class MySingleton<T> : MonoBehaviour where T : MySingleton<T> 
{
    protected MySingleton() { }

    private static T m_Instance;

    public static T instance
    {
        get
        {
            return m_Instance;
        }
    }

    /// <summary>
    /// Overrides must call base.Awake or instance stays null.
    /// </summary>
    protected virtual void Awake()
    {
        if (m_Instance == null)
        {
            m_Instance = this as T;
        }
    }

    protected void OnDestory()
    {
        m_Instance = null;
    }
}
