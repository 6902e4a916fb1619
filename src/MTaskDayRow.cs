/*
 * Shows one task's text, reward and progress, and replaces the join button with the ok icon once
 * the current count reaches the maximum.
 */
using UnityEngine;

public class MTaskDayRow : UnityEngine.MonoBehaviour 
{
	public UILabel info;
	public UILabel point;
	public UILabel status;
    public MBTJoinFunction joinButton;
	public UISprite iconOk;

	MTaskDayInfo mInfo;

	public MTaskDayInfo TaskInfo
	{
        set
        {
			mInfo = value;
			info.text = mInfo.Info;
			point.text = mInfo.Rewards.ToString();
			status.text = mInfo.NumsCurrent + "/" + mInfo.NumsMax;
			// A count of 3/3 or 4/3 counts as done and turns the status green, while 2/3 keeps the
			// join button, which is handed this task.
			if(mInfo.NumsCurrent >= mInfo.NumsMax)
			{
                status.color = Color.green;
				iconOk.MakePixelPerfect();
                MNGUITools.HiddenObject(joinButton.gameObject);
			}
			else
			{
				MNGUITools.ShowObject(joinButton.gameObject);
				MNGUITools.HiddenObject(iconOk.gameObject);
                joinButton.TaskInfo = value;
			}
        }
	}
}
