namespace ProtoEnum
{
	// Command ids, the same values as ProtoGameRequest.CommandID.
	public enum enumProtoCMD
	{
		PVPRaceList = 1044,
		PVPRaceStart = 1045,
		PVPGiftsEXList = 1058,
		ItemShengWangEX = 1059,
	}
}
