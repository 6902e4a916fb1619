/// <summary>
/// Events of the hero reveal (MUIRoleViewPanel).
/// </summary>
public class RoleViewEvent
{
    /// <summary>
    /// Called when the reveal of one hero is done, to show the next one.
    /// </summary>
    public delegate void NextRole();
}
