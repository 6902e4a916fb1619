/*
 * Fills PropList with one entry per value in XiaKeInfoTemp.PropValueCurrent, passing each index as
 * a string ("0", "1", …) for the list items to resolve.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using ProtoGameRespon;

public class MUIXiaKePropPanel:MUIPanel
	{
		public MUIList PropList;
		public static new string ModuleName = "muixiakeproppanel_lua";
		void Start(){
			
			if (Util.LuaToTakeOver (ModuleName + ".Start", new object[]{ gameObject }))
				return;

			List<object>aList=new List<object>();
			for(int i=0;i<MDBFactory.Instance.XiaKeInfoTemp.PropValueCurrent.Length;i++){
				aList.Add(i.ToString());
			}
			PropList.UpdateList(aList);
		}
	}
