using UnityEngine;

/// <summary>
/// "Go" button of a daily-task row: opens the task's function through the main menu button of
/// the same function (MGameButton.BTfunction).
/// </summary>
public class MBTJoinFunction : MUIButton
{
    private MTaskDayInfo mInfo;

    public MTaskDayInfo TaskInfo
    {
        set { mInfo = value; }
    }

    public override void OnClick()
    {
        if (!CheckClick() || mInfo == null)
        {
            return;
        }
        if (!JoinFunction(mInfo.FucntionID))
        {
            UIFactory.Instance.FunctionNull();
        }
    }

    /// <summary>
    /// Clicks the shown main menu button of the function (a UIPropties.NpcFuctionGameButton
    /// value); false when there is none.
    /// </summary>
    public static bool JoinFunction(int idFunction)
    {
        foreach (MGameButton bt in Object.FindObjectsOfType<MGameButton>())
        {
            if ((int)bt.BTfunction == idFunction)
            {
                bt.OnClick();
                return true;
            }
        }
        return false;
    }
}
