using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using UnityEngine;
using Assets.Script.Common;

/// <summary>
/// HTTP helpers of the update and download flow (also handed to Lua by HttpUtilWrap): blocking
/// downloads with an md5 check, and downloads and requests on a worker thread whose callbacks
/// run on the main loop through WwwDownLoadFile.
/// </summary>
public static class HttpUtil
{
    /// <summary>
    /// A callback that a worker thread hands to the main loop: State 0 delivers Param and stays
    /// queued, State 1 delivers Param once more and ends.
    /// </summary>
    public class ThreadCallBack
    {
        public int State;
        public Action<object> CallBack;
        public object Param;
    }

    private const int BufferSize = 8192;

    /// <summary>True for an absolute http or https URL.</summary>
    public static bool VerifyHttpUrl(string url)
    {
        Uri uri;
        return !string.IsNullOrEmpty(url) && Uri.TryCreate(url, UriKind.Absolute, out uri)
            && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
    }

    /// <summary>
    /// The address a web request goes to: the host that the setting GAME_HTTP_HOST names (default
    /// 127.0.0.1) and the port GAME_HTTP_PORT where set, keeping the path, as the engine's WWW does;
    /// the fixed hosts in the code are never called.
    /// </summary>
    public static string ServerUrl(string url)
    {
        UriBuilder b = new UriBuilder(url);
        string host = Environment.GetEnvironmentVariable("GAME_HTTP_HOST");
        string port = Environment.GetEnvironmentVariable("GAME_HTTP_PORT");
        b.Host = string.IsNullOrEmpty(host) ? "127.0.0.1" : host;
        if (!string.IsNullOrEmpty(port)) { b.Port = int.Parse(port); b.Scheme = "http"; }
        return b.Uri.ToString();
    }

    public static bool IsWifi()
    {
        return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    /// <summary>
    /// Downloads the URL to the file, reporting the total size once and then the bytes of each
    /// read; false when the download fails or its md5 differs from the one given (when given).
    /// </summary>
    public static bool DownloadFile(string url, string localFullPath, string md5, Action<long> process, Action<long> statsSizeEvt)
    {
        try
        {
            Fetch(url, localFullPath, process, statsSizeEvt);
        }
        catch (Exception e)
        {
            Debug.LogError("HttpUtil.DownloadFile " + url + " : " + e.Message);
            return false;
        }
        return CheckMd5(localFullPath, md5);
    }

    /// <summary>
    /// DownloadFile into a temporary file that replaces the target only when complete and
    /// verified, so a failed download leaves the old file in place.
    /// </summary>
    public static bool NewDownloadFile(string url, string localFullPath, string md5, Action<long> process, Action<long> statsSizeEvt)
    {
        string tmp = localFullPath + ".tmp";
        if (!DownloadFile(url, tmp, md5, process, statsSizeEvt))
        {
            if (File.Exists(tmp)) File.Delete(tmp);
            return false;
        }
        if (File.Exists(localFullPath)) File.Delete(localFullPath);
        File.Move(tmp, localFullPath);
        return true;
    }

    /// <summary>Downloads through the engine's WWW loop; end gets true or false.</summary>
    public static void LuaDownloadFile(string url, string localFullPath, Action<object> process, Action<object> End)
    {
        WwwDownLoadFile.Instance.DownloadFile(localFullPath, url, 0,
            size => { if (process != null) process(size); },
            ok => { if (End != null) End(ok); });
    }

    /// <summary>
    /// Downloads on a worker thread; process gets the bytes read since its last call and End true
    /// or false, both on the main loop.
    /// </summary>
    public static void ThreadDownloadFile(string url, string localFullPath, Action<object> process, Action<object> End)
    {
        ThreadCallBack progress = new ThreadCallBack { State = 0, CallBack = process, Param = 0L };
        ThreadCallBack end = new ThreadCallBack { State = 0, CallBack = null, Param = null };
        WwwDownLoadFile.Instance.AddThreadCallBack(progress);
        WwwDownLoadFile.Instance.AddThreadCallBack(end);
        RunWorker(() =>
        {
            bool ok = true;
            try
            {
                Fetch(url, localFullPath, n =>
                {
                    lock (progress) { progress.Param = Convert.ToInt64(progress.Param) + n; }
                }, null);
            }
            catch (Exception e)
            {
                Debug.LogError("HttpUtil.ThreadDownloadFile " + url + " : " + e.Message);
                ok = false;
            }
            lock (progress) { progress.State = 1; }
            lock (end) { end.CallBack = End; end.Param = ok; end.State = 1; }
        });
    }

    /// <summary>Posts the data on a worker thread; end gets the reply text, or null on failure, on the main loop.</summary>
    public static void ThreadRequestHttp(string url, string postData, Action<object> end)
    {
        ThreadCallBack callBack = new ThreadCallBack { State = 0, CallBack = null, Param = null };
        WwwDownLoadFile.Instance.AddThreadCallBack(callBack);
        RunWorker(() =>
        {
            string reply = null;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ServerUrl(url));
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] body = Encoding.UTF8.GetBytes(postData ?? string.Empty);
                request.ContentLength = body.Length;
                using (Stream s = request.GetRequestStream()) s.Write(body, 0, body.Length);
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    reply = reader.ReadToEnd();
                }
            }
            catch (Exception e)
            {
                Debug.LogError("HttpUtil.ThreadRequestHttp " + url + " : " + e.Message);
            }
            lock (callBack) { callBack.CallBack = end; callBack.Param = reply; callBack.State = 1; }
        });
    }

    private static void RunWorker(ThreadStart work)
    {
        Thread thread = new Thread(work);
        thread.IsBackground = true;
        thread.Start();
    }

    private static void Fetch(string url, string localFullPath, Action<long> process, Action<long> statsSizeEvt)
    {
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ServerUrl(url));
        using (WebResponse response = request.GetResponse())
        {
            if (statsSizeEvt != null) statsSizeEvt(response.ContentLength);
            string dir = Path.GetDirectoryName(localFullPath);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir)) Directory.CreateDirectory(dir);
            using (Stream input = response.GetResponseStream())
            using (FileStream output = new FileStream(localFullPath, FileMode.Create, FileAccess.Write))
            {
                byte[] buffer = new byte[BufferSize];
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, read);
                    if (process != null) process(read);
                }
            }
        }
    }

    private static bool CheckMd5(string path, string md5)
    {
        if (string.IsNullOrEmpty(md5)) return true;
        using (MD5 hasher = MD5.Create())
        using (FileStream stream = File.OpenRead(path))
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hasher.ComputeHash(stream)) sb.Append(b.ToString("x2"));
            return string.Equals(sb.ToString(), md5, StringComparison.OrdinalIgnoreCase);
        }
    }
}
