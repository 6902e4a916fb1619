// MarryType of the marriage list requests.
public enum MarryListType
{
	DealQinDaoShi1 = 1,
	DealQinDaoShi2 = 2,
	DealQinDaoShi3 = 3,
}
