/*
 * Builds the payment history grid. UpdateList stores the records and flags a rebuild, and the next
 * LateUpdate adds one goTemple child per record, then refreshes the grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class MPayRecordList : MBaseList
{
	private List<MPayRecordInfo> recordList;
	
	public void UpdateList(List<MPayRecordInfo> goodsList)
	{
		MNGUITools.UpdateGrid(gameObject, true);
		recordList = goodsList;
		isUpdate = true;
	}
	
	void LateUpdate()
	{
		if (!isUpdate)
		{
			return;
		}
		
		isUpdate = false;
		
		foreach (MPayRecordInfo item in recordList)
		{
			GameObject go = NGUITools.AddChild(gameObject, goTemple);
			MPayRecord recordItem = go.GetComponent<MPayRecord>();
			recordItem.Record = item;
		}
		
		MNGUITools.UpdateGrid(gameObject, false);
	}
}
