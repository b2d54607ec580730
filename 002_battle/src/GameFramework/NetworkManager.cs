/*
 * Connects socket clients to the game's command system for server traffic. AddEvent may be called
 * from any thread: it queues a NetworkEvent under a shared lock. Update takes at most one event
 * per call, passes it to the "NetworkEvent" command and closes its buffer. SendConnect hands
 * CreateConnect to the thread manager, and each new connection replaces the current socket. A
 * client that was still connected is remembered so CheckLastConnect can queue it, and Update drops
 * queued clients one at a time. OnDestroy drops the current socket and every queued client.
 */
namespace GameFramework
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Sockets;
    using UnityEngine;

    /// <summary>
    /// 名称：网络通讯管理器
    /// 描述：用于游戏服务器交互
    /// name:NetworkManager
    /// describe:game Server interaction
    /// </summary>
    public class NetworkManager : Manager
    {
        /// <summary>
        /// Error codes a request's fail callback gets besides the server's status codes:
        /// NetworkTaskMgr fails a request that got no answer in time with 408.
        /// </summary>
        public enum ResponseCode
        {
            RESPONSE_ERROR_TIMEOUT = 408,
        }

        private const float closeInterval = 0.4f;
        private static readonly object m_LockObject = new object();//线程锁
        private static Queue<NetworkEvent> sEvents = new Queue<NetworkEvent>();
        private SocketClient socket;
        private SocketClient m_LastConnectClient;
        /// <summary>
        /// Seconds gathered since the last delayed drop. It is reset to 0 after each one.
        /// </summary>
        private float closeCount = 0;
        private static NetworkManager m_Instance;

        private static ThreadEvent m_ConnectEvent = new ThreadEvent();
        /// <summary>
        /// Update always drops index 0 first, so clients close in the order they were queued.
        /// </summary>
        private static List<SocketClient> m_CloseingClients = new List<SocketClient>();

        public static NetworkManager Instance
        {
            get
            {
                if (!m_Instance)
                {
                    m_Instance = AppFacade.Instance.GetManager<NetworkManager>("NetworkManager");
                }

                return m_Instance;
            }
        }

        public void Unload() {
        }

        /// <summary>
        /// 交给Command，这里不想关心发给谁。
        /// </summary>
        internal static void AddEvent(int protoType, ByteBuffer data, Action onSuccess = null, Action onFail = null)
        {
            lock (m_LockObject)
            {
                NetworkEvent networkEvent = new NetworkEvent();

                networkEvent.ProtocalType = protoType;
                networkEvent.ReceiveData = data;
                networkEvent.ConnectSuccessEvent = onSuccess;
                networkEvent.ConnectErrorEvent = onFail;

                sEvents.Enqueue(networkEvent);
            }
        }

        private void Update()
        {
            NetworkEvent _event = null;
            lock (m_LockObject)
            {
                if (sEvents.Count > 0)
                {
                    // Only one event is taken per call, so three queued events need three frames.
                    // The dequeue happens under the lock but the dispatch happens outside it, so
                    // producers are not held up while the command runs.
                    _event = sEvents.Dequeue();
                }
            }

            if (_event != null)
            {
                appFacade.SendMessageCommand("NetworkEvent", _event);
                // The buffer is closed as soon as the command returns, so handlers must be done
                // with ReceiveData before they return.
                if (_event.ReceiveData != null)
                {
                    _event.ReceiveData.Close();
                }
            }

            if (m_CloseingClients.Count>0)
            {
                // Example: at 60 frames per second closeCount passes 0.4 after about 25 frames.
                // Each queued client therefore waits roughly 0.4 s after the previous drop.
                closeCount += Time.deltaTime;
                if (closeCount > closeInterval)
                {
                    closeCount = 0;
                    // Null entries are still removed, so they never stall the queue.
                    if (m_CloseingClients[0]!=null)
                    {
                        m_CloseingClients[0].DropConnection();
                    }
                    m_CloseingClients.RemoveAt(0);
                  
                }
            }

          
        }

        #region Socket

        //协议连接,异步
        public void SendConnect(Action onSuccess = null, Action onFail = null)
        {
            // The one static ThreadEvent is refilled on each call with CreateConnect and the two
            // callbacks.
            m_ConnectEvent.actionEvent = new Action<Action, Action>(CreateConnect);
            m_ConnectEvent.optionEvent_Arg1 = onSuccess;
            m_ConnectEvent.optionEvent_Arg2 = onFail;

            threadManager.AddEvent(m_ConnectEvent);
        }

        private void CreateConnect(Action success, Action fail)
        {
            // A connected socket moves to m_LastConnectClient before it is replaced. A socket that
            // is not connected is simply replaced.
            checkCurrentConnect();
            // The new client is kept before it connects: its connect event (and the success callback
            // that sends on it) can reach the frame before a connect call on this thread returns.
            socket = new SocketClient();
            socket.OnInit();
            socket.connectServer(AppConst.SocketAddress, AppConst.SocketPort, success, fail);
        }

        private void checkCurrentConnect()
        {
            if (socket!=null && socket.Connected)
            {
                m_LastConnectClient = socket;
            }
        }
        public void CheckLastConnect()
        {
            if (m_LastConnectClient != null && m_LastConnectClient.Connected)
            {
                // A client already queued is not added twice, and in that case m_LastConnectClient
                // stays set.
                if (m_CloseingClients.Contains(m_LastConnectClient))
                {
                    return;
                }
                m_CloseingClients.Add(m_LastConnectClient);              
                m_LastConnectClient = null;
            }
        }

        public bool SendMessage( ByteBuffer buffer)
        {
            // Both overloads return false when there is no socket, and otherwise return the
            // client's own result.
            if (socket == null)
            {
                return false;
            }
            NetworkAttachMessage nullAttachMsg = null;        
            return socket.SendMessage(buffer, nullAttachMsg);
        }

        public bool SendMessage(ByteBuffer buffer, NetworkAttachMessage nattatchMsg)
        {
            if (socket == null)
            {
                return false;
            }
            return socket.SendMessage(buffer, nattatchMsg);
        }



        /// <summary>
        /// 断开连接
        /// </summary>
        public void CloseConnnect()
        {
            // Only the current socket is dropped. Clients queued for delayed closing are left
            // alone.
            if (socket != null)
            {
                socket.DropConnection();
            }
        }

        public bool IsConnect()
        {
            if (socket == null)
            {
                return false;
            }

            return socket.Connected;
        }
        #endregion

        private void closeAllWaitingConnect()
        {
            // Drops every queued client at once rather than one per 0.4 s. The entries stay in the
            // list.
            for (int i = 0; i < m_CloseingClients.Count; i++)
            {
                if (m_CloseingClients[i] != null)
                {
                     m_CloseingClients[i].DropConnection(); 
                }
            }
        }
        /// <summary>
        /// 销毁时断开所有连接
        /// </summary>
        private void OnDestroy()
        {
            if (socket != null)
            {
                socket.DropConnection();
            }
            closeAllWaitingConnect();
            Debug.Log("~NetworkManager was destroy");
        }
    }
}
