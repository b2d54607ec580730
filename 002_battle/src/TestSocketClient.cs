/*
 * Test client for a persistent TCP connection that frames each message with a two-byte length
 * header. Send builds the framed packet and queues it; a send thread takes packets from that queue
 * and writes them to the socket. A receive thread reads each header and body and queues the
 * complete payload for GetPacket to poll, and each queue has its own lock. Connect starts both
 * threads; a closed peer, a receive error, a send that writes nothing, or an oversized or empty
 * incoming packet leads to Close, which shuts the socket, clears both queues and aborts the
 * threads.
 */
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;
using System;
using UnityEngine;

/*
 * 测试所用，用于客户端的长连接
 */
public class TestSocketClient
{
    /// <summary>
    /// 套接字
    /// </summary>
    private Socket m_Socket;
    /// <summary>
    /// 发送线程
    /// </summary>
    Thread m_SendThread = null;
    /// <summary>
    /// 接受线程
    /// </summary>
    Thread m_RecvThread = null;
    /// <summary>
    /// 接收缓冲区
    /// </summary>
    private byte[] m_RecvBuff = new byte[5120];
    /// <summary>
    /// 接收数据队列
    /// </summary>
    List<byte[]> m_RecvBuffQueue = new List<byte[]>();
    /// <summary>
    /// 发送数据队列
    /// </summary>
    List<byte[]> m_SendBuffQueue = new List<byte[]>();
    /// <summary>
    /// 获取数据锁
    /// </summary>
    object m_RecvLocker = new object();
    /// <summary>
    /// 发送数据锁
    /// </summary>
    object m_SendLocker = new object();
    /// <summary>
    /// 包头大小
    /// </summary>
    int packet_head_size = 2;

    /// <summary>
    /// Removes and returns the oldest queued payload, or null when none is waiting, so a caller can
    /// poll until it gets null to drain the queue.
    /// </summary>
    public byte[] GetPacket()
    {
        byte[] buff = null;
        lock (m_RecvLocker)
        {
            if (m_RecvBuffQueue.Count > 0)
            {
                buff = m_RecvBuffQueue[0];
                m_RecvBuffQueue.RemoveAt(0);
            }
        }
        return buff;
    }
    /// <summary>
    /// 发送数据
    /// </summary>
    public void Send(byte[] pBuff, int nBufLen)
    {
        // The int length is cast to ushort, which keeps only its low 16 bits, so lengths must stay
        // within 0 to 65535; for example, 70000 would become 4464.
        Send(pBuff, (ushort)nBufLen);
    }

