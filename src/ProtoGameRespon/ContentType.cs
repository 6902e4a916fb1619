namespace ProtoGameRespon
{
	// ChatInfo.ContentType; 1 and 2 open an item or replay attachment, 4 a banquet.
	public enum ContentType
	{
		Text = 0,
		Skill = 1,
		Achievements = 2,
		Creature = 3,
		Banquet = 4,
	}
}
