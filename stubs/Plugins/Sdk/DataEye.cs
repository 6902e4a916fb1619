// Stand-in for the DataEye analytics SDK (DCAgent, DCAccount, DCVirtualCurrency, DCCoin, DCCardsGame, DCEvent, DCConfigParams): reports nothing.
public class DCAgent
{
    private static readonly DCAgent instance = new DCAgent();
    public static DCAgent getInstance() { return instance; }
    public void initWithAppIdAndChannelId(string appId, string channelId) { }
}

public class DCAccount
{
    public static void login(string accountId) { }
    public static void logout() { }
    public static void setAccountType(int type) { }
    public static void setGameServer(string gameServer) { }
    public static void setLevel(int level) { }
    public static void addTag(string tag, string subTag) { }
    public static void removeTag(string tag, string subTag) { }
}

public class DCVirtualCurrency
{
    /// <summary>Only reports a payment made elsewhere; takes none.</summary>
    public static void paymentSuccess(string orderId, string iapId, double currencyAmount, string currencyType, string paymentType) { }
}

public class DCCoin
{
    public static void setCoinNum(long total, string coinType) { }
    public static void gain(string reason, string coinType, long gain, long left) { }
    public static void lost(string reason, string coinType, long lost, long left) { }
}

public class DCCardsGame
{
    public static void play(string roomId, string roomType, string coinType, long lostOrGainCoin, long tax, long left) { }
    public static void lost(string roomId, string roomType, string coinType, long lostCoin, long left) { }
    public static void gain(string roomId, string roomType, string coinType, long gainCoin, long left) { }
}

public class DCEvent
{
    public static void onEvent(string eventId) { }
    public static void onEventBegin(string eventId) { }
    public static void onEventEnd(string eventId) { }
}

/// <summary>No remote configuration arrives: every getter answers its default.</summary>
public class DCConfigParams
{
    public static void update() { }
    public static void setUpdateCallBack(string gameObjectName, string functionName) { }
    public static string getParameterString(string key, string defaultValue) { return defaultValue; }
    public static int getParameterInt(string key, int defaultValue) { return defaultValue; }
    public static bool getParameterBoolean(string key, bool defaultValue) { return defaultValue; }
}
