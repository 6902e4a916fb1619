using UnityEngine;

/// <summary>
/// Cooldown of the MBTCDButtons sharing one ID.
/// </summary>
public class CDTimeInfo
{
    public int ID;

    /// <summary>
    /// Cooldown length in seconds; 0 = idle.
    /// </summary>
    public int TimeCD;

    /// <summary>
    /// Time.realtimeSinceStartup when the cooldown started (MUITimerLeft counts from it).
    /// </summary>
    public float TimeStart;

    /// <summary>
    /// Starts the cooldown now.
    /// </summary>
    public void UpdateInfo()
    {
        TimeStart = Time.realtimeSinceStartup;
    }
}
