// MarryType of a PartakeMarryRequest.
public enum SetDataType
{
	XIANGQIN_SELECT = 1,
}
