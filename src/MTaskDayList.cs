/*
 * Stores the list passed to UpdateList, then on the next LateUpdate adds one MTaskDayRow child
 * from goTemple for each MTaskDayInfo and refreshes the grid; UITaskDay.DealStream is what calls
 * UpdateList.
 */
using UnityEngine;
using System.Collections.Generic;

public class MTaskDayList : MBaseList 
{
	List<MTaskDayInfo> taskList;

	public MTaskDayList()
	{
	}

	public void UpdateList(List<MTaskDayInfo> list)
	{
		MNGUITools.UpdateGrid(gameObject, true);
		taskList = list;
		isUpdate = true;
	}
	
	void LateUpdate()
	{
		if(!isUpdate)
		{
			return;
		}
		
		isUpdate = false;

		foreach(MTaskDayInfo item in taskList)
		{
			GameObject go = NGUITools.AddChild(gameObject, goTemple);
            MTaskDayRow mb = go.GetComponent<MTaskDayRow>();
            mb.TaskInfo = item;
		}
		
		MNGUITools.UpdateGrid(gameObject);
	}
}
