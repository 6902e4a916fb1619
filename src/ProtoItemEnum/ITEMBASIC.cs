namespace ProtoItemEnum
{
	// Ids of the marriage items in the bag-item table (db/item-bag.db).
	public enum ITEMBASIC
	{
		SONGHUA1 = 7000031,
		SONGHUA2 = 7000032,
		SONGHUA3 = 7000033,
		XIUSHU = 7000034,
		MARRY = 7000035,
	}
}
