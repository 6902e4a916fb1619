/// <summary>
/// Achievement title list of the legacy achievement screen (UIChengJiu.titleList).
/// </summary>
public class MChenJTitleList : MBaseList
{
}
