using UnityEngine;

/// <summary>
/// Daily-task activity reward button. The activity values come with the task list (UITaskDay)
/// and are static; the button offers the first reward tier not yet taken and is enabled once the
/// activity reaches that tier.
/// </summary>
public class MBTGetTaskDayRewards : MUIButton
{
    /// <summary>
    /// Activity points gathered today.
    /// </summary>
    public static int ActiveValueCurrent;

    /// <summary>
    /// Bit i set: reward tier i is taken.
    /// </summary>
    public static short ActiveValueStatus;

    /// <summary>
    /// Points of the highest tier (the end of the activity bar).
    /// </summary>
    public static int MaxCurrent;

    /// <summary>
    /// Points each tier needs, in order.
    /// </summary>
    public int[] ValueNeed = new int[0];

    private int tierCurrent = -1;

    void Awake()
    {
        foreach (int need in ValueNeed)
        {
            MaxCurrent = Mathf.Max(MaxCurrent, need);
        }
    }

    public void UpdateInfo()
    {
        tierCurrent = -1;
        for (int i = 0; i < ValueNeed.Length; i++)
        {
            if ((ActiveValueStatus & (1 << i)) == 0)
            {
                tierCurrent = i;
                break;
            }
        }

        if (tierCurrent < 0)
        {
            // Every tier is taken.
            IsDisable = true;
            return;
        }
        if (lableTitle != null)
        {
            lableTitle.text = ValueNeed[tierCurrent].ToString();
        }
        IsDisable = ActiveValueCurrent < ValueNeed[tierCurrent];
    }

    /// <summary>
    /// Asks for the tier's reward with the task list's request; the reply refreshes the list.
    /// </summary>
    public override void OnClick()
    {
        if (!CheckClick() || tierCurrent < 0)
        {
            return;
        }
        UITaskDay taskDay = NGUITools.FindInParents<UITaskDay>(gameObject);
        if (taskDay == null)
        {
            return;
        }
        MHttpInfo http = MHttpInfo.GetGameHttpInfo(taskDay, MProtocal.TaskDay);
        http.AddField("index", tierCurrent);
        http.SendRequest();
    }
}
