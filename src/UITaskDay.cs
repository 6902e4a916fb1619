/*
 * Requests task data and turns the reply into MTaskDayInfo rows for taskList, plus two active
 * values stored as statics on MBTGetTaskDayRewards. OnShowTab hides the panel and sends the
 * request, and DealStream shows the panel again and parses the reply.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITaskDay : MNetBehaviour 
{
    public MTaskDayList taskList;
    public UILabel labelNumsCurrent;
    public MBTGetTaskDayRewards getTaskRewards;

    public UITaskDay()
    {
    }

    void Request()
    {
        MHttpInfo.SendGameHttpInfo(this, MProtocal.TaskDay, true);
    }

    void OnEnable()
    {
        MNGUITools.HiddenObject(gameObject);
    }

	public override void DealStream (MBinaryReader br)
	{
        MNGUITools.ShowObject(gameObject);
        List<MTaskDayInfo> list = new List<MTaskDayInfo>(0);
        // A single byte gives the count, so there are at most 255 tasks, and each task's fields
        // are read in this order rather than declaration order.
        byte len = br.ReadByte();
        for (int i = 0; i < len; ++i)
        {
            MTaskDayInfo taskInfo = new MTaskDayInfo();
            taskInfo.Info = br.ReadMUTF();
            taskInfo.NumsCurrent = br.ReadByte();
            taskInfo.NumsMax = br.ReadByte();
            taskInfo.Rewards = br.ReadInt();
            taskInfo.FucntionID = br.ReadByte();
            list.Add(taskInfo);
        }

        MBTGetTaskDayRewards.ActiveValueCurrent = br.ReadInt();
        MBTGetTaskDayRewards.ActiveValueStatus = br.ReadShort();
        MDebug.Log("ActiveValueStatus:" + System.Convert.ToString(MBTGetTaskDayRewards.ActiveValueStatus, 2));
        // Both static values are set before UpdateInfo is called on getTaskRewards.
        labelNumsCurrent.text = MBTGetTaskDayRewards.ActiveValueCurrent + "/" + MBTGetTaskDayRewards.MaxCurrent;
        taskList.UpdateList(list);
        getTaskRewards.UpdateInfo();
		DealFinish(br);
	}

    void OnShowTab()
    {
        OnEnable();
        Request();
    }
}
