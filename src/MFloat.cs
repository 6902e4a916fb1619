/// <summary>
/// A floating text waiting in the float queues.
/// </summary>
public class MFloat
{
    public string Text;
    public bool IsBig;

    /// <summary>
    /// The text is a property change (drawn green and outlined).
    /// </summary>
    public bool IsPropTxt;
}
