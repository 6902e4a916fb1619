/// <summary>
/// Panel prefab names used as values (the name is the enum value's ToString()).
/// </summary>
public enum PanelType
{
    PanelPlayerVS,
    PanelPlayerTeamInfo
}
