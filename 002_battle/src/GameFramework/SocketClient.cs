/*
 * Wraps a TcpClient that connects asynchronously, reads length-prefixed packets and writes raw
 * bytes. Every outcome is reported through NetworkManager.AddEvent rather than returned to the
 * caller. CreateSocketConnect runs OnInit to build the stream and reader used for packet
 * reassembly, then connectServer, which blocks for up to CONNECT_TIME_OUT seconds. After a
 * successful OnConnect, each OnRead hands its bytes to OnReceive and posts the next read, until
 * the stream ends, an error occurs or DropConnection runs. Sends go through SendMessage to
 * WriteMessage and complete in OnWrite.
 */
using UnityEngine;
using System;
using System.Net.Sockets;
using System.IO;
using System.Text.RegularExpressions;
using System.Net;
using System.Threading;

namespace GameFramework
{
    public class SocketClient : IDisposable
    {
        public SocketClient()
        {

        }

        #region field
        /// <summary>
        /// Size of the single receive buffer; one read fetches at most this many bytes, so
        /// OnReceive assembles larger packets across several reads.
        /// </summary>
        private const int MAX_READ = 8192;
        /// <summary>
        /// In seconds, for the connect wait; the send and receive timeouts below are in
        /// milliseconds, as TcpClient expects.
        /// </summary>
        private const int CONNECT_TIME_OUT = 8;
        private const int SEND_TIME_OUT = 8000;
        private const int RECEIVE_TIME_OUT = 8000;
        /// <summary>
        /// Reused by every read; it is cleared and handed to the next BeginRead only after
        /// OnReceive has copied its bytes into m_MemStream.
        /// </summary>
        private byte[] byteBuffer = new byte[MAX_READ];
        private TcpClient m_Client;
        private NetworkStream m_OutStream;
        /// <summary>
        /// Holds received bytes that do not yet form a full packet, carried over between reads.
        /// </summary>
        private MemoryStream m_MemStream;
        private BinaryReader m_Reader;
        private string m_CurrentConnectHost;
        private int m_CurrentConnectPort;
        /// <summary>
        /// Set once by DropConnection under _droppedRoot; OnRead and WriteMessage read it without
        /// taking the lock.
        /// </summary>
        private bool _dropped = false;
        protected readonly object m_syncRoot = new object();
        private readonly object _droppedRoot = new object();
        #endregion

        public bool Dropped { get { return _dropped; } }

        #region socket interface
        /// <summary>
        /// Must run before any data arrives, because OnReceive writes into the stream and reader
        /// created here.
        /// </summary>
        public void OnInit()
        {
            _dropped = false;
            m_MemStream = new MemoryStream();
            m_Reader = new BinaryReader(m_MemStream);
        }

        /// <summary>
        /// The reader is closed before the stream it wraps. The socket's stream is closed only
        /// while still connected, but m_Client is nulled either way, and OnRead's catch uses that
        /// null to tell a manual close from a failure.
        /// </summary>
        private void close()
        {
            if (m_Reader != null)
            {
                m_Reader.Close();
                m_Reader = null;
            }

            if (m_MemStream != null)
            {
                m_MemStream.Close();
                m_MemStream = null;
            }

            if (m_Client != null)
            {
                if (m_Client.Connected)
                {
                    m_Client.GetStream().Close();
                    m_Client.Close();
                }
                m_Client = null;
            }
        }

