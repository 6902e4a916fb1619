using UnityEngine;

/// <summary>
/// Task tracking on the main screen: shows the daily activity progress and leads to the
/// function (NPC) it tracks.
/// </summary>
public class TaskTrack : MonoBehaviour
{
    public UILabel lableStatus;

    /// <summary>
    /// Function (UIPropties.NpcFuctionGameButton) the track leads to; 0 makes the next
    /// UpdateStatus point it at the daily tasks again.
    /// </summary>
    public int LastNpcID;

    public void UpdateStatus()
    {
        if (LastNpcID == 0)
        {
            LastNpcID = (int)UIPropties.NpcFuctionGameButton.TaskDay;
        }
        lableStatus.text = Txt.GetString("TaskDay") + " " + MBTGetTaskDayRewards.ActiveValueCurrent + "/" + MBTGetTaskDayRewards.MaxCurrent;
    }

    void OnClick()
    {
        if (!MBTJoinFunction.JoinFunction(LastNpcID))
        {
            UIFactory.Instance.FunctionNull();
        }
    }
}
