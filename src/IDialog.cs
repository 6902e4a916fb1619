/// <summary>
/// Told when a story dialog sequence has ended.
/// </summary>
public interface IDialog
{
    void DialogEnd();
}
