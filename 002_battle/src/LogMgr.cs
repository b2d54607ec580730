/*
 * Sends a log entry to the log server in the background. SendLog stores the result object, sign
 * string and callbacks on the single shared instance, then queues Send on the thread pool. Send
 * initialises the log, builds its value, posts it gzip-compressed through RequestHttpPost and
 * reports the outcome through one of the stored callbacks. The callbacks run on a pool thread, so
 * callers must pass any Unity work back to the main thread themselves.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using UnityEngine;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;

public class LogMgr
{
    #region Constants

    private static LogMgr m_Instance;

    #endregion
    #region Fields
    /// <summary>
    /// These four values are handed from SendLog to the worker thread, and each SendLog call
    /// replaces all of them on the one shared instance.
    /// </summary>
    private string sign;
    private SendLogResult sendLogResult;
    private Action<string> Success;
    private Action<LogInterface, SendLogResult> Fail;
    #endregion
    public static LogMgr Instance()
    {
        if (m_Instance == null)
        {
            m_Instance = new LogMgr();
        }
        return m_Instance;
    }
    /// <summary>
    /// 发送信息
    /// </summary>
    public void SendLog(LogInterface log, SendLogResult sendLogResult, string SendFirstRunLogString, Action<string> sendSuccess, Action<LogInterface, SendLogResult> sendFail)
    {
        this.sendLogResult = sendLogResult;
        this.sign = SendFirstRunLogString;
        Success = sendSuccess;
        Fail = sendFail;
        // The log object travels as the work item state and is cast back in Send.
        System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(Send), log);
    }

    private void Send(object param)
    {
        // Any exception is swallowed, including one from a null Success callback, so in that case
        // neither callback runs.
        try
        {
            LogInterface _log = (LogInterface)param;
            string UrlAddress = ResourceUpdateManager.Instance.GetLogServerAddress();
            _log.init();
            string logValue = _log.getLogValue();
            StringBuilder sbBuilder = new StringBuilder();
            ResourceUpdateManager.Instance.ResLog(sbBuilder.Append("logValue:").Append(logValue).ToString());
            ResourceUpdateManager.Instance.ResLog("-----------------url" + UrlAddress);
            string result = RequestHttpPost(UrlAddress, logValue);
            // Only an empty response body counts as success. Any text takes the failure branch,
            // including the "-1" that RequestHttpPost returns on an exception.
            if (!string.IsNullOrEmpty(result))
            {
                Debug.Log("Send Log Fail, RequestHttpPost is empty or null.");
                sendLogResult.BlnSuccess = false;
                sendLogResult.Result = result;
                // The callback is copied before the fields are cleared, so a failure handler that
                // calls SendLog again can install new callbacks without them being wiped
                // afterwards.
                Action<LogInterface, SendLogResult> fail = Fail;
                Success = null;
                Fail = null;
                if (fail != null)
                    fail(_log, sendLogResult);
                return;
            }
            else
            {
                Debug.Log("Send Scusses!!!");
                sendLogResult.BlnSuccess = true;
                sendLogResult.Result = "Send Scusses!!!";
                // Receives the sign that was given to SendLog, such as the first-run key.
                Success(sign);
            }
            Success = null;
            Fail = null;
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// 向服务器端请求数据
    /// </summary>
    /// <param name="url">服务器接口url地址</param>
    /// <param name="content">post提交的数据</param>
    /// <returns></returns>
    public string RequestHttpPost(string url, string content)
    {
        HttpWebRequest request = null;
        HttpWebResponse response = null;

        try
        {
            request = (HttpWebRequest)WebRequest.Create(HttpUtil.ServerUrl(url));
            request.Method = "POST";
            request.ContentType = "application/json";
            request.Headers.Add("Accept-Encoding", "gzip");
            // A request that passes 5000 milliseconds ends in an exception and the "-1" result.
            request.Timeout = 5000;

            //初始化请求对象
            Stream writer = request.GetRequestStream();
            //请求编码数据
            byte[] dataBytes = new UTF8Encoding(false).GetBytes(content);
            //压缩数据
            GZipOutputStream stream = new GZipOutputStream(writer);
            stream.Write(dataBytes, 0, dataBytes.Length);
            stream.Flush();
            // Closing the gzip stream writes its trailer, and this must happen before GetResponse,
            // or the body sent is incomplete.
            stream.Close();
            writer.Close();

            //请求
            response = (HttpWebResponse)request.GetResponse();

            //响应结果
            Stream ReceiveAndSendStream2 = response.GetResponseStream();

            //转换编码格式
            StreamReader readerTemp = new StreamReader(ReceiveAndSendStream2, Encoding.UTF8);

            //Json数据
            string jsonDateResult = readerTemp.ReadToEnd();

            readerTemp.Close();
            ReceiveAndSendStream2.Close();

            return jsonDateResult;
        }
        catch (System.Exception e)
        {
            Debug.Log(e);
            return "-1";
        }
        finally
        {
            // Aborting and closing in finally releases the connection on both the success path and
            // the exception path.
            if (request != null)
                request.Abort();

            if (response != null)
                response.Close();
        }
    }
}
