using UnityEngine;

public class SdkConectorDataEye : MonoBehaviour {
	
	private static SdkConectorDataEye _instance;
	private static GameObject container;
	/// <summary>
	/// Lazily creates a host GameObject, but the tracking methods below are static and never touch
	/// it.
	/// </summary>
	public static SdkConectorDataEye Instance	{
		get	{
			if (_instance == null)		{
				container = new GameObject();
				container.name = "SdkConectorDataEye";
				_instance = container.AddComponent(typeof(SdkConectorDataEye)) as SdkConectorDataEye;
			}
			return _instance;
		}
	}	
	
	public string SwitchSuccessResult = string.Empty;

	/// <summary>
	/// 初始化-----
	/// </summary>
	public static void Init()
	{
		string for_chanenl = string.Empty;
		string for_appid = "YOUR_DATAEYE_APP_ID";
		// This only warns; init below still runs with the same channel value.
		if(for_chanenl == UIPropties.VersionChannel.EJIE26.ToString() || for_chanenl ==null){
			UIFactory.Instance.AlertConfirmInfo("没有找到对应的渠道号",UserConfig.UserName,Txt.GetString("IsOKBTOK"),Txt.GetString("IsOKBTClose"),null,null);
		}

		DCAgent.getInstance ().initWithAppIdAndChannelId(for_appid,for_chanenl);
	}

	public static string mAccountId = string.Empty;
	/// <summary>
	/// Static, so the logged-in state outlives scene loads and any host object.
	/// </summary>
	public static bool  isLogined = false;
	public static string stringParams = string.Empty;
	/// <summary>
	/// intParams and boolParams hold numbers and booleans as text, filled by getValue.
	/// </summary>
	public static string intParams = string.Empty;
	public static string boolParams = string.Empty;
    /// <summary>
    /// 用户登录
    /// </summary>
    public static void login(string accountId)
    {
        // A different id resets isLogined, so DCAccount.login is sent once per account and
        // repeated calls with the same id send nothing.
        if (mAccountId != accountId)
        {
            mAccountId = accountId;
            isLogined = false;
        }
         
        if (!isLogined){
            isLogined = true;
            DCAccount.login (accountId);
        }
    }
    
    /// <summary>
    /// 玩家相关信息设置-----设置游戏账号类型
    /// </summary>
    public static void setAccountInfo(){
		// Account type is the numeric value of SelmelinUI.BVersion.
		int i = (int)SelmelinUI.BVersion;

		DCAccount.setAccountType (i);
		DCAccount.setGameServer (UserConfig.ServerName);	
	}
    
    /// <summary>
    /// 角色扮演类游戏特有接口-----设置玩家角色等级
    /// </summary>
    /// <param name="level">Level.等级（如1、2、3）</param>
    public static void setLevel(int level){
		DCAccount.setLevel (level);
	}
    
    /// <summary>
    /// 玩家注销登录
    /// </summary>
    public static void logout() {
		DCAccount.logout ();
    }
    

    /// <summary>
    /// 充值统计方式一。这种方式的充值统计较为复杂。
    /// </summary>
    /// <param name="orderId">Order identifier.订单号</param>
    /// <param name="iapId">Iap identifier.内购商品（ID）</param>
    /// <param name="currencyAmount">Currency amount.所支付的人民币数额(单位：人民币)</param>
    /// <param name="currencyType">Currency type.货币类型</param>
    /// <param name="paymentType">Payment type.充值渠道</param>
    public static void charge(string orderId, string iapId, double currencyAmount, string currencyType, string paymentType) {
		DCVirtualCurrency.paymentSuccess (orderId, iapId, currencyAmount, "RMB", paymentType);
    }
    

    /// <summary>
    /// 添加标签
    /// </summary>
    /// <param name="tag">标签</param>
    /// <param name="subTag">二级标签 </param>
    public static void addTag(string tag, string subTag) {
		DCAccount.addTag (tag, subTag);
	}
    
    /// <summary>
    /// 删除标签
    /// </summary>
    /// <param name="tag">标签</param>
    /// <param name="subTag">二级标签 </param>
    public static void removeTag(string tag, string subTag) {
		DCAccount.removeTag (tag, subTag);
	}



