using UnityEngine;

/// <summary>
/// One line of a story dialog, shown by DialogNext.
/// </summary>
public class MDialogInfo
{
    /// <summary>
    /// Name of the speaker, shown before the line.
    /// </summary>
    public string Name;

    public string Msg;

    /// <summary>
    /// The line is the player's own (shown in yellow).
    /// </summary>
    public bool isMainPlayer;

    /// <summary>
    /// Role object shown beside the line; null shows the dialog's own role for this line.
    /// </summary>
    public GameObject Speaker;
}