        public bool Connected
        {
            get
            {
                if (m_Client == null || m_Client.Connected == false)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Compares against the host and port recorded by connectServer; m_CurrentConnectHost is
        /// null before that, so this must not be called earlier.
        /// </summary>
        public bool IsSameConnect(string host, int port)
        {
            if (m_CurrentConnectHost.Equals(host) && m_CurrentConnectPort == port)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns after connectServer's wait whether or not the connection succeeded; the outcome
        /// reaches onSuccess or onFail only through NetworkManager events.
        /// </summary>
        public static SocketClient CreateSocketConnect(string host, int port, Action onSuccess = null, Action onFail = null)
        {
            SocketClient newClient = new SocketClient();
            newClient.OnInit();
            newClient.connectServer(host, port, onSuccess, onFail);
            return newClient;
        }

        /// <summary>
        /// BeginConnect completes in OnConnect on a worker thread while WaitOne blocks this thread.
        /// On timeout, the shared ConnectEvent is flagged so a late OnConnect reports nothing, and
        /// NETISNOTCONNECT is queued instead. Exceptions thrown while starting the connect are
        /// queued as NETSTARTCONNECT with only the fail callback.
        /// </summary>
        internal void connectServer(string host, int port, Action onSuccess = null, Action onFail = null)
        {
           m_Client = new TcpClient();
           m_Client.SendTimeout = SEND_TIME_OUT;
           m_Client.ReceiveTimeout = RECEIVE_TIME_OUT;
           // Disables Nagle's algorithm, so small messages are sent at once instead of being held
           // back to be combined.
           m_Client.NoDelay = true;
            try
            {
                ConnectEvent newEvent = new ConnectEvent();
                newEvent.SuccessEvent = onSuccess;
                newEvent.FailEvent = onFail;
                newEvent.handleOutTime = false;

                IAsyncResult result = m_Client.BeginConnect(host, port, OnConnect, newEvent);

                m_CurrentConnectHost = host;
                m_CurrentConnectPort = port;

                bool success = result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(CONNECT_TIME_OUT), false);

                if (!success)
                {
                    newEvent.handleOutTime = true;
                    SystemUtil.NonMainThreadPrintLog("Connecting Target Server is closed!");
                    NetworkManager.AddEvent(NetWorkEventType.NETISNOTCONNECT, null, null, onFail);
                    return;
                }
            }
            catch (Exception e)
            {
                SystemUtil.NonMainThreadPrintLog("ConnectServer error, msg : " + e.Message + ", stack : " + e.StackTrace);
                NetworkManager.AddEvent(NetWorkEventType.NETSTARTCONNECT, null, null, onFail);
            }
        }

        private NetWorkType getIPType(string host)
        {
            IPAddress[] address = Dns.GetHostAddresses(host);
            if (address != null && address.Length > 0 && address[0].AddressFamily == AddressFamily.InterNetworkV6)
            {
                return NetWorkType.NetworkIPV6;
            }
            return NetWorkType.NetworkIPV4;
        }

        static public string GetIPv6(string mHost, string mPort)
        {
            return mHost + "&&ipv4";
        }

        void getIPType(string serverIp, string serverPorts, out string newServerIp, out AddressFamily mIPType)
        {
            mIPType = AddressFamily.InterNetwork;
            newServerIp = serverIp;
            try
            {
                string mIPv6 = GetIPv6(serverIp, serverPorts);
                if (!string.IsNullOrEmpty(mIPv6))
                {
                    string[] mStrArray = Regex.Split(mIPv6, "&&");
                    if (mStrArray != null && mStrArray.Length >= 2)
                    {
                        string ipType = mStrArray[1];
                        if (ipType == "ipv6")
                        {
                            newServerIp = mStrArray[0];
                            mIPType = AddressFamily.InterNetworkV6;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.Log("GetIPv6 error:" + e.Message);
            }
        }

        /// <summary>
        /// Reading starts only if the socket is connected and connectServer has not already given
        /// up on timeout. m_OutStream is first set here, so WriteMessage refuses to send until this
        /// point. A failed attempt that was not timed out is reported as NETSTARTCONNECT with both
        /// callbacks.
        /// </summary>
        private void OnConnect(IAsyncResult asr)
        {
            ConnectEvent thisEvent = asr.AsyncState as ConnectEvent;
            if (m_Client != null && m_Client.Connected && thisEvent.handleOutTime == false)
            {
                try
                {
                    m_Client.EndConnect(asr);
                }
                catch (System.Exception e)
                {
                    Debug.LogError("OnConnect error, msg : " + e.Message + ", stack : " + e.StackTrace);
                }
                m_OutStream = m_Client.GetStream();
                // Starts the read loop; OnRead posts the next read after each chunk.
                m_Client.GetStream().BeginRead(byteBuffer, 0, MAX_READ, OnRead, null);
                NetworkManager.AddEvent(NetWorkEventType.NETISCONNECT, null, thisEvent.SuccessEvent, thisEvent.FailEvent);
			}
            else if (thisEvent.handleOutTime == false)
            {
                SystemUtil.LogErrorMessageStack("Connecting Target Server is not launch!");
                NetworkManager.AddEvent(NetWorkEventType.NETSTARTCONNECT, null, thisEvent.SuccessEvent, thisEvent.FailEvent);
            }
        }

        /// <summary>
        /// 写数据
        /// </summary>
        private bool WriteMessage(byte[] message,NetworkAttachMessage nattatchMsg)
        {
            // Returns true once the write is queued, not once the bytes are sent; completion and
            // errors surface only in OnWrite, which receives the attach message as its async
            // state.
            if (Dropped)
            {
                return false;
            }
            
            if (m_Client != null && m_Client.Connected && m_OutStream != null )
            {
                m_OutStream.BeginWrite(message, 0, message.Length, OnWrite, nattatchMsg);
                return true;
            }
            
            SystemUtil.LogErrorMessageStack("[SocketClient] socket is close or disconnect, can not send message! thread : " + Thread.CurrentThread.Name);
            return false;
        }

        /// <summary>
        /// 读取消息
        /// </summary>
        private void OnRead(IAsyncResult asr)
        {
            // Runs on a worker thread for each completed read. An EndRead result of 0 means the
            // remote side closed the stream. Any exception lands in the catch: a null m_Client
            // marks a close by close() and queues a plain NETDISCONNECT, anything else becomes
            // NETSOCKETEXCEPTION.
            if (Dropped)
            {
                return;
            }
            
            int bytesRead = 0;
            try
            {
                lock (m_Client.GetStream())
                {
                    //读取字节流到缓冲区
                    bytesRead = m_Client.GetStream().EndRead(asr);
                }

                if (bytesRead < 1)
                {
                    //包尺寸有问题，断线处理
                    OnDisconnected(NetWorkEventType.NETDISCONNECT, "bytesRead < 1", string.Empty);
                    return;
                }
                OnReceive(byteBuffer, bytesRead); //分析数据包内容，抛给逻辑层
                lock (m_Client.GetStream())
                {
                    Array.Clear(byteBuffer, 0, byteBuffer.Length);   //清空数组
                    m_Client.GetStream().BeginRead(byteBuffer, 0, MAX_READ, OnRead, null);
                }
            }
            catch (Exception ex)
            {
                // 说明sock对象被close()了，导致异常.视为主动断连接，通知外层处理
                if(m_Client == null)
                {
                    SystemUtil.LogMessageStack(string.Format("<color=orange>[SocketClient] Sockect is closed by manual disconnect, thread:{2}</color>\nMessage : {0}\nStack : {1}", ex.Message, ex.StackTrace, Thread.CurrentThread.Name));
                    NetworkManager.AddEvent(NetWorkEventType.NETDISCONNECT, null, null, null);
                }
                else
                {
                    OnDisconnected(NetWorkEventType.NETSOCKETEXCEPTION, ex.Message, ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Only logs, with a colour chosen by the cause, and queues the event; it neither closes
        /// the socket nor sets Dropped.
        /// </summary>
        private void OnDisconnected(int protocal, string msg, string stackMsg)
        {
            if (protocal == NetWorkEventType.NETSOCKETEXCEPTION)
            {
                SystemUtil.LogMessageStack(string.Format("<color=red>[SocketClient] OnDisconnected, Sockect is closed by exception, thread : {2}</color>\nMessage : {0}\nStack : {1}", msg, stackMsg, Thread.CurrentThread.Name));
            }
            else
            {
                SystemUtil.LogMessageStack(string.Format("<color=yellow>[SocketClient] OnDisconnected, Sockect is closed by some reason, thread : {2}</color>\nMessage : {0}\nStack : {1}", msg, stackMsg, Thread.CurrentThread.Name));
            }
            NetworkManager.AddEvent(protocal, null, null, null);
        }

        /// <summary>
        /// Errors here are only logged; the sender already received true from WriteMessage and is
        /// never told.
        /// </summary>
        private void OnWrite(IAsyncResult r)
        {
            try
            {
                NetworkAttachMessage attachedMesage = r.AsyncState as NetworkAttachMessage;
                m_OutStream.EndWrite(r);

                // 写完后一定不能delete attachedMessage，跟逻辑层无关 
            }
            catch (Exception ex)
            {
                SystemUtil.LogErrorMessageStack("[SocketClient] OnWrite--->>>" + ex.Message);
            }
        }

        /// <summary>
        /// 接收到消息, 不一定是一个完整包
        /// </summary>
        /// <param name="bytes"></param>
        private void OnReceive(byte[] bytes, int length)
        {
            // memStream有可能包含之前已读到的包体，需要保留
            // 把指针放到流的最后
            m_MemStream.Seek(0, SeekOrigin.End);

            // 将字节数组中指定长度的字节写入当前流
            m_MemStream.Write(bytes, 0, length);

            // 把指针再放回流的起始位置：头4个字节是包的长度
            m_MemStream.Seek(0, SeekOrigin.Begin);   

            // Each frame is a 4-byte little-endian length followed by that many body bytes.
            // Example: 10 buffered bytes holding length 4, a 4-byte body and 2 bytes of the next
            // header dispatch one packet and keep the 2 bytes.
            while (RemainingBytes() > 4)
            {
                // The length counts only the body, not these 4 header bytes.
                int messageLen = m_Reader.ReadInt32();
                if (RemainingBytes() >= messageLen)
                {
                    MemoryStream tempStream = new MemoryStream();   
                    BinaryWriter writer = new BinaryWriter(tempStream);
                    // The length is written again in front of the body, so OnReceivedMessage
                    // receives header and body together.
                    writer.Write(messageLen);
                    writer.Write(m_Reader.ReadBytes(messageLen));
                    tempStream.Seek(0, SeekOrigin.Begin);
                    OnReceivedMessage(tempStream);
                }
                else
                {
                    // 没有读到完整的包（除头之外的长度不够），把位置回标到包头起始处
                    m_MemStream.Position = m_MemStream.Position - 4;  
                    break;
                }
            }
            
            // 剩余没有解析的流写回memStream
            byte[] leftover = m_Reader.ReadBytes((int)RemainingBytes());
            // The leftover is read out before SetLength(0) because truncating discards it; once
            // written back, the next OnReceive appends new bytes behind it.
            m_MemStream.SetLength(0);     // 清空memStream
            m_MemStream.Write(leftover, 0, leftover.Length);
        }

        /// <summary>
        /// Unread bytes between the reader's current position and the end of m_MemStream.
        /// </summary>
        private long RemainingBytes()
        {
            return m_MemStream.Length - m_MemStream.Position;
        }

        /// <summary>
        /// 收到1个完整逻辑层的数据包后，进入这里处理
        /// </summary>
        /// <param name="ms"></param>
        private void OnReceivedMessage(MemoryStream ms)
        {
            // Copies the whole stream, including the 4-byte length, into a ByteBuffer and queues
            // it as NETDATARECEIVED.
            BinaryReader r = new BinaryReader(ms);
            byte[] message = r.ReadBytes((int)(ms.Length - ms.Position));
            ByteBuffer buffer = new ByteBuffer(message);

            NetworkManager.AddEvent(NetWorkEventType.NETDATARECEIVED, buffer, null, null);
        }

        private bool SessionSend(byte[] bytes, NetworkAttachMessage nattatchMsg)
        {
            //判断是否断开
            return WriteMessage(bytes, nattatchMsg);
        }

        /// <summary>
        /// The buffer is closed in every case, even when sending throws, so callers must not reuse
        /// it after this call.
        /// </summary>
        internal bool SendMessage(ByteBuffer buffer, NetworkAttachMessage nattatchMsg)
        {
            bool sent;
            try
            {
              sent = SessionSend(buffer.ToBytes(), nattatchMsg);
            }
            finally
            {
                buffer.Close();
            }
            return sent;
        }

        /// <summary>
        /// The array is written asynchronously by BeginWrite, so the caller should leave it
        /// unchanged until the write completes.
        /// </summary>
        internal bool SendMessage(byte[] data, NetworkAttachMessage nattatchMsg)
        {
            return SessionSend(data, nattatchMsg);
        }
        #endregion

        #region IDisposable
        public void DropConnection()
        {
            // The lock makes the check and the set one step, so only the first of several
            // concurrent calls reaches close().
            lock (_droppedRoot)
            {
                if (Dropped) return;
                _dropped = true;
            }
            // 断开了连接，会将close置为null，成为失效client
            // 这样SendData函数会判断，如果为失效client，会弹出提示重连
            close();
        }

        /// <summary>
        /// Same as DropConnection; further calls do nothing.
        /// </summary>
        public void Dispose()
        {
            DropConnection();
        }
        #endregion
    }
}
