using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;

/// <summary>
/// The game-server socket service: one component on a system object, reached through
/// MSocketService.Instance (set in Awake).
///
/// Sending: SendProBuf stamps the request with the next serial number (MPacketRequest.CreatRequestInfo),
/// remembers its callbacks under that serial, appends it to LPacketRequestList and lets
/// MSocketSendThread write the head of the list while the socket is connected; whatever could
/// not be sent yet goes out on a later Update.
///
/// Receiving: MUnitySocket reads reply frames on its own thread and queues them. Update, on the
/// main thread, takes each reply in order and
///   1. applies it to the client store (MPacketRespon.DoUpdate): every reply, pushes included;
///   2. for a reply to one of our requests (same SerialID): hides the wait bar if the request
///      showed it, shows its notices (ProtoRespon.PrintSysNotify) and calls the request's
///      callback, or on an error notice the error callback (the callback is then not called, and
///      the wait bar and click lock are lifted). Callbacks may be null.
/// A reply whose serial matches no request is a push and stops after step 1.
///
/// Errors: connect failures, a broken connection and send failures reach
/// MUserService.Instance.SocketError on the main thread. Close() is deliberate and reports
/// nothing. Connect's callbacks also run on the main thread.
/// </summary>
public class MSocketService : MonoBehaviour
{
    public static MSocketService Instance;

    /// <summary>
    /// Set by MSocketSendThread after each request written to the socket.
    /// </summary>
    public static bool IsSend = false;

    /// <summary>
    /// The current connection (null when closed).
    /// </summary>
    public MUnitySocket muSocket;

    /// <summary>
    /// Requests waiting to be written, oldest first. MSocketSendThread removes the head once it is
    /// written; a failed one stays until Close or Connect clears the list.
    /// </summary>
    public List<MPacketRequest> LPacketRequestList = new List<MPacketRequest>();

    private class RequestDeal
    {
        public NetEvent.DealProtoRespon dealRespon;
        public NetEvent.DealProtoErrorRespon dealError;
        public bool isShowWait;
    }

    private readonly Dictionary<int, RequestDeal> dicRequestDeal = new Dictionary<int, RequestDeal>();
    private readonly List<Action> listMainThread = new List<Action>();
    private MSocketSendThread sendThread;
    private int mainThreadId;
    // Bumped by Connect and Close so that late results of an older connection are dropped.
    private int connectVersion = 0;

