/*
 * Shows one property row, with its name and current value, for the role held in XiaKeInfoTemp,
 * unless Lua takes over.
 */
using UnityEngine;

public class MRoleInfoNumItem : MListItem
{
    static public string ModuleName = "mroleinfonumitem_lua";
    public UILabel TxtName;
    public UILabel TxtValue;

    public override void SetItemObj(object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", new object[] { gameObject, obj })) return;

        if (MDBFactory.Instance.XiaKeInfoTemp != null)
        {
            TxtName.text = Txt.GetString("Prop" + (int)obj);
            // The cast needs obj to box an int; that number picks the text key and the
            // PropValueCurrent index.
            TxtValue.text = MDBFactory.Instance.XiaKeInfoTemp.PropValueCurrent[(int)obj].ToString();
        }

        MNGUITools.ActiveObject(gameObject);
    }
}
