namespace ProtoErrorCode
{
	// Command ids, the same values as ProtoGameRequest.CommandID.
	public enum ServerCommand
	{
		FRIEND_OPERATION_LIST = 1063,
		CHAT_SEND = 1067,
	}
}