    public void Send(byte[] pBuff, ushort nBufLen)
    {
        // A zero length queues nothing; as a ushort, the length cannot be negative.
        if (nBufLen <= 0)
            return;

        // The framed packet is two header bytes followed by the payload, so a 16-byte payload
        // gives an 18-byte packet.
        byte[] data = new byte[nBufLen + packet_head_size];
        // GetBytes on a ushort yields exactly two bytes in the machine's byte order, which matches
        // packet_head_size and the ToInt16 read on the receive side.
        byte[] packetSize = BitConverter.GetBytes(nBufLen);

        System.Buffer.BlockCopy(packetSize, 0, data, 0, packet_head_size);
        System.Buffer.BlockCopy(pBuff, 0, data, packet_head_size, nBufLen);

        // The lock stops the send thread from removing an item while this one is added.
        lock (m_SendLocker)
        {
            m_SendBuffQueue.Add(data);
        }
    }
    /// <summary>
    /// 连接
    /// </summary>
    public bool Connect(string strHost, int nPort)
    {
        // Reconnecting first tears down the previous socket, its queues and its threads.
        if (m_Socket != null)
            Close();

        // IPAddress.Parse accepts only a numeric address and throws for a host name; that error,
        // like a socket Connect error, reaches the caller, so whenever this method returns, it
        // returns true.
        IPAddress ip = IPAddress.Parse(strHost);
        IPEndPoint ipEp = new IPEndPoint(ip, nPort);
        // IPv4 TCP socket; Connect blocks until the connection is made or fails.
        m_Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        m_Socket.Connect(ipEp);

        // The threads start only after the socket is connected, because both loops use m_Socket
        // right away.
        m_SendThread = new Thread(SendThread);
        m_RecvThread = new Thread(RecvThread);
        m_SendThread.Start();
        m_RecvThread.Start();
        return true;
    }
    /// <summary>
    /// 关闭连接
    /// </summary>
    public void Close()
    {
        // Shutdown and Close run only while the socket reports Connected; in either case the field
        // is set to null, so IsOpen then returns false.
        if (m_Socket != null)
        {
            if (m_Socket.Connected)
            {
                m_Socket.Shutdown(SocketShutdown.Both);
                m_Socket.Close();
            }
            m_Socket = null;
        }

        // The queues are cleared, so packets not yet sent and payloads not yet read are dropped.
        m_RecvBuffQueue.Clear();
        m_SendBuffQueue.Clear();

        if (m_SendThread != null)
        {
            m_SendThread.Abort();
            m_SendThread = null;
        }
        if (m_RecvThread != null)
        {
            m_RecvThread.Abort();
            m_RecvThread = null;
        }
    }
    /// <summary>
    /// 是否连接
    /// </summary>
    public bool IsOpen()
    {
        // Socket.Connected reflects the state as of the socket's last operation, so a peer that
        // has dropped can still read as open until a send or receive fails.
        if (m_Socket == null || !m_Socket.Connected)
            return false;
        return true;
    }
    /// <summary>
    /// 接收数据
    /// </summary>
    private void RecvThread()
    {
        while (true)
        {
            int nPacketSize = 0;
            int nRecvCount = 0;
            try
            {
                // Reads the two-byte length header into the start of the shared receive buffer; a
                // closed connection before the header is complete ends the connection.
                int nHeadRead = 0;
                do
                {
                    nRecvCount = m_Socket.Receive(m_RecvBuff, nHeadRead, packet_head_size - nHeadRead, SocketFlags.None);//循环获取头部为packet_head_size的数据
                    nHeadRead += nRecvCount;
                } while (nRecvCount > 0 && nHeadRead < packet_head_size);
                // A short header means Receive returned 0, because the peer closed, before both
                // header bytes arrived.
                if (nHeadRead != packet_head_size || nPacketSize < 0)
                {
                    Close();
                    break;
                }
            }
            catch (System.Exception)
            {
                Close();
                break;
            }


            // Reads the length as a signed 16-bit value from the first two bytes; for example,
            // bytes 0x10 0x00 give 16 on a little-endian machine.
            nPacketSize = BitConverter.ToInt16(m_RecvBuff, 0);
            // Payloads must be under 5020 bytes (the 5120-byte buffer minus 100); a larger length
            // closes the connection before any body byte is written into m_RecvBuff.
            if (nPacketSize >= m_RecvBuff.Length - 100)
            {
                Debug.LogError("nPacketSize >= m_RecvBuff.Length - 100, " + nPacketSize);
                Close();
                break;
            }

            try
            {
                int nOffset = 0;
                nRecvCount = 0;
                while (nRecvCount != nPacketSize) //循环获取指定长度的数据，直到收满
                {
                    // A new array one byte longer than the payload is created on each pass, and
                    // only its first nOffset bytes are used.
                    byte[] tempBuff = new byte[nPacketSize + 1];
                    // Asks for at most the bytes still missing, so a read never runs into the next
                    // packet's header.
                    nOffset = m_Socket.Receive(tempBuff, nPacketSize - nRecvCount, SocketFlags.None);
                    if (nOffset > 0)
                    {
                        // Body bytes are copied from the start of m_RecvBuff onward, overwriting
                        // the header, whose value is already held in nPacketSize.
                        System.Buffer.BlockCopy(tempBuff, 0, m_RecvBuff, nRecvCount, nOffset);
                        nRecvCount += nOffset;
                    }
                    else
                    {
                        // Receive returned 0, meaning the peer closed the connection partway
                        // through the body.
                        Close();
                        return;
                    }
                }
            }
            catch (System.Exception)
            {
                Close();
                break;
            }

            // A zero-length packet fails the nRecvCount > 0 check and closes the connection; Send
            // likewise never queues an empty payload.
            if (nRecvCount == nPacketSize && nRecvCount > 0)
            {
                // The payload is copied out because m_RecvBuff is reused for the next packet.
                byte[] pBuff = new byte[nPacketSize];
                System.Buffer.BlockCopy(m_RecvBuff, 0, pBuff, 0, nPacketSize);
                lock (m_RecvLocker)
                {
                    m_RecvBuffQueue.Add(pBuff);
                }
            }
            else
            {
                Close();
                break;
            }
        }
    }

    /// <summary>
    /// 发送数据
    /// </summary>
    private void SendThread()
    {
        while (true)
        {
            byte[] buff = null;
            lock (m_SendLocker)
            {
                // The oldest packet is taken first, under the same lock that Send uses.
                if (m_SendBuffQueue.Count > 0)
                {
                    buff = m_SendBuffQueue[0];
                    m_SendBuffQueue.RemoveAt(0);
                }
            }
            if (buff != null)
            {
                int nSendLen = 0;
                // Socket.Send may write only part of the buffer, so this loop resumes from
                // nSendLen until every byte is out; for example, an 18-byte packet may go as 10
                // bytes and then 8.
                while (true)
                {
                    int nCount = m_Socket.Send(buff, nSendLen, buff.Length - nSendLen, SocketFlags.None);
                    if (nCount > 0)
                    {
                        nSendLen += nCount;
                        if (nSendLen >= buff.Length)
                            break;
                    }
                    else
                    {
                        // A send that writes no bytes closes the connection and ends this thread's
                        // loop.
                        Close();
                        return;
                    }
                }
            }
            else
            {
                // This is the polling interval while the queue is empty, so a newly queued packet
                // can wait about 20 ms before it is sent.
                Thread.Sleep(20);
            }
        }
    }
}
