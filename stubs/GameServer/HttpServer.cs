// Stands in for the game's version/update and log servers over HTTP on loopback. ResourceUpdateManager posts the
// client's version as JSON to ".../service" and reads back ResVersion rows (JSON objects keyed by ResVersion's
// field names, joined by '@'); the answer carries the client's own version and update "0", so nothing is
// downloaded, and names the login server stand-in as loginServerDomain. LogMgr posts to the log address and
// takes an empty reply as success. A run or test may set any answer by the request's last path segment.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;

namespace GameServer
{
    public class HttpServer : IDisposable
    {
        public const string VersionAction = "service";
        public const string LuaVerifyAction = "luaVerify";
        public const string LogAction = "log";

        readonly HttpListener m_Listener = new HttpListener();
        readonly Dictionary<string, Func<string, string>> m_Replies = new Dictionary<string, Func<string, string>>();

        /// <summary>Listens on 127.0.0.1 at the port, or at any free port for 0 (see Port); loginServer is "host:port".</summary>
        public HttpServer(int port, string loginServer)
        {
            Port = port != 0 ? port : FreePort();
            LoginServer = loginServer;
            m_Replies[VersionAction] = VersionReply;
            m_Replies[LuaVerifyAction] = body => "{\"result\":false}";
            m_Replies[LogAction] = body => string.Empty;
            m_Listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            m_Listener.Start();
            Thread serve = new Thread(Serve);
            serve.IsBackground = true;
            serve.Start();
        }

        public int Port { get; private set; }

        /// <summary>The login server named in the version reply, "host:port".</summary>
        public string LoginServer { get; set; }

        /// <summary>Answers requests whose path ends in the action with what the handler makes of the posted text.</summary>
        public void SetReply(string action, Func<string, string> handler)
        {
            lock (m_Replies)
            {
                m_Replies[action] = handler;
            }
        }

        public void Dispose()
        {
            m_Listener.Close();
        }

        string VersionReply(string body)
        {
            JsonData asked = JsonMapper.ToObject(body);
            JsonData version = new JsonData();
            version["update"] = "0";
            foreach (string key in new[] { "channel", "main", "sub", "third", "patch" })
            {
                version[key] = asked[key];
            }
            version["loginServerDomain"] = LoginServer;
            version["logServerAddress"] = "http://127.0.0.1:" + Port + "/" + LogAction;
            version["luaAction"] = LuaVerifyAction;
            version["luaVerifySwitch"] = false;
            version["luaFileMd5"] = string.Empty;
            return version.ToJson();
        }

        void Serve()
        {
            while (m_Listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = m_Listener.GetContext();
                }
                catch (Exception e)
                {
                    if (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException) return;
                    throw;
                }
                ThreadPool.QueueUserWorkItem(state => Answer(context));
            }
        }

        void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.TrimEnd('/');
            string action = path.Substring(path.LastIndexOf('/') + 1);
            Func<string, string> handler;
            lock (m_Replies)
            {
                m_Replies.TryGetValue(action, out handler);
            }
            string body;
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            HttpListenerResponse response = context.Response;
            try
            {
                byte[] reply = Encoding.UTF8.GetBytes(handler != null ? handler(body) : string.Empty);
                response.StatusCode = handler != null ? 200 : 404;
                response.ContentLength64 = reply.Length;
                response.OutputStream.Write(reply, 0, reply.Length);
            }
            catch (Exception)
            {
                response.StatusCode = 500;
            }
            finally
            {
                response.Close();
            }
        }

        static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
