/*
 * Data record for one task row, filled in by UITaskDay.DealStream and shown by MTaskDayRow.
 */
using UnityEngine;

public class MTaskDayInfo
{
    public string Info;
    public byte FucntionID;
    public int Rewards;
    public string Param;
    public int NumsMax;
    public int NumsCurrent;
}
