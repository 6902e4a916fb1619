/*
 * Runs the client's account login and game-server connection as a singleton component. HTTP
 * requests to the backend return credentials and a server list; a socket connect then sends a
 * connect request, and its response leads to a player-login request that opens the game UI or a
 * scripted first battle. Connection work is queued by storing a Status value in statusService, and
 * Update acts on it each frame, most cases dropping back to IDle so the action runs once. The
 * IsReConnect and isIgronError flags decide whether a connect response counts as a reconnect and
 * whether the next socket error is dropped. Instance is only set in Awake.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Ghost.Http;
//网络服务
public class MUserService : MNetBehaviour {
	/// <summary>
	/// Set true by DemoBattle and false by FirstBettle, both of which then load the same
	/// first-level data.
	/// </summary>
	public bool isDemoBattle = false;
	//网络状态
	public Status statusService;

	//是否连接
	public bool IsConnected = false;
	//网络错误忽略
	private bool isIgronError=false;
	//socket 异常
	public Exception expSocket;

	//是否重连
	public bool IsReConnect = false;
	// 战稳中显示
	public bool IsBettleShow ;
	//是否第一次登录
	public bool IsFirstLogin;
		
	static public bool IsFirstStart = true;
	//登录回调
	private NetEvent.LoginCompletedDelegate loginCompleted; 
	
	/// <summary>
	/// Credentials from the last UserLogin call; OnDealLoginCurrent and SaveUserInfo copy them into
	/// UserConfig once the backend answers.
	/// </summary>
	private string UserName = string.Empty;
	private string UserPwd = string.Empty;
    //文字接入MSEED用户名和密码
    private string mUserName_MSEED = string.Empty;
    /// <summary>
    /// Kept until OnDealSdkLoginMSEED runs, and only then written to UserConfig.
    /// </summary>
    private string mUserPwd_MSEED = string.Empty;

	/// <summary>
	/// Null until the first UpdateServer call, which rebuilds it; every element is an MServerInfo
	/// stored as object.
	/// </summary>
	public List<object> ListServerInfo;

	//-------频道登录
	public override void NetError (Exception e)
	{
	}

	/// <summary>
	/// NetError, NetFail and TimeOut have empty bodies, so none of them changes statusService;
	/// status changes come from SocketError, ReConnect and the setters below.
	/// </summary>
	public override void NetFail (string msg)
	{
	}

	public override void TimeOut ()
	{
	}

	/// <summary>
	/// If the account panel is open, it resets that screen directly and returns without touching
	/// the status. Otherwise it queues SdkLoginOut, and the actual teardown runs in Update.
	/// </summary>
	public void SdkLoginOut(){
		MUIPanel PanelAccount = UIFactory.Instance.GetPanel("PanelAccount");
		if(PanelAccount != null && PanelAccount.active)
		{
			UIFactory.Instance.DestoryPanel("PanelServerList");
			UIFactory.Instance.DestoryPanel("PanelSystemSet");

            UserConfig.ClearUUID();

			MUIAccountPanel panelAccount = PanelAccount.GetComponent<MUIAccountPanel>();

			//更新事件
            if (SelmelinUI.BVersion == UIPropties.VersionChannel.PPS
                || SelmelinUI.BVersion == UIPropties.VersionChannel.BDYX
                || SelmelinUI.BVersion == UIPropties.VersionChannel.YK
                || SelmelinUI.BVersion == UIPropties.VersionChannel.OPPO
                || SelmelinUI.BVersion == UIPropties.VersionChannel.XM
                || SelmelinUI.BVersion == UIPropties.VersionChannel.TTYY
                || SelmelinUI.BVersion == UIPropties.VersionChannel.QQL
                || SelmelinUI.BVersion == UIPropties.VersionChannel.SZLB
                )
			{
				// The second argument is autoLogin, as StartUpdateUserInfo shows, so the listed
				// channels log in again automatically.
				panelAccount.StartUpdate(false,true);
			}else{
				panelAccount.StartUpdate(false,false);
			}
			return;
		}
		if(UIStartApp.Instance.IsDebug){
			UIFactory.Instance.FloatTipOk("SdkLoginOut1",false);
		}
		// If a logout is already queued, it returns before the second debug tip; the teardown
		// still runs only once.
		if(statusService==Status.SdkLoginOut)
			return;
		if(UIStartApp.Instance.IsDebug){
			UIFactory.Instance.FloatTipOk("SdkLoginOut2",false);
		}
		SetStatus(Status.SdkLoginOut);
	}

	//ShowCover
	public void ShowCover(bool IsUpdateUser,bool IsShowLogin,bool IsAutoLogin)
	{
		// Creates the background and account panels before clearing cached data, so
		// StartUpdateUserInfo can find PanelAccount.
		UIFactory.Instance.InitPanel("PanelMainFrameBG");
		UIFactory.Instance.InitPanel("PanelAccount");
		//清除数据
		MDBFactory.Instance.ClearBagData();
		MDBFactory.Instance.ClearData();
		//-----更新登陆界面
		if(IsUpdateUser)
			StartUpdateUserInfo(IsShowLogin,IsAutoLogin);
	}
	//更新用户数据
	public void StartUpdateUserInfo(bool isLogin,bool autoLogin)
	{
		MUIAccountPanel panelAccount = UIFactory.Instance.GetPanel(
			"PanelAccount").GetComponent<MUIAccountPanel>();
		panelAccount.StartUpdate(isLogin,autoLogin);
	}
	//--------CP方面规范
	public void PlayerLogin(){
		// Clearing IsReConnect makes DealFirstRespon treat the coming connect response as a first
		// login, not a reconnect.
		IsReConnect = false;
		SetStatus(Status.ConnectSocket);
		//只需要最终连接到服务器，然后发起socket登录标志即可
	}

	/// <summary>
	/// Acts on statusService once per frame. InitGame keeps its status and does nothing.
	/// ReConnectSocket moves to ConnectSocket, so the connect happens on the next frame. The other
	/// action cases set IDle after their work.
	/// </summary>
	void Update()
	{
		switch(statusService)	{
		case Status.IDle:
			break;
		case Status.ReConnectConfirm:
			// With IsReConnect true, further ReConnect calls return at once while the dialog is
			// open. Confirm goes to ConfirmReConnect, and cancel goes to QuitToCover.
			IsReConnect = true;
			UIFactory.Instance.AlertConfirmInfo(
				Txt.GetString("NetError0"), Txt.GetString("NetError3"),
				Txt.GetString("NetError1"), Txt.GetString("NetError6"),
				ConfirmReConnect,QuitToCover);
			UIFactory.Instance.HiddenWaitBar();
			IDle();
			break;
		case Status.ReConnectSocket:
			MDebug.Log("ReConnectSocket----------------");
			IsReConnect = true;
			SetStatus(Status.ConnectSocket);
			UIFactory.Instance.ShowWaitBar(Txt.GetString("ReConnecting"));
			break;
		// Setting IDle right after Connect keeps the next frame from calling Connect again.
		case Status.ConnectSocket:
			UnityEngine.Debug.Log("ConnectSocket..........");
			UIFactory.Instance.ShowWaitBar(Txt.GetString("Connecting"));
			ConnectSocket();
			IDle();
			break;
		case Status.SocketLogin:
			SocketLogin();
			IDle();
			break;
		case Status.RequestData:

			IDle();break;
		case Status.InitGame:
			break;
            //---强制重连
        case Status.ForceConnect:
            // Clearing IsReConnect lets ReConnect get past its first check; from this state it
            // always ends in ReConnectConfirm or IDle.
            IsReConnect = false;
            ReConnect();
            break;
		// ReConnect moves the state to ReConnectConfirm or IDle; if it leaves the state at
		// SocketError (IsReConnect is true), the case goes IDle so it runs only once.
		case Status.SocketError:
			Debug.Log("SocketError232323222222222222....");
			// SocketError stores the exception before it sets this status.
			Debug.Log(expSocket.Message);
			UIFactory.Instance.OnNetError();
			Instance.ReConnect();
			if(statusService == Status.SocketError)
				IDle();
			//重连
			break;
		//--退出登录
		case Status.SdkLoginOut:
			if(UIStartApp.Instance.IsDebug){
				UIFactory.Instance.FloatTipOk("SdkLoginOut3",false);
			}
			MDebug.Log("SdkLoginOut......................................1111");
			// Any exception from closing the battle or the map is swallowed, so the rest of the
			// logout still runs.
			try{
				//--销毁战斗
				Game.Instance.CloseBossBattle();
				//--销毁地图
				Game.Instance.DestoryMainScreenMap();
			}catch(Exception){
				
			}
			MDebug.Log("SdkLoginOut......................................");
			if(UIStartApp.Instance.IsDebug){
				UIFactory.Instance.FloatTipOk("SdkLoginOut4",false);
			}
			//销毁session
            UserConfig.ClearUUID();
			UIFactory.Instance.DestroyAllPanel();
			if(SelmelinUI.BVersion == UIPropties.VersionChannel.PP){
				MUIAccountPanel.IsDisableLogin = true;
			}
			//清除数据
			MDBFactory.Instance.ClearData();
			// IsReConnect blocks ReConnect, and isIgronError makes SocketError drop its next
			// report once, so closing the socket here does not open a reconnect dialog.
			IsReConnect = true;
			isIgronError = true;
			MSocketService.Instance.Close();
			IDle();
			// The parameterless ShowCover rebuilds the cover screen once the loading finishes.
			UIFactory.Instance.ShowLoading(Txt.GetString("NetError2"),string.Empty,ShowCover);
			break;
		default:
			break;
		}
	}



	/// <summary>
	/// The listed channels rebuild the cover with auto-login on; all others leave it off.
	/// </summary>
	public void ShowCover(){
		if(SelmelinUI.BVersion == UIPropties.VersionChannel.BDYX 
			|| SelmelinUI.BVersion == UIPropties.VersionChannel.YK 
			|| SelmelinUI.BVersion == UIPropties.VersionChannel.OPPO
			|| SelmelinUI.BVersion == UIPropties.VersionChannel.XM
			){
			ShowCover(true,false,true);
		}else{
			ShowCover(true,false,false);
		}
	}

	public void RestarApp(){
	}

	/// <summary>
	/// Runs on every connect response, after DealFirstRespon has read IsReConnect.
	/// </summary>
	public void ClearStatus(){
		IsReConnect = false;
		Game.Instance.disableSendBattleCheck=false;
	}
	public void IDle(){
		statusService = Status.IDle;
	}
	public void SetStatus(Status status){
		statusService = status;
	}
	//连接棋牌服务器
	public void ConnectSocket(){
		// On success, SocketLogin sends the connect request. On failure, ConnectError only clears
		// IsReConnect.
		MSocketService.Instance.Connect(SocketLogin, ConnectError);
	}
	private void ConnectError(Exception exp){
		IsReConnect = false;
	}

	/// <summary>
	/// The exception is stored even when the call returns early. A report is ignored while an error
	/// or a socket reconnect is already queued. Example: after a logout sets isIgronError, the
	/// first report clears the flag and is dropped, and a second report sets SocketError.
	/// </summary>
	public void SocketError(Exception exp){
		expSocket = exp;
		//--重复连接
		if(statusService==Status.SocketError||statusService==Status.ReConnectSocket)
			return;
		if(isIgronError){
			isIgronError = false;
			return;
		}

		SetStatus(Status.SocketError);
	}
	//socket连接成功，登录指定服务器
	public void SocketLogin() {
		// Runs as the Connect success callback.
		MDebug.Log(name+"SocketLogin ok.......................");
		SocketSign();
	}
	//socket签到
	public void SocketSign(){
		MDebug.Log("SocketSign ok.......................");
		//发出登录协议
		ProtoGameRequest.ConnectRequest proto= new ProtoGameRequest.ConnectRequest();
		// Role and server come from UserConfig, which SdkLoginCompleted fills through
		// SelectServer.
		proto.userName = UserConfig.UserName;
		proto.password = UserConfig.UserPwd;
		proto.playerId = UserConfig.RoleID;
		proto.playerName= UserConfig.RoleName;
		proto.serverId = UserConfig.ServerID;
		proto.ProtoCMD = ProtoGameRequest.CommandID.SocktConnect;
		// The response goes to DealFirstRespon, which chooses the first-login or the reconnect
		// path.
		MSocketService.Instance.SendProBuf(proto,DealFirstRespon);
	}
    //强制重连
    public void ReConnect()
    {
		// The checks run in order. An active reconnect returns. Being on the cover, or having no
		// game frame, sets IDle and shows a tip. A queued logout or an open dialog returns. Only
		// then is ReConnectConfirm set and the socket closed.
		UnityEngine.Debug.Log("***************Reconnect...." +IsReConnect);
        if (IsReConnect) return;
		if (UIFactory.Instance.IsInCover)
        {
            IDle();
            UIFactory.Instance.FloatTipError("ConnectTip2", true);
            return;
        }
        if (UIFactory.Instance.GameFramePanel == null)
        {
            IDle();
			UIFactory.Instance.FloatTipError("ConnectTip2", true);
            return;
        }
        //退出登录的时候，不再重连
		if(statusService == Status.SdkLoginOut || 
			statusService == Status.ReConnectConfirm)
			return;
        MDebug.Log("ReConnect----------------");

        SetStatus(Status.ReConnectConfirm);
        MSocketService.Instance.Close();
    }
    //--外部收到重联消息
    public void ForceRecnnect()
   {
        // Deferred to Update's ForceConnect case.
        SetStatus(Status.ForceConnect);
    }
	//服务器关闭
    public void ServerClose()
    {
		//-重连 
		IsReConnect = true;
		// With IsReConnect true, a later SocketError still runs its Update case once. Its
		// ReConnect call returns at once and the case drops to IDle, so no dialog appears.
		IDle();
		MSocketService.Instance.Close();

    }

	/// <summary>
	/// Used as the cancel action of the reconnect dialog.
	/// </summary>
	public void QuitToCover(){
		SdkLoginOut();
	}

	void CancleReConnect(){
		IsReConnect = false;
	}
	void ConfirmReConnect()
	{
		//清理数据
		MDBFactory.Instance.ClearBagData();
		//选择服务器
        SetStatus(Status.ReConnectSocket);

	}
	//-----------处理首次连接
	void DealFirstRespon(MPacketRespon packet)
	{
		// IsReConnect must be read before ClearStatus resets it. Reconnects reload player data
		// into DealReconnect. A first login sets IsConnected and continues through InitPlayerData
		// after the loading screen.
		MDebug.Log("DealFirstRespon............................"+IsReConnect);
		//重新登录
		if(this.IsReConnect)
		{
			MDBFactory.Instance.ClearBagData();
			ClearStatus();
			RequestPlayerData(DealReconnect);
		}
		else{
			ClearStatus();
			IsConnected = true;
			//首次登陆
			UIFactory.Instance.ShowLoading(Txt.GetString("EnterGame"),string.Empty,InitPlayerData);
			UIFactory.Instance.HiddenWaitBar();
		}
	}
	//----重连逻辑到此为止
	void DealReconnect(MPacketRespon pInfo)
	{
		// The end of the reconnect path: it shows a tip, hides the wait bar and lets the UI
		// refresh.
		UIFactory.Instance.FloatTipOk("NetError5",true);
		UIFactory.Instance.HiddenWaitBar();
		UIFactory.Instance.UpdateReConnectInfo();
	}
	//初始玩家数据
	void InitPlayerData(){
		// Starts the first-login chain: MDBFactory.InitPlayerData, then RequestPlayerLogin, then
		// RequestPlayerData with InitGameUI.
		PublicAudioPlayer.StopMusic ();
		//清除缓存
		UIFactory.Instance.DestroyPanel("PanelAccount");
		UIFactory.Instance.DestroyPanel("PanelCreatPlayer");
		//读取角色
		MDBFactory.Instance.InitPlayerData(RequestPlayerLogin);
	}

	//请求玩家登录
	void RequestPlayerLogin(){
		RequestPlayerData(InitGameUI);
	}
	//请求玩家数据
	void RequestPlayerData(NetEvent.DealProtoRespon dealRespon)
	{
		ProtoGameRequest.PlayerLoginRequest proto = new ProtoGameRequest.PlayerLoginRequest();
		//初始播放
		proto.payType="playPay";
		proto.payType = MDBFactory.Instance.GetPayType();
		proto.ProtoCMD = ProtoGameRequest.CommandID.PlayerLogin;
        MDebug.Log("RequestPlayerData-----------------------------------------");
        MSocketService.Instance.SendProBuf(proto, dealRespon,false);

		// Registers the role ID as the SDK alias each time player data is requested.
		SdkConectorAny.Instance.setAlias(UserConfig.RoleID.ToString());
	}
	//初始游戏界面
	void InitGameUI(MPacketRespon packet){
		// When the creation flag is set, it is reset and the intro animation leads into the
		// scripted first battle; otherwise the main game UI opens.
		if(!MUICreatPlayerPanel.IsCreatPlayer){
			ShowGameUI();
		}else{
			MUICreatPlayerPanel.IsCreatPlayer = false;
			UIFactory.Instance.StartAnimation(FirstBettle);
			UIFactory.Instance.HiddenLoading();
		}
	}

	public void FirstBettle(){
		//初始化参数
		isDemoBattle = false;
		UIFactory.Instance.ShowLoading(Txt.GetString("LevelFirst0"),string.Empty,InitFirstLevelData);
	}
	//体验战斗
	public void DemoBattle(GameEvent.OnDemoBattleClose aCallback){
		//初始化参数
		isDemoBattle = true;
		// Stored on Game so that closing the demo battle can call back the caller.
		Game.Instance.demoCloseCallback = aCallback;
		UIFactory.Instance.ShowLoading(Txt.GetString("LevelFirst0"),string.Empty,InitFirstLevelData);
	}


	//初始化第一场战斗
	void InitFirstLevelData(){
		// The level list is read, and DealLevelData receives it.
		MDBFactory.Instance.ReadLevelList(-1,DealLevelData);
	}


	void DealLevelData(ProtoItem.LevelList levelList){
		// StageBettleInfo must be stored before the file read, because DealLevelBattleData writes
		// BattleDataInfo into that same object.
		ProtoItem.LevelInfo li=levelList.FirstLevelInfo;
		li.IsFirst = true;
		MStageBettleInfo bettleInfo = new MStageBettleInfo();
		//---设置结果
		bettleInfo.ResultServer = new ProtoGameRespon.PveStageResult();
		bettleInfo.Init(li,li.LevelDiffIndex);
		bettleInfo.IsStory = true;
		bettleInfo.IsOnlyShow = true;
		bettleInfo.ChaptID = 5;
		MDBFactory.Instance.StageBettleInfo = bettleInfo;
		StartCoroutine(MFile.ReadFileFromStreamAsset("db/level/lv-first",DealLevelBattleData));
	}
	//读取战斗
	void DealLevelBattleData(byte[] data){
		ProtoGameRespon.BattleData bData = MFile.ReadAsObject<ProtoGameRespon.BattleData>(data);
		bData.UpdateMainRoleID();
		//--跳跃时间
		bData.timeCDSkip = 0;
		MDBFactory.Instance.StageBettleInfo.BattleDataInfo = bData;
		UIFactory.Instance.HiddenWaitBar();
		IsBettleShow = true;
		//开始战斗
		Game.Instance.StartBattle();
	}
	//---初始游戏
	public void ShowGameUI(){
		// In profiler mode, map creation is skipped and CreateMapOk is called with null;
		// CreateMapOk never reads its argument.
		UserConfig.ReadLearnData();
		IsFirstLogin = true;

		IsBettleShow = false;

		if(UIStartApp.Instance.IsProfiler){
			CreateMapOk(null);
		}else{
			StartCoroutine (Game.Instance.CreateMainScreenMap("MainScreenMapNew",CreateMapOk,"MainScreenMapNew"));
		}
	}
	//-----创建地图完成--
	public void CreateMapOk(GameObject aMsc){
		MDBFactory.Instance.UpdateLearnInfo();
		UIFactory.Instance.InitPanel("PanelGameFrame",false);
		UIFactory.Instance.GameFramePanel.BackToFromLogin ();
	}

	//-------------------连接PHP后台--------------------
	///用户登陆合法性验证
	public void UserLogin(string sUser,string sPwd,NetEvent.LoginCompletedDelegate loginCompleted)
	{
		// The callback and credentials are kept in fields because the response handler,
		// OnDealLoginCurrent, takes only the reader.
		this.loginCompleted = loginCompleted;
		UserName = sUser;
		UserPwd = sPwd;
		MHttpInfo http = MHttpInfo.GetJsonInfo(this, MUrl.MainIP +"doLogin");
		http.DealEvent = OnDealLoginCurrent;
		http.AddUserName(sUser);
		http.AddUserPwd(sPwd);
		http.SendRequest();
	}
	///处理登陆
	private void OnDealLogin(MBinaryReader br){
		SaveUserInfo();
		LoginSuccel(br.GetRetMsg());
	}
	//---用户无账号系统登陆
	public void UserLoginNoSdk(){
		// Logs in again with the saved credentials, then shows the server list.
		UserLogin(UserConfig.UserName,UserConfig.UserPwd,ShowServerList);
	}

	public void StartSdkLogin(){
		// The function name has the channel name appended, and the SDK session fields come from
		// UserConfig.UUIDSdk. The response goes to OnDealSdkLogin.
		MHttpInfo http = MHttpInfo.GetJsonFuncInfo(this, MUrl.MainIP);
		MDebug.Log(http.URL);
		http.DealEvent = OnDealSdkLogin;
		http.AddField("funcName","sdklogin"+UserConfig.ChannelName);
		http.AddField("uin",UserConfig.UUIDSdk.uin);
		http.AddField("nickName",UserConfig.UUIDSdk.nickName);
		http.AddField("sessionId",UserConfig.UUIDSdk.sessionId);
		http.AddField("channel",UserConfig.ChannelName);
		http.AddField("clientId",UserConfig.ClientId);
		http.AddDeviceInfo();
        http.SendRequest(Txt.GetString("Logining"));
	}
	//logon MSEED
	public void StartSdkLoginMSEED(string sUserName_MSEED,string sUserPwd_MSEED){
		mUserName_MSEED = sUserName_MSEED;
		mUserPwd_MSEED = sUserPwd_MSEED;

		MHttpInfo http = MHttpInfo.GetJsonFuncInfo(this, MUrl.MainIP,UserConfig.ChannelName_MSEED);
		MDebug.Log(http.URL);
		http.DealEvent = OnDealSdkLoginMSEED;
		http.AddField("funcName","sdkloginmseed");
        http.AddField("userName", sUserName_MSEED);
        http.AddField("password", sUserPwd_MSEED);
		http.AddField("channel",UserConfig.ChannelName_MSEED);
		http.AddField("clientId",UserConfig.ClientId);
		http.AddDeviceInfo();
		http.SendRequest(Txt.GetString("Logining"));
	}

	/// <summary>
	/// Closes any login panel, saves the MSEED credentials, and stores the user and password the
	/// backend returns. A user of "0" starts StartSdkLogin instead. Any other user goes on to
	/// UserLogin, which ends in SdkLoginCompleted.
	/// </summary>
	public void OnDealSdkLoginMSEED(MBinaryReader br){
		//----如果在登陆界面 隐藏登陆界面
		if(MUILoginPanel.Instance != null)
		{
			MUILoginPanel.Instance.DestoryPanel();
		}

		UserConfig.UserName_MSEED = mUserName_MSEED;
		UserConfig.UserPwd_MSEED = mUserPwd_MSEED;

		MDebug.Log("OnDealSdkLogin:"+br.GetMsg());
		string user = br.GetJsonStr("user");
		string pwd = br.GetJsonStr("pwd");
		string userSdkChannel=br.GetJsonStr("channelUser");
		MDebug.Log("User:"+user);
		UserConfig.UserName = user;
		UserConfig.UserPwd = pwd;
		MDebug.Log("userSdkChannel:"+userSdkChannel);
		//----pp助手特殊处理 - 昵称填写userName
		if(SelmelinUI.BVersion == UIPropties.VersionChannel.PP || SelmelinUI.BVersion == UIPropties.VersionChannel.KY){
			UserConfig.NickName= userSdkChannel;
		}
		UserConfig.NickName= userSdkChannel;
		if(UserConfig.UserName.Equals("0") || UserConfig.UserName.Equals("0"))
		{
			StartSdkLogin();
			return;
		}
		UserLogin(user,pwd,SdkLoginCompleted);
	}

	/// <summary>
	/// The given UUID is sent as the session ID; the response goes to OnDealSdkLoginFaceBook.
	/// </summary>
	public void StartSdkLoginFaceBook(string sUUID){
		MHttpInfo http = MHttpInfo.GetJsonFuncInfo(this, MUrl.MainIP,UserConfig.ChannelName_FACEBOOK);
		MDebug.Log(http.URL);
		http.DealEvent = OnDealSdkLoginFaceBook;
		http.AddField("funcName","sdkloginfacebook");
		http.AddField("sessionId",sUUID);
		http.AddField("channel",UserConfig.ChannelName_FACEBOOK);
		http.AddField("clientId",UserConfig.ClientId);
		http.AddDeviceInfo();
		http.SendRequest(Txt.GetString("Logining"));
	}
	/// <summary>
	/// Works like OnDealSdkLoginMSEED but does not store MSEED credentials.
	/// </summary>
	public void OnDealSdkLoginFaceBook(MBinaryReader br){
		//----如果在登陆界面 隐藏登陆界面
		if(MUILoginPanel.Instance != null)
		{
			MUILoginPanel.Instance.DestoryPanel();
		}
		
		MDebug.Log("OnDealSdkLogin:"+br.GetMsg());
		string user = br.GetJsonStr("user");
		string pwd = br.GetJsonStr("pwd");
		string userSdkChannel=br.GetJsonStr("channelUser");
		MDebug.Log("User:"+user);
		UserConfig.UserName = user;
		UserConfig.UserPwd = pwd;
		MDebug.Log("userSdkChannel:"+userSdkChannel);
		//----pp助手特殊处理 - 昵称填写userName
		if(SelmelinUI.BVersion == UIPropties.VersionChannel.PP || SelmelinUI.BVersion == UIPropties.VersionChannel.KY){
			UserConfig.NickName= userSdkChannel;
		}
		UserConfig.NickName= userSdkChannel;
		if(UserConfig.UserName.Equals("0") || UserConfig.UserName.Equals("0"))
		{
			StartSdkLogin();
			return;
		}
		UserLogin(user,pwd,SdkLoginCompleted);
	}

	/// <summary>
	/// Unlike the MSEED and Facebook handlers, it checks the returned user directly and does not
	/// store the credentials in UserConfig first.
	/// </summary>
	public void OnDealSdkLogin(MBinaryReader br){
		MDebug.Log("OnDealSdkLogin:"+br.GetMsg());
		string user = br.GetJsonStr("user");
		string pwd = br.GetJsonStr("pwd");
		string userSdkChannel=br.GetJsonStr("channelUser");
		MDebug.Log("User:"+user);
		MDebug.Log("userSdkChannel:"+userSdkChannel);
		if(SelmelinUI.BVersion == UIPropties.VersionChannel.PP || SelmelinUI.BVersion == UIPropties.VersionChannel.KY){
			UserConfig.NickName= userSdkChannel;
		}
		UserConfig.NickName= userSdkChannel;
		// Here the check reads the user just returned by the backend.
		if(user.Equals("0") || user.Equals("0"))
		{
			StartSdkLogin();
			return;
		}
		UserLogin(user,pwd,SdkLoginCompleted);
	}
	/// <summary>
	/// Selects ListServerInfo[0]. An empty list throws ArgumentOutOfRangeException.
	/// </summary>
	public void SdkLoginCompleted(){
		MServerInfo serverInfo = ListServerInfo[0] as MServerInfo;
		UserConfig.SelectServer(serverInfo);
		MUIAccountPanel.Intance.UpdateInfo();
		
		UIFactory.Instance.HiddenWaitBar();
	}
	/// <summary>
	/// Three cases: no saved login opens the login panel; a saved login without a saved server
	/// shows the server list; otherwise it logs straight into the game.
	/// </summary>
	public void StartGame(){
		if(!UserConfig.IsLoginLast){
			UIFactory.Instance.InitPanel("PanelLogin",false);
		}else if(!UserConfig.IsLoginServerLast){
			UserLoginNoSdk();
		}else{
			UserLogin();
		}
	}
	//用户进行合法登陆
	public void UserLogin()
	{
		// With no created player, the creation panel replaces the account panel; otherwise the
		// socket login starts.
		if(!UserConfig.IsCreatPlayer)
		{
			UIFactory.Instance.InitPanel("PanelCreatPlayer",false);
			//隐藏登陆页
			UIFactory.Instance.DestroyPanel("PanelAccount");
		}else{
			PlayerLogin();
		}
	}
	/// <summary>
	/// Played servers are inserted one by one at index 0, so they end up in front in reverse order.
	/// Example: players [A,B] and servers [S1,S2] give [B,A,S1,S2], so SdkLoginCompleted picks B.
	/// </summary>
	public void OnDealLoginCurrent(MBinaryReader br){
		MDebug.Log("Read:"+br.GetMsg());
		List<object> list = br.GetJSonList("servers");

		//主账号玩过的服务器
		List<System.Object> listPlayed = br.GetJSonList("players");

		if(listPlayed != null && listPlayed.Count>0){
			foreach (object obj in listPlayed) {
				list.Insert (0, obj);
			}
		}

		UserConfig.UserName = UserName;
		UserConfig.UserPwd =UserPwd;

		SdkConectorDataEye.login (UserConfig.UserName);

		//初始化服务器信息
		UpdateServer (list);
	

		if(loginCompleted!=null)
			loginCompleted();
	}
	//显示服务器列表
	public void ShowServerList(){
		MUIServerPanel.ShowServerPanel (ListServerInfo);
	}

	/// <summary>
	/// The id is narrowed to short, which in the default unchecked context wraps: 40000 becomes
	/// -25536.
	/// </summary>
	void UpdateServer(List<object> listServer){
		if(ListServerInfo==null)
			ListServerInfo = new List<object>(0);
		ListServerInfo.Clear();
		foreach (object obj in listServer) {
			Dictionary<string,object> mapServer = obj as Dictionary<string, object>;
			int id = MBinaryReader.GetIntValueFRDic ("id",mapServer);
			string name = MBinaryReader.GetStrValueFRDic ("name",mapServer);
			//--状态
			string status = MBinaryReader.GetStrValueFRDic ("status",mapServer);
			string roleName = MBinaryReader.GetStrValueFRDic ("playerName", mapServer);
			int roleID = MBinaryReader.GetIntValueFRDic ("playerId", mapServer);
			MServerInfo server = new MServerInfo(name,roleName,status,(short)id);
			server.RoleID = roleID;
			ListServerInfo.Add(server);
		}
	}
	/// <summary>
	/// Saves the account, refreshes the account panel and closes the login panel.
	/// </summary>
	void LoginSuccel(string sTip){
		DealFinish();
		SaveUserInfo();
		MUIAccountPanel.UpdateAcountInfo ();
		UIFactory.Instance.DestroyPanel("PanelLogin");
	}
	///保存玩家账号
	void SaveUserInfo(){
		// Copies the pending credentials from the last UserLogin call before saving.
		UserConfig.UserName = UserName;
		UserConfig.UserPwd =UserPwd;
		UserConfig.SaveAccountInfo ();
	}

	#region 静态创建

	/// <summary>
	/// The last instance to run Awake becomes Instance.
	/// </summary>
	private void Awake(){
		muService = this;
	}

	public static MUserService Instance{
		get{return muService;}
	}
	private static MUserService muService;
	
	#endregion 静态创建
	public void QuickStart(){
	}

	public void QuitGame(){

		Application.Quit ();
		SdkConectorDataEye.logout ();
	}

	/// <summary>
	/// IDle is 0, so statusService starts idle because fields default to 0.
	/// </summary>
	public enum Status {
		IDle = 0,
		ConnectSocket = 1,
		SocketLogin = 2,
		RequestData = 3,
		InitGame = 4,
		ReConnectSocket = 5,
		ReConnectConfirm = 6,
		SdkLoginOut = 7,
		SocketError = 8,
		ForceConnect = 9,
	}
}
