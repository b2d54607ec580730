/*
 * Wraps a TestSocketClient and dispatches incoming packets by command id. This is not a
 * MonoBehaviour, so its owner must call Update. Update pulls raw packets, deserializes each as a
 * protobuf Response, and passes its serialized_content to the handler registered through RegEvent.
 * ConnectServer, Send and IsOpen forward to the socket, and OnDestroy drops all handlers and
 * closes the socket.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using response;


public class TestMsgHandler
{
    public delegate void HandleFuncDelegate(TestMsgHandler msgHandler, int nMsgId, byte[] MsgData);


    HandleFuncDelegate m_AllEventFunc;
    TestSocketClient m_Socket = new TestSocketClient();
    byte[] m_RecvBuff = new byte[1024 * 5];
    Hashtable m_FuncMap = new Hashtable();

    public string accountId = string.Empty;

    public int index;
    public bool isLogin;
    public bool isT;
    public bool isPf;
    public bool isPfSocc;
    public bool iszbLogin;
    public bool userIdKey;
    public bool IsOpen()
    {
        return m_Socket.IsOpen();
    }


    /// <summary>
    /// Returns null whether Connect reports true or false; a string, the exception's message, comes
    /// back only when Connect throws.
    /// </summary>
    public string ConnectServer(string strHost, int nPort)
    {
        try
        {
            if (m_Socket.Connect(strHost, nPort))
                return null;
        }
        catch (System.Exception e)
        {

            return e.Message;
        }
        return null;
    }


    public void Send(byte[] pBuffer, int nBufferLen)
    {
        m_Socket.Send(pBuffer, nBufferLen);
    }


    public void OnDestroy()
    {
        m_FuncMap.Clear();
        m_Socket.Close();
    }


    public void Start()
    {

    }


    public void Update()
    {
        // Drains at most 50 packets per call; any further packets are left for the next call.
        for (int i = 0; i < 50; i++)
        {


            byte[] pPacketData = m_Socket.GetPacket();
            if (pPacketData == null)
                break;

            Response pMsg = ProtobufHelper.DeSerialize<Response>(pPacketData);
            int nMsgId = (int)(pMsg.header.command);
            Debug.Log("收到协议数据,id为:" + nMsgId + ",长度为:" + pPacketData.Length);
            if (m_FuncMap.ContainsKey(nMsgId))
            {
                HandleFuncDelegate pFunc = (HandleFuncDelegate)(m_FuncMap[nMsgId]);
                pFunc(this, nMsgId, pMsg.serialized_content);
                // The catch-all handler runs only after a registered handler, so an id with no
                // RegEvent entry reaches neither.
                if (m_AllEventFunc != null)
                    m_AllEventFunc(this, nMsgId, pMsg.serialized_content);

            }

        }
    }
  

    public void RegEvent(int nMsgId, HandleFuncDelegate func)
    {
        // Hashtable.Add throws ArgumentException if the id is already registered, so call
        // RemoveEvent first to replace a handler.
        m_FuncMap.Add(nMsgId, func);
    }

    public void RegAllEvent(HandleFuncDelegate func)
    {
        m_AllEventFunc = func;
    }

    public void RemoveEvent(int nMsgId)
    {
        m_FuncMap.Remove(nMsgId);
    }

    public void RemoveAllEvent()
    {
        m_FuncMap.Clear();
    }




}
