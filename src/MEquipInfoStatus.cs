/// <summary>
/// What can be done to an equipment now.
/// </summary>
public class MEquipInfoStatus
{
    /// <summary>Can be strengthened.</summary>
    public bool IsStrStatus;

    /// <summary>Can be strengthened to the next big level.</summary>
    public bool IsBigStatus;
}
