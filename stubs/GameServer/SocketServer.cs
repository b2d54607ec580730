// Stands in for the game's login and game servers: listens on loopback, reads the client's request frames
// (request.Request, as NetworkTaskMgr packs them) and answers each with the reply that the run or test set
// for its command, else an empty success reply (the request's command and sequence id, status 200, an empty
// body, which parses as an empty message of whatever response type the client's task expects).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;

namespace GameServer
{
    public class SocketServer : IDisposable
    {
        const int StatusOk = 200;

        readonly TcpListener m_Listener;
        readonly Dictionary<MsgDef.Command, Func<request.Request, IExtensible>> m_Replies = new Dictionary<MsgDef.Command, Func<request.Request, IExtensible>>();
        readonly Dictionary<MsgDef.Command, KeyValuePair<int, string>> m_Errors = new Dictionary<MsgDef.Command, KeyValuePair<int, string>>();
        readonly List<TcpClient> m_Clients = new List<TcpClient>();

        /// <summary>Every request read, in order of arrival.</summary>
        public readonly BlockingCollection<request.Request> Requests = new BlockingCollection<request.Request>();

        /// <summary>Listens on 127.0.0.1 at the port, or at any free port for 0 (see Port).</summary>
        public SocketServer(int port)
        {
            m_Listener = new TcpListener(IPAddress.Loopback, port);
            m_Listener.Start();
            Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
            Thread accept = new Thread(AcceptLoop);
            accept.IsBackground = true;
            accept.Start();
        }

        public int Port { get; private set; }

        /// <summary>Answers every request of the command with this message.</summary>
        public void SetReply(MsgDef.Command command, IExtensible message)
        {
            SetReply(command, request => message);
        }

        /// <summary>Answers each request of the command with what the handler makes of it.</summary>
        public void SetReply(MsgDef.Command command, Func<request.Request, IExtensible> handler)
        {
            lock (m_Replies)
            {
                m_Replies[command] = handler;
                m_Errors.Remove(command);
            }
        }

        /// <summary>Answers every request of the command with this status code and message, and no body.</summary>
        public void SetError(MsgDef.Command command, int statusCode, string errorMsg)
        {
            lock (m_Replies)
            {
                m_Errors[command] = new KeyValuePair<int, string>(statusCode, errorMsg);
                m_Replies.Remove(command);
            }
        }

        /// <summary>Forgets every reply and error set so far: each command gets the empty success reply again.</summary>
        public void ForgetReplies()
        {
            lock (m_Replies)
            {
                m_Replies.Clear();
                m_Errors.Clear();
            }
        }

        /// <summary>
        /// Sends the message unasked (sequence id 0) to the client's session, its latest connection: a server pushes
        /// to the role's session only. The client keeps its earlier connection open a while after it connects anew
        /// (NetworkManager closes it later), and a push to that one too would reach the game twice.
        /// </summary>
        public void Push(MsgDef.Command command, IExtensible message)
        {
            byte[] frame = FrameCodec.Encode(Serialize(Reply(command, 0, string.Empty, StatusOk, null, Serialize(message))));
            List<TcpClient> clients = Clients();
            if (clients.Count > 0)
            {
                Send(clients[clients.Count - 1], frame);
            }
        }

        /// <summary>Closes every client connection, as a server that goes away would.</summary>
        public void DropConnections()
        {
            foreach (TcpClient client in Clients())
            {
                client.Close();
            }
        }

        public void Dispose()
        {
            m_Listener.Stop();
            DropConnections();
        }

        void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = m_Listener.AcceptTcpClient();
                    client.NoDelay = true;
                    lock (m_Clients)
                    {
                        m_Clients.Add(client);
                    }
                    Thread read = new Thread(() => ReadLoop(client));
                    read.IsBackground = true;
                    read.Start();
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        void ReadLoop(TcpClient client)
        {
            try
            {
                Stream stream = client.GetStream();
                byte[] body;
                while ((body = FrameCodec.ReadFrame(stream)) != null)
                {
                    byte[] message = FrameCodec.Decode(body);
                    if (message == null)
                    {
                        continue;
                    }
                    request.Request req = Serializer.Deserialize<request.Request>(new MemoryStream(message));
                    Requests.Add(req);
                    byte[] reply = Answer(req);
                    if (reply != null)
                    {
                        Send(client, FrameCodec.Encode(reply));
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                lock (m_Clients)
                {
                    m_Clients.Remove(client);
                }
                client.Close();
            }
        }

        /// <summary>
        /// The reply to a request. A request sent without a sequence id (SendEmptyMessage, SendSingleMessage) waits
        /// for no answer, so it gets one only where the run or test set one; the client takes it as a push.
        /// </summary>
        byte[] Answer(request.Request req)
        {
            request.RequestHeader header = req.header;
            Func<request.Request, IExtensible> handler;
            KeyValuePair<int, string> error;
            bool hasError;
            lock (m_Replies)
            {
                m_Replies.TryGetValue(header.command, out handler);
                hasError = m_Errors.TryGetValue(header.command, out error);
            }
            if (hasError)
            {
                return Serialize(Reply(header.command, header.seqID, header.token, error.Key, error.Value, null));
            }
            if (handler == null && header.seqID == 0)
            {
                return null;
            }
            byte[] body = handler == null ? new byte[0] : Serialize(handler(req));
            return Serialize(Reply(header.command, header.seqID, header.token, StatusOk, null, body));
        }

        static response.Response Reply(MsgDef.Command command, int seqId, string token, int statusCode, string errorMsg, byte[] body)
        {
            response.Response reply = new response.Response();
            reply.header = new response.ResponseHeader();
            reply.header.token = token ?? string.Empty;
            reply.header.command = command;
            reply.header.seqID = seqId;
            reply.header.StatusCode = statusCode;
            if (errorMsg != null)
            {
                reply.header.ErrorMsg = errorMsg;
            }
            reply.serialized_content = body;
            return reply;
        }

        static byte[] Serialize(object message)
        {
            MemoryStream stream = new MemoryStream();
            if (message != null)
            {
                Serializer.NonGeneric.Serialize(stream, message);
            }
            return stream.ToArray();
        }

        static void Send(TcpClient client, byte[] frame)
        {
            try
            {
                lock (client)
                {
                    client.GetStream().Write(frame, 0, frame.Length);
                }
            }
            catch (Exception e)
            {
                if (!(e is IOException) && !(e is ObjectDisposedException) && !(e is InvalidOperationException)) throw;
            }
        }

        List<TcpClient> Clients()
        {
            lock (m_Clients)
            {
                return new List<TcpClient>(m_Clients);
            }
        }
    }
}
