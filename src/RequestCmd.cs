// Command ids, the same values as ProtoGameRequest.CommandID.
public enum RequestCmd
{
	MarryPlayerDetailRequest = 1138,
	XiangQinListRequest = 1139,
	ClearCDRequest = 1186,
	GiveUpRequest = 1187,
	ChooseFightRequest = 1188,
}
