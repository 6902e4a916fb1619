// MarryType of the bride-snatching lists (QiangQinPanel, request 1139): the couples to snatch from, one couple's contest,
// the snatchers of the player's own couple. They follow the temple's own list types (1 blind date, 2 courtship, 3 couples),
// so that the server tells the lists apart.
public enum MarryListType
{
	DealQinDaoShi1 = 4,
	DealQinDaoShi2 = 5,
	DealQinDaoShi3 = 6,
}
