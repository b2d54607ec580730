/*
 * Gives components built on this class access to the facade and the managers. Each property
 * returns a cached manager and fetches it from the facade by name when the cache is empty or the
 * cached component was destroyed. A null result is looked up again on the next access, so a
 * manager added after the first lookup is still found.
 */
using UnityEngine;

namespace GameFramework
{
    /// <summary>
    /// Base of Manager and View: the facade and the managers that AppFacade keeps by name, each
    /// looked up on first use and again whenever the cached one tests false.
    /// </summary>
    public class Base : MonoBehaviour
    {
        private ViewManager m_ViewManager;
        private TimerManager m_TimerManager;
        private NetworkManager m_NetManager;
        private ThreadManager m_ThreadManager;
        private SoundManager m_SoundManager;
        private GameManager m_GameManager;

        protected AppFacade appFacade
        {
            get { return AppFacade.Instance; }
        }

        protected ViewManager viewManager
        {
            get
            {
                // ViewManager is not among the managers Launch adds, so this returns null until
                // something adds one under "ViewManager".
                if (!m_ViewManager) m_ViewManager = appFacade.GetManager<ViewManager>("ViewManager");
                return m_ViewManager;
            }
        }

        protected TimerManager timerManager
        {
            get
            {
                // The timer is stored under "TimeManager", not "TimerManager"; the name must match
                // the one used in Launch.
                if (!m_TimerManager) m_TimerManager = appFacade.GetManager<TimerManager>("TimeManager");
                return m_TimerManager;
            }
        }

        protected NetworkManager netManager
        {
            get
            {
                if (!m_NetManager) m_NetManager = appFacade.GetManager<NetworkManager>("NetworkManager");
                return m_NetManager;
            }
        }

        protected ThreadManager threadManager
        {
            get
            {
                if (!m_ThreadManager) m_ThreadManager = appFacade.GetManager<ThreadManager>("ThreadManager");
                return m_ThreadManager;
            }
        }

        protected SoundManager soundManager
        {
            get
            {
                if (!m_SoundManager) m_SoundManager = appFacade.GetManager<SoundManager>("SoundManager");
                return m_SoundManager;
            }
        }

        protected GameManager gameManager
        {
            get
            {
                if (!m_GameManager) m_GameManager = appFacade.GetManager<GameManager>("GameManager");
                return m_GameManager;
            }
        }
    }
}