	/**
	 * @brief  牌桌类游戏接口-----牌桌类游戏”中，玩家赢得金币或虚拟币。
	 *
	 * @param roomId(必须) 玩家当前所在的房间号或房间名等
	 * @param roomType(必须) 房间类型
	 * @param coinType(必须)  代币币种:默认值 为 ”金币”
	 * @param lostOrGainCoin(必须) 赢得的金币/虚拟币数量
	 * @param tax  本次操作的手续费
	 * @param left  剩余金币/虚拟币数量
	 */
	public static void play(string roomId, string roomType, string coinType, long lostOrGainCoin, long tax, long left) {
		// lostOrGainCoin is signed; the Account sample passes -300 with 1150 left.
		DCCardsGame.play (roomId, roomType, coinType, lostOrGainCoin, tax, left);
	}
	

	/**
	 * @brief  在“牌桌类游戏”中，玩家输掉金币或虚拟币。 
	 *
	 * @param roomId(必须) 玩家当前所在的房间号或房间名等
	 * @param roomType(必须) 房间类型
	 * @param coinType(必须) 代币币种:默认值 为 ”金币”
	 * @param lost(必须) 输掉的金币/虚拟币数量
	 * @param left 剩余金币/虚拟币数量
	 */
	public static void lost(string roomId, string roomType, string coinType, long lost, long left) {
		DCCardsGame.lost (roomId, roomType, coinType, lost, left);
	}
	
	
	/**
	 * @brief  在“牌桌类游戏”中，玩家赢得的金币或虚拟币。 
	 *
	 * @param roomId(必须) 玩家当前所在的房间号或房间名等
	 * @param roomType(必须)  房间类型
	 * @param coinType(必须)  代币币种:默认值 为 ”金币”
	 * @param lost(必须)  输掉的金币/虚拟币数量
	 * @param left 剩余金币/虚拟币数量
	 */
	public static void gain(string roomId, string roomType, string coinType, long lost, long left) {
		DCCardsGame.gain(roomId, roomType, coinType, lost, left);
	}

	//余额统计接口
	public static void setCoinNum(long num, string coinType)
	{
		DCCoin.setCoinNum(num, coinType);
	}

	//事件上报---开始
	public static void TrackBeginPage(string eventId)
	{
		// Pair with TrackEndPage using the same eventId to close the event.
		DCEvent.onEventBegin(eventId);
	}

	//时间上报-----随即上报
	public static void TrackOnEvent(string eventId)
	{
		DCEvent.onEvent(eventId);
	}

	//时间上报-----结束
	public static void TrackEndPage(string eventId)
	{
		DCEvent.onEventEnd(eventId);
	}

	#region "资金统计DCCoin（调试中）"
	
	/// <summary>
	/// Debug sample: fixed card-game and coin records, then a config refresh and read-back.
	/// </summary>
	public static void Account() {
		DCCardsGame.play("普通场", "普通16番", "GOLD", -300, 0, 1150);
		DCCardsGame.lost("普通场", "普通场逃跑", "GOLD", 500, 900);
		DCCardsGame.gain("普通场", "输掉所有金币", "GOLD", 1000, 1000);
		
		DCCoin.lost("购买铁锹", "金币", 150, 6850);
		DCCoin.gain("屋后1-3关战斗获胜", "金币", 300, 7000);
		// Balances chain: 70000 minus 2888 leaves 67112, plus 5000 gives 72112, which setCoinNum
		// then reports.
		DCCoin.lost("进入世界对战5000金币场", "金币", 2888, 67112);
		DCCoin.gain("进入世界对战5000金币场获胜", "金币", 5000, 72112);
		DCCoin.gain("进入世界对战5000金币场获胜", "积分", 300, 320);
		DCCoin.setCoinNum(72112, "金币");
		DCCoin.setCoinNum(320, "积分");
		
		DCConfigParams.setUpdateCallBack("config", "updateSuccess");
		DCConfigParams.update();
		getValue ();
	}
	public static void getValue() {
		
		SdkConectorDataEye.stringParams = DCConfigParams.getParameterString("test", "value");
		// 123456 and false are the fallbacks used when a key is absent from the fetched config.
		int valueInt = DCConfigParams.getParameterInt("keyint", 123456);
		intParams = valueInt.ToString ();
		SdkConectorDataEye.intParams = DCConfigParams.getParameterInt("keyint", 123456).ToString();
		SdkConectorDataEye.boolParams = DCConfigParams.getParameterBoolean("keybool", false).ToString();
	}
	
	#endregion
}
