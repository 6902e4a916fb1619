// Item qualities, compared with ItemBaseInfo.Quality (an int), so these are int constants.
public static class PackItemQualityType
{
	public const int PackItemQualityGold = ProtoItem.ItemBaseInfo.Qulity6;
}
