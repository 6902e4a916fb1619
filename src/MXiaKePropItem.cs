/*
 * Shows one property row. The item object is an index string, used both to build the title key
 * "Prop" + index and to read that entry of XiaKeInfoTemp.PropValueCurrent; e.g. "3" gives key
 * "Prop3".
 */
using System.Text;
using UnityEngine;
using ProtoBuf;
using ProtoGameRespon;

public class MXiaKePropItem:MListItem
	{
		public UILabel PropTitle;
		public UILabel PropValue;
		public static new string ModuleName = "mxiakepropitem_lua";
		public override void SetItemObj (object obj)
		{
			
			if (Util.LuaToTakeOver (ModuleName + ".SetItemObj", new object[]{ gameObject, obj }))
				return;

			PropTitle.text = Txt.GetString ("Prop" + obj.ToString ());
			PropValue.text = MDBFactory.Instance.XiaKeInfoTemp.PropValueCurrent [int.Parse (obj.ToString ())].ToString ();
			base.SetItemObj (obj);
		}
	}
