// Command ids, the same values as ProtoGameRequest.CommandID.
public enum MProtoName
{
	EquipXiLian = 1021,
}
