namespace ProtoGameRespon
{
	// Chat channels the send buttons act on, as ints in ChatInfo.Channel.
	public enum ChatAction
	{
		SendToWorld = 0,
		SendToGang = 3,
	}
}
