/// <summary>
/// Tencent MTA analytics: timed key-value events around the start's steps (update screen,
/// cover, each resource pack). The MTA SDK is not present on this platform, so nothing is
/// reported.
/// </summary>
public class SdkConectorMta
{
    /// <summary>
    /// Starts the timed event sEvent.
    /// </summary>
    public static void CompressBeginKVEvent(string sEvent)
    {
    }

    /// <summary>
    /// Ends the timed event sEvent.
    /// </summary>
    public static void CompressEndKVEvent(string sEvent)
    {
    }
}
