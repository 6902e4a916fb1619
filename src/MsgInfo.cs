/// <summary>
/// A chat message of the old HTTP protocol, as MHttpInfo.SendChatMsg posts it: the channel, the
/// receiver's name, the text and an optional attached item (type and id, 0 for none).
/// </summary>
public class MsgInfo
{
    public int ChanelID;
    public string RoleName = string.Empty;
    public string Msg = string.Empty;
    public int ItemType;
    public int ItemID;
}