    public void Awake()
    {
        Instance = this;
        mainThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public void OnDestroy()
    {
        if (Instance == this)
        {
            Close();
            Instance = null;
        }
    }

    public bool IsConnected
    {
        get { return muSocket != null && muSocket.IsConnected; }
    }

    #region connection

    /// <summary>
    /// Closes any open connection, clears the queue and opens a new connection to
    /// MUrl.SocketIP:MUrl.SocketPort on a worker thread. onOk or onError then runs on the main
    /// thread; a failure also reaches MUserService.SocketError (after onError).
    /// </summary>
    public void Connect(Action onOk, Action<Exception> onError)
    {
        Close();
        int version = connectVersion;
        string host = MUrl.SocketIP;
        int port = MUrl.SocketPort;
        MUnitySocket socket = new MUnitySocket();
        Debug.Log("Socket connect " + host + ":" + port);
        Thread thread = new Thread(() =>
        {
            try
            {
                socket.OnError = e => RunOnMainThread(() =>
                {
                    if (version == connectVersion && socket == muSocket)
                    {
                        OnSocketError(e);
                    }
                });
                socket.Connect(host, port);
                RunOnMainThread(() =>
                {
                    if (version != connectVersion)
                    {
                        socket.Close();
                        return;
                    }
                    muSocket = socket;
                    sendThread = new MSocketSendThread(this);
                    Debug.Log("Socket connected " + host + ":" + port);
                    if (onOk != null)
                    {
                        onOk();
                    }
                    FlushSend();
                });
            }
            catch (Exception e)
            {
                RunOnMainThread(() =>
                {
                    if (version != connectVersion)
                    {
                        return;
                    }
                    Debug.Log("Socket connect failed: " + e.Message);
                    if (onError != null)
                    {
                        onError(e);
                    }
                    ReportSocketError(e);
                });
            }
        });
        thread.IsBackground = true;
        thread.Name = "MSocketService.Connect";
        thread.Start();
    }

    /// <summary>
    /// Closes the connection and forgets every queued request and every pending callback, so
    /// nothing of the old session is sent on, or answered from, a new one. Reports no error.
    /// </summary>
    public void Close()
    {
        connectVersion++;
        DropSocket();
        LPacketRequestList.Clear();
        dicRequestDeal.Clear();
    }

    /// <summary>
    /// A request could not be written (called by MSocketSendThread, which then asks MUserService
    /// to reconnect). The connection is given up and the error reported.
    /// </summary>
    public void SendError(Exception e)
    {
        if (!IsMainThread)
        {
            int version = connectVersion;
            RunOnMainThread(() =>
            {
                if (version == connectVersion)
                {
                    SendError(e);
                }
            });
            return;
        }
        Debug.Log("Socket send error: " + e.Message);
        DropSocket();
        ReportSocketError(e);
    }

    private void OnSocketError(Exception e)
    {
        Debug.Log("Socket error: " + e.Message);
        DropSocket();
        ReportSocketError(e);
    }

    private void DropSocket()
    {
        if (muSocket != null)
        {
            muSocket.OnError = null;
            muSocket.Close();
            muSocket = null;
        }
        sendThread = null;
    }

    private void ReportSocketError(Exception e)
    {
        if (MUserService.Instance != null)
        {
            MUserService.Instance.SocketError(e);
        }
    }

    #endregion

    #region sending

    /// <summary>
    /// Sends a request and shows the wait bar until its reply.
    /// </summary>
    public void SendProBuf(ProtoRequest request, NetEvent.DealProtoRespon dealRespon)
    {
        AddRequest(request, dealRespon, null, true, null);
    }

    /// <summary>
    /// Sends a request; isShowWait says whether the wait bar shows until the reply.
    /// </summary>
    public void SendProBuf(ProtoRequest request, NetEvent.DealProtoRespon dealRespon, bool isShowWait)
    {
        AddRequest(request, dealRespon, null, isShowWait, null);
    }

    /// <summary>
    /// Sends a request; isShowWait says whether the wait bar shows, with waitText on it.
    /// </summary>
    public void SendProBuf(ProtoRequest request, NetEvent.DealProtoRespon dealRespon, bool isShowWait, string waitText)
    {
        AddRequest(request, dealRespon, null, isShowWait, waitText);
    }

    /// <summary>
    /// Sends a request with the wait bar; a reply carrying an error notice goes to dealError
    /// instead of dealRespon.
    /// </summary>
    public void SendProBuf(ProtoRequest request, NetEvent.DealProtoRespon dealRespon, NetEvent.DealProtoErrorRespon dealError)
    {
        AddRequest(request, dealRespon, dealError, true, null);
    }

    /// <summary>
    /// Sends a request that is only a command id.
    /// </summary>
    public void SendCMCRequest(int cmd, NetEvent.DealProtoRespon dealRespon)
    {
        SendProBuf(ProtoRequest.CreatBaseRequest(cmd), dealRespon);
    }

    private void AddRequest(ProtoRequest request, NetEvent.DealProtoRespon dealRespon, NetEvent.DealProtoErrorRespon dealError, bool isShowWait, string waitText)
    {
        if (request == null)
        {
            return;
        }
        MPacketRequest packet = MPacketRequest.CreatRequestInfo(request);
        RequestDeal deal = new RequestDeal();
        deal.dealRespon = dealRespon;
        deal.dealError = dealError;
        deal.isShowWait = isShowWait;
        dicRequestDeal[packet.SerialID] = deal;
        LPacketRequestList.Add(packet);
        if (isShowWait && UIFactory.Instance != null)
        {
            if (string.IsNullOrEmpty(waitText))
            {
                UIFactory.Instance.ShowWaitBar();
            }
            else
            {
                UIFactory.Instance.ShowWaitBar(waitText);
            }
        }
        FlushSend();
    }

    /// <summary>
    /// Writes queued requests while connected; stops at the first failure (the request stays at
    /// the head, and MSocketSendThread has already reported it).
    /// </summary>
    private void FlushSend()
    {
        if (!IsMainThread)
        {
            return;
        }
        while (LPacketRequestList.Count > 0 && sendThread != null && IsConnected)
        {
            int count = LPacketRequestList.Count;
            sendThread.Send();
            if (LPacketRequestList.Count >= count)
            {
                break;
            }
        }
    }

    public void SendRankListRequest(int idRank, int nums, NetEvent.DealProtoRespon dealRespon)
    {
        RankListRequest request = new RankListRequest();
        request.IDRank = idRank;
        request.Nums = nums;
        request.ProtoCMD = CommandID.RankListRequest;
        SendProBuf(request, dealRespon);
    }

    public void SendCleanCDRequest(int idType, string propValue, NetEvent.DealProtoRespon dealRespon)
    {
        CleanCDRequest request = new CleanCDRequest();
        request.IDType = idType;
        request.PropValue = propValue;
        request.ProtoCMD = CommandID.CleanCD;
        SendProBuf(request, dealRespon);
    }

    /// <summary>
    /// Starts (or acts in) an activity; mapId, when not 0, becomes the map of the fight that
    /// follows (HuoDongStartRequest.MapID, client side only).
    /// </summary>
    public void SendHuoDonBettleStart(int idHuoDong, string probValue, int mapId, NetEvent.DealProtoRespon dealRespon)
    {
        if (mapId != 0)
        {
            HuoDongStartRequest.MapID = mapId;
        }
        HuoDongStartRequest request = new HuoDongStartRequest();
        request.IDHuoDong = idHuoDong;
        request.ProbValue = probValue;
        request.ProtoCMD = CommandID.HuoDongStartRequest;
        SendProBuf(request, dealRespon);
    }

    /// <summary>
    /// action: 1 add, 2 delete, 3 send a gift, 4 send gifts to all.
    /// </summary>
    public void SendFriendOperationRequest(long idPlayer, int action, string namePlayer, string desc, NetEvent.DealProtoRespon dealRespon)
    {
        FriendsOperationRequest request = new FriendsOperationRequest();
        request.IDPlayer = idPlayer;
        request.ActionFriends = action;
        request.NamePlayer = namePlayer;
        request.Desc = desc;
        request.ProtoCMD = CommandID.FriendsOptionRequest;
        SendProBuf(request, dealRespon);
    }

    /// <summary>
    /// Takes a gift ("0": all of them).
    /// </summary>
    public void SendFriendGiftsGetRequest(string uidGifts, NetEvent.DealProtoRespon dealRespon)
    {
        FriendsGetGiftsRequest request = new FriendsGetGiftsRequest();
        request.UIDGifts = uidGifts;
        request.ProtoCMD = CommandID.FriendsGiftsGetRequest;
        SendProBuf(request, dealRespon);
    }

    public void SendChatListRequest(int channel, NetEvent.DealProtoRespon dealRespon)
    {
        ChatListRequest request = new ChatListRequest();
        request.Channel = channel;
        request.ProtoCMD = CommandID.ChatListRequest;
        SendProBuf(request, dealRespon);
    }

    public void SendLuckListRequest(uint idLucky, NetEvent.DealProtoRespon dealRespon)
    {
        HDLuckyPlayerListRequest request = new HDLuckyPlayerListRequest();
        request.IDLucky = (int)idLucky;
        request.ProtoCMD = CommandID.HDLuckyPlayerListRequest;
        SendProBuf(request, dealRespon);
    }

    public void SendItemUseRequest(int idItem, int nums, NetEvent.DealProtoRespon dealRespon)
    {
        ItemUseRequest request = new ItemUseRequest();
        request.IDItem = idItem;
        request.Nums = nums;
        request.ProtoCMD = CommandID.ItemUseRequest;
        SendProBuf(request, dealRespon);
    }

    #endregion

    #region main thread

    private bool IsMainThread
    {
        get { return Thread.CurrentThread.ManagedThreadId == mainThreadId; }
    }

    private void RunOnMainThread(Action action)
    {
        lock (listMainThread)
        {
            listMainThread.Add(action);
        }
    }

    public void Update()
    {
        // Connection results and errors first, then the replies, then whatever is still queued.
        Action[] actions = null;
        lock (listMainThread)
        {
            if (listMainThread.Count > 0)
            {
                actions = listMainThread.ToArray();
                listMainThread.Clear();
            }
        }
        if (actions != null)
        {
            foreach (Action action in actions)
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        MUnitySocket socket = muSocket;
        MPacketRespon respon;
        while (socket != null && socket == muSocket && socket.TryGetRespon(out respon))
        {
            DealRespon(respon);
        }

        FlushSend();
    }

    private void DealRespon(MPacketRespon respon)
    {
        if (respon == null || respon.ProtoRespon == null)
        {
            return;
        }
        try
        {
            respon.DoUpdate();
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }

        RequestDeal deal;
        if (!dicRequestDeal.TryGetValue(respon.SerialID, out deal))
        {
            // A push: nothing asked for it.
            return;
        }
        dicRequestDeal.Remove(respon.SerialID);

        if (deal.isShowWait && UIFactory.Instance != null)
        {
            UIFactory.Instance.HiddenWaitBar();
        }
        try
        {
            bool isOk = respon.ProtoRespon.PrintSysNotify();
            if (isOk)
            {
                if (deal.dealRespon != null)
                {
                    deal.dealRespon(respon);
                }
            }
            else
            {
                if (!deal.isShowWait && UIFactory.Instance != null)
                {
                    // The handler that would lift the wait bar and click lock is not called.
                    UIFactory.Instance.HiddenWaitBar();
                }
                if (deal.dealError != null)
                {
                    deal.dealError(respon);
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    #endregion
}
