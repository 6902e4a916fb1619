namespace ProtoEnum
{
	// Bag ids as UIFactory.GetBagName and the bag-full panel use them.
	public enum enumBagID
	{
		XiaKeBag = 1,
		EquipBag = 2,
		BaoWuBag = 3,
		SkillBag = 4,
	}
}
