/// <summary>
/// Payload of the item float (MUIFloatItemNeedSpaw): an item icon or an atlas sprite with a
/// signed count.
/// </summary>
public class MItemNeedInfo
{
    public int IdItem;
    /// <summary>
    /// True: the icon is the item's texture; false: the atlas sprite of IdItem or SpriteName.
    /// </summary>
    public bool IsItemBase;
    public string SpriteName;
    public string NumsStr;
    /// <summary>
    /// Runs when the float has faded out.
    /// </summary>
    public EventDelegate.Callback FloatCompleted;
}
