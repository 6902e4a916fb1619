/*
 * Sends the request at the head of the service's LPacketRequestList. On success it removes that
 * request and sets IsSend. On an exception it reports the error to the service and asks the user
 * service to reconnect.
 */
using System;

using System.Threading;
using UnityEngine;
using System.Security.Cryptography;


using MSocket.Type;

public class MSocketSendThread
{
    /// <summary>
    /// socket服务
    /// </summary>
    MUnitySocket muSocket;


    MSocketService socketService;

    Thread threadPost;

    public MSocketSendThread(MSocketService socketService)
    {
        this.socketService = socketService;
        this.muSocket = socketService.muSocket;
    }
    /// <summary>
    /// 发送线程
    /// </summary>
    public void Send()
    {
        this.SendRequest();
    }

    public void SendRequest()
    {
        try
        {
            // An empty list throws here and takes the error and reconnect path.
            muSocket.Send(this.socketService.LPacketRequestList[0]);
            

            // The packet is removed only after Send returns, so a failed send leaves it at the
            // head of the queue.
            this.socketService.LPacketRequestList.RemoveAt(0);
            MSocketService.IsSend = true;
        }
        catch (Exception e)
        {
            Debug.Log("Send Error:" + e.Message);
            this.socketService.SendError(e);
            MUserService.Instance.ReConnect();
        }
    }
}
