using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using MSocket.Type;

/// <summary>
/// The TCP connection to the game server. Both directions carry frames of
/// [int32 little-endian body length][body]: requests are written as MPacketRequest.SendData
/// (which already holds the prefix), replies are read on a worker thread, one ProtoRespon body per
/// frame, and queued for the main thread (TryGetRespon). Connect and Send block the caller; Send
/// throws when the connection is gone, which MSocketSendThread expects.
/// </summary>
public class MUnitySocket
{
    /// <summary>
    /// Largest reply body accepted; a bigger length means the stream is out of step.
    /// </summary>
    public const int MaxFrameLength = 16 * 1024 * 1024;

    public int ConnectTimeout = 10000;

    private TcpClient tcpClient;
    private NetworkStream netStream;
    private Thread threadReceive;
    private readonly object lockSend = new object();
    private readonly Queue<MPacketRespon> queueRespon = new Queue<MPacketRespon>();
    private volatile bool isClosed = false;

    /// <summary>
    /// Called once, on the receive thread, when the connection fails or the server closes it.
    /// Not called for Close().
    /// </summary>
    public Action<Exception> OnError;

    public bool IsConnected
    {
        get { return !isClosed && tcpClient != null && tcpClient.Connected; }
    }

    /// <summary>
    /// Opens the connection and starts the receive loop. Throws on failure or after ConnectTimeout
    /// milliseconds.
    /// </summary>
    public void Connect(string host, int port)
    {
        tcpClient = new TcpClient();
        tcpClient.NoDelay = true;
        try
        {
            System.Threading.Tasks.Task task = tcpClient.ConnectAsync(host, port);
            if (!task.Wait(ConnectTimeout))
            {
                throw new TimeoutException("Connect " + host + ":" + port + " timed out");
            }
        }
        catch (AggregateException e)
        {
            tcpClient.Close();
            throw e.InnerException ?? e;
        }
        catch (Exception)
        {
            tcpClient.Close();
            throw;
        }
        if (isClosed)
        {
            tcpClient.Close();
            throw new IOException("socket closed while connecting");
        }
        netStream = tcpClient.GetStream();
        threadReceive = new Thread(new ThreadStart(ReceiveLoop));
        threadReceive.IsBackground = true;
        threadReceive.Name = "MUnitySocket.Receive";
        threadReceive.Start();
    }

    /// <summary>
    /// Writes one request frame.
    /// </summary>
    public void Send(MPacketRequest request)
    {
        byte[] data = request.SendData;
        lock (lockSend)
        {
            if (!IsConnected || netStream == null)
            {
                throw new IOException("socket is not connected");
            }
            netStream.Write(data, 0, data.Length);
            netStream.Flush();
        }
    }

    /// <summary>
    /// The next reply read from the server, in arrival order.
    /// </summary>
    public bool TryGetRespon(out MPacketRespon respon)
    {
        lock (queueRespon)
        {
            if (queueRespon.Count > 0)
            {
                respon = queueRespon.Dequeue();
                return true;
            }
        }
        respon = null;
        return false;
    }

    public void Close()
    {
        if (isClosed)
        {
            return;
        }
        isClosed = true;
        CloseClient();
    }

    private void CloseClient()
    {
        try
        {
            if (netStream != null)
            {
                netStream.Close();
            }
            if (tcpClient != null)
            {
                tcpClient.Close();
            }
        }
        catch (Exception)
        {
        }
    }

    private void ReceiveLoop()
    {
        byte[] head = new byte[4];
        try
        {
            while (!isClosed)
            {
                ReadFully(head, 4);
                int len = TypeConvert.getInt(head, false);
                if (len < 0 || len > MaxFrameLength)
                {
                    throw new InvalidDataException("bad frame length " + len);
                }
                byte[] body = new byte[len];
                ReadFully(body, len);
                MPacketRespon respon;
                try
                {
                    respon = MPacketRespon.CreatResponInfo(body, len);
                }
                catch (Exception e)
                {
                    // The frame boundary is intact, so only this reply is lost.
                    Debug.LogError("Socket reply not readable (" + len + " bytes): " + e.Message);
                    continue;
                }
                lock (queueRespon)
                {
                    queueRespon.Enqueue(respon);
                }
            }
        }
        catch (Exception e)
        {
            if (!isClosed)
            {
                isClosed = true;
                CloseClient();
                Action<Exception> onError = OnError;
                if (onError != null)
                {
                    onError(e);
                }
            }
        }
    }

    private void ReadFully(byte[] buffer, int count)
    {
        int offset = 0;
        while (offset < count)
        {
            int n = netStream.Read(buffer, offset, count - offset);
            if (n <= 0)
            {
                throw new EndOfStreamException("connection closed by the server");
            }
            offset += n;
        }
    }
}
