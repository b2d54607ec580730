/*
 * Routes named messages and keeps the framework's managers through one lazily created facade.
 * Launch adds the managers as components of a single game object that persists across scenes, then
 * announces success or failure as a message. ExecuteCommand builds a fresh command from the type
 * registered under the message name, then notifies every view registered for that name. Managers
 * are looked up by string name, so AddManager and GetManager callers must agree on spellings such
 * as "TimeManager" for the timer. AddComponent and GameObject.Find are Unity main-thread calls, so
 * Launch and AddManager must run on the main thread.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameFramework
{
    /// <summary>
    /// The facade and controller of the framework: maps message names to command types and to
    /// views, and keeps the managers, components of one game object, under their names.
    /// </summary>
    public class AppFacade : IController
    {
        private const string ManagerObjectName = "GameManager";

        private static AppFacade m_Instance;

        private readonly Dictionary<string, Type> m_CommandMap = new Dictionary<string, Type>();
        private readonly Dictionary<string, List<IView>> m_ViewCommandMap = new Dictionary<string, List<IView>>();
        /// <summary>
        /// Maps names to components on ManagerObject. A destroyed component tests false under
        /// Unity's overloaded equality, and AddManager and GetManager both check for that.
        /// </summary>
        private readonly Dictionary<string, Component> m_Managers = new Dictionary<string, Component>();
        private GameObject m_ManagerObject;

        /// <summary>
        /// The facade is a plain object rather than a component, so it outlives scene loads by
        /// itself; only the manager object needs DontDestroyOnLoad.
        /// </summary>
        public static AppFacade Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new AppFacade();
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// Adds the framework's managers and sends "GameStartUpSuccess", or "GameStartUpFail" when
        /// a manager cannot be added.
        /// </summary>
        public void Launch()
        {
            try
            {
                // The first exception stops the remaining additions. Managers already added stay
                // on the object and in the map.
                AddManager<GameManager>("GameManager");
                AddManager<TimerManager>("TimeManager");
                AddManager<ThreadManager>("ThreadManager");
                AddManager<NetworkManager>("NetworkManager");
                AddManager<SoundManager>("SoundManager");
                AddManager<UIPoolManager>("UIPoolManager");
                AddManager<ResourceManager>("ResourceManager");
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                SendMessageCommand("GameStartUpFail", e);
                return;
            }
            SendMessageCommand("GameStartUpSuccess");
        }

        #region Managers

        /// <summary>
        /// Adds T to the manager object under the name; a name already taken keeps its manager.
        /// </summary>
        public T AddManager<T>(string typeName) where T : Component
        {
            Component existing;
            // A destroyed entry tests false, so it is replaced by a new component rather than
            // returned. If the name holds a manager of another type, the as cast returns null.
            if (m_Managers.TryGetValue(typeName, out existing) && existing)
            {
                return existing as T;
            }
            T manager = ManagerObject.AddComponent<T>();
            m_Managers[typeName] = manager;
            return manager;
        }

        public T GetManager<T>(string typeName) where T : class
        {
            Component manager;
            if (!m_Managers.TryGetValue(typeName, out manager) || !manager)
            {
                return null;
            }
            return manager as T;
        }


        private GameObject ManagerObject
        {
            get
            {
                // Reuses a scene object named GameManager if one exists, otherwise makes one and
                // keeps it across scene loads, so managers added at any time share one object.
                if (!m_ManagerObject)
                {
                    m_ManagerObject = GameObject.Find(ManagerObjectName);
                    if (!m_ManagerObject)
                    {
                        m_ManagerObject = new GameObject(ManagerObjectName);
                        UnityEngine.Object.DontDestroyOnLoad(m_ManagerObject);
                    }
                }
                return m_ManagerObject;
            }
        }

        #endregion

        #region Messages

        public void SendMessageCommand(string message, object body = null)
        {
            ExecuteCommand(new Message(message, body));
        }

        /// <summary>
        /// Sends the message on the next frame (through the timer manager), or now when there is
        /// none yet.
        /// </summary>
        public void SendMessageCommandAtNextFrame(string message, object body = null)
        {
            TimerManager timer = GetManager<TimerManager>("TimeManager");
            if (timer == null)
            {
                SendMessageCommand(message, body);
                return;
            }
            // The lambda captures message and body, so the values sent on the next frame are the
            // ones passed now.
            timer.CallAtNextFrame(() => SendMessageCommand(message, body));
        }

        #endregion

        #region IController Members

        public void RegisterCommand(string messageName, Type commandType)
        {
            // Registering the same name again replaces the earlier type, so each message has at
            // most one command.
            m_CommandMap[messageName] = commandType;
        }

        public void RegisterViewCommands(IView view, string[] commandNames)
        {
            if (commandNames == null) return;
            foreach (string name in commandNames)
            {
                RegisterViewCommand(view, name);
            }
        }

        public void RegisterViewCommand(IView view, string command)
        {
            List<IView> views;
            if (!m_ViewCommandMap.TryGetValue(command, out views))
            {
                views = new List<IView>();
                m_ViewCommandMap[command] = views;
            }
            // Duplicate registrations are ignored, so a view receives each message once.
            if (!views.Contains(view))
            {
                views.Add(view);
            }
        }

        /// <summary>
        /// Runs a new instance of the command registered for the message, then hands the message
        /// to each view registered for it.
        /// </summary>
        public void ExecuteCommand(IMessage message)
        {
            Type commandType;
            if (m_CommandMap.TryGetValue(message.Name, out commandType))
            {
                // A new instance is built per message, so commands carry no state between
                // messages. The type needs a public parameterless constructor, and a type that is
                // not an ICommand is skipped without notice.
                ICommand command = Activator.CreateInstance(commandType) as ICommand;
                if (command != null)
                {
                    command.Execute(message);
                }
            }

            List<IView> views;
            if (m_ViewCommandMap.TryGetValue(message.Name, out views))
            {
                // Iterates a copy, so a view may add or remove views for this message inside
                // OnMessage without breaking the loop; such changes apply from the next message.
                foreach (IView view in views.ToArray())
                {
                    view.OnMessage(message);
                }
            }
        }

        public void RemoveCommand(string messageName)
        {
            m_CommandMap.Remove(messageName);
        }

        public void RemoveViewCommands(IView view, string[] commandNames)
        {
            if (commandNames == null) return;
            foreach (string name in commandNames)
            {
                RemoveViewCommand(view, name);
            }
        }

        public void RemoveViewCommand(IView view, string command)
        {
            List<IView> views;
            if (m_ViewCommandMap.TryGetValue(command, out views))
            {
                views.Remove(view);
                // Drops the empty list so the map holds only names that still have views.
                if (views.Count == 0)
                {
                    m_ViewCommandMap.Remove(command);
                }
            }
        }

        public bool HasCommand(string messageName)
        {
            return m_CommandMap.ContainsKey(messageName);
        }

        #endregion
    }
}
