// Stand-in for the AppsFlyer Unity plug-in (old static API): attribution calls that do nothing.
using System.Collections.Generic;

public class AppsFlyer
{
    public static void setAppsFlyerKey(string key) { }
    public static void setIsDebug(bool isDebug) { }
    public static void setAppID(string appleAppId) { }
    /// <summary>The conversion data callbacks are never sent here.</summary>
    public static void loadConversionData(string callbackObject, string callbackMethod, string callbackFailedMethod) { }
    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues) { }
}
