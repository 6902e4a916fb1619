// Stand-in for the LocalPushForIOS plug-in: local notifications are accepted and shown nowhere.
public class LocalPushForIOS
{
    public static void AddNotificationMessage(string message, int hour, int minute, bool isRepeatDay) { }
}
