using UnityEngine;

/// <summary>
/// Check-in button (a reward row or a calendar day): sends UICheckIn's request with its Index.
/// </summary>
public class MBTCheckIn : MUIButton
{
    /// <summary>
    /// 1-based position of the reward or day.
    /// </summary>
    public int Index;

    /// <summary>
    /// Action sent with the index (UICheckIn: 1 checks in / takes the reward, 2 spends gold).
    /// </summary>
    public int Action = 1;

    public override void OnClick()
    {
        if (!CheckClick())
        {
            return;
        }
        UICheckIn checkIn = NGUITools.FindInParents<UICheckIn>(gameObject);
        if (checkIn != null)
        {
            checkIn.Request(Action, Index);
        }
    }
}
