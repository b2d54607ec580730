// Stand-in for UnityEngine.WWW (the Unity engine is not on this machine): fetches a URL for real with
// System.Net.Http (file:// URLs and plain paths read the file), in the background; a coroutine that yields
// it resumes once it is done.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient();

        readonly string m_Url;
        volatile bool m_Done;
        volatile float m_Progress;
        byte[] m_Bytes;
        string m_Error;
        AssetBundle m_Bundle;

        public WWW(string url)
        {
            m_Url = url;
            Task.Run(() => Fetch());
        }

        async Task Fetch()
        {
            try
            {
                string path = LocalPath(m_Url);
                if (path != null)
                {
                    if (File.Exists(path)) m_Bytes = File.ReadAllBytes(path);
                    else m_Error = "Couldn't open file " + path;
                    return;
                }
                using (HttpResponseMessage resp = await s_Client.GetAsync(ServerUrl(m_Url), HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false))
                {
                    long total = resp.Content.Headers.ContentLength ?? -1;
                    using (Stream s = await resp.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    using (MemoryStream m = new MemoryStream())
                    {
                        byte[] buf = new byte[81920];
                        int n;
                        while ((n = await s.ReadAsync(buf, 0, buf.Length).ConfigureAwait(false)) > 0)
                        {
                            m.Write(buf, 0, n);
                            if (total > 0) m_Progress = Math.Min(1f, (float)m.Length / total);
                        }
                        m_Bytes = m.ToArray();
                    }
                    if (!resp.IsSuccessStatusCode) m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                m_Error = (e.InnerException ?? e).Message;
            }
            finally
            {
                if (m_Bytes == null) m_Bytes = new byte[0];
                m_Progress = 1f;
                m_Done = true;
            }
        }

        /// <summary>
        /// The address actually fetched: the game's servers are not here, so every web address goes to the host that
        /// the setting GAME_HTTP_HOST names (default 127.0.0.1, where the server stand-in listens), and to the port
        /// GAME_HTTP_PORT where set; the path and query stay. The fixed hosts in the code are never called.
        /// </summary>
        internal static string ServerUrl(string url)
        {
            UriBuilder b = new UriBuilder(url);
            string host = Environment.GetEnvironmentVariable("GAME_HTTP_HOST");
            string port = Environment.GetEnvironmentVariable("GAME_HTTP_PORT");
            b.Host = string.IsNullOrEmpty(host) ? "127.0.0.1" : host;
            if (!string.IsNullOrEmpty(port)) { b.Port = int.Parse(port); b.Scheme = "http"; }
            return b.Uri.ToString();
        }

        /// <summary>The file a file:// URL or a plain path names; null for a web address.</summary>
        static string LocalPath(string url)
        {
            if (url == null) return null;
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                string p = Uri.UnescapeDataString(url.Substring(7));
                return p.Length > 2 && p[0] == '/' && p[2] == ':' ? p.Substring(1) : p;
            }
            return url.IndexOf("://", StringComparison.Ordinal) < 0 ? url : null;
        }

        public override bool keepWaiting { get { return !m_Done; } }
        public bool isDone { get { return m_Done; } }
        public float progress { get { return m_Progress; } }
        /// <summary>Null while fetching and on success, else what went wrong.</summary>
        public string error { get { return m_Done ? m_Error : null; } }
        public byte[] bytes { get { return m_Done ? m_Bytes : new byte[0]; } }
        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }
        /// <summary>The fetched data as an asset bundle (the file itself for a local one).</summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (!m_Done || m_Error != null) return null;
                if (m_Bundle == null)
                {
                    string path = LocalPath(m_Url);
                    m_Bundle = path != null ? AssetBundle.LoadFromFile(path) : AssetBundle.LoadFromMemory(m_Bytes);
                }
                return m_Bundle;
            }
        }

        public void Dispose() { }
    }
}
