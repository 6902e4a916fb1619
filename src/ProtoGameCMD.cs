// Command ids the marriage panels send. The values are those of ProtoGameRequest.CommandID;
// ChatFreeSend and CleanMarryTimeRequest have no entry there and take the next free ids.
public static class ProtoGameCMD
{
	public enum CMD
	{
		ItemBuyRequest = 1032,
		ItemUseRequest = 1057,
		MarryPlayerDetailRequest = 1138,
		PartakeMarryRequest = 1144,
		ComplaintRequest = 1162,
		ChatFreeSend = 1198,
		CleanMarryTimeRequest = 1199,
	}
}
